/*
 * Tests ExtractorSqlConnection against the StandIn server holding Ventas.sql. It must list every
 * module and both tables named Pedidos in different schemas, rebuild table scripts from the column
 * catalog, and match the script file on all non-table objects; asking for a database the server
 * lacks must raise SqlException carrying the login error.
 */
using GALTEVAN.Core.Comparacion;
using GALTEVAN.Core.Extractors;
using GALTEVAN.Core.Modelos;
using GALTEVAN.Tests;
using Microsoft.Data.SqlClient;
using Xunit;

namespace GALTEVAN.Core.Tests;

public class ExtractorSqlConnectionTests
{
    [Fact]
    public async Task LeeObjetosYTablasDeUnaBaseEnVivo()
    {
        using var server = new StandIn("Ventas.sql");
        var objects = await new ExtractorSqlConnection(server.ConnectionString("Ventas")).ExtractAsync();

        Assert.Equal(new[] { "Function dbo.ConIva", "StoredProcedure dbo.GetPedido", "Table dbo.Pedidos", "Table sales.Pedidos",
            "Trigger dbo.TrPedidos", "View dbo.VPedidos" }, objects.Select(o => $"{o.Type} {o.Schema}.{o.Name}").Order());
        // DEFAULT ((0)) shows the doubled parentheses the catalog gives a numeric default, and
        // varchar(MAX) comes from a -1 length.
        Assert.Equal("""
            CREATE TABLE [dbo].[Pedidos] (
                [Id] int IDENTITY(1,1) NOT NULL,
                [Cliente] nvarchar(50) NOT NULL,
                [Total] decimal(10,2) NOT NULL DEFAULT ((0)),
                [Notas] varchar(MAX) NULL
            )
            """, objects.Single(o => o.FullName == "[dbo].[Pedidos]").Definition.Replace("\r\n", "\n"));
        Assert.Equal("CREATE TABLE [sales].[Pedidos] (\n    [Codigo] char(4) NOT NULL\n)",
            objects.Single(o => o.FullName == "[sales].[Pedidos]").Definition.Replace("\r\n", "\n"));

        var result = await new EsquemaComparacion().CompareAsync(
            new ExtractorSqlConnection(server.ConnectionString("Ventas")), new ExtractorSqlFile(ComparacionSqlFileTests.Data("Ventas.sql")));
        // Tables are left out because their scripts are rebuilt from the catalog and need not
        // match the file's text.
        Assert.All(result.Diffs.Where(d => d.Type != DbObjectType.Table), d => Assert.Equal(DiffStatus.Equal, d.Status));
    }

    [Fact]
    public async Task UnaBaseQueElServidorNoTieneDaError()
    {
        using var server = new StandIn("Ventas.sql");
        var ex = await Assert.ThrowsAsync<SqlException>(() => new ExtractorSqlConnection(server.ConnectionString("Compras")).ExtractAsync());
        Assert.Contains("Cannot open database \"Compras\"", ex.Message);
    }
}
