/*
 * Tests ExtractorBak against the StandIn server: a copy of the Ventas script named as a .bak is
 * restored under a temporary database name, compared with the same script read as a file, and that
 * temporary database must be gone once the extractor is disposed.
 */
using GALTEVAN.Core.Comparacion;
using GALTEVAN.Core.Extractors;
using GALTEVAN.Core.Modelos;
using GALTEVAN.Tests;
using Microsoft.Data.SqlClient;
using Xunit;

namespace GALTEVAN.Core.Tests;

public class ExtractorBakTests
{
    [Fact]
    public async Task RestauraCompara_YAlDesecharloBorraLaBaseTemporal()
    {
        using var server = new StandIn();
        string bak = Path.Combine(server.Folder, "Ventas.bak");
        File.Copy(ComparacionSqlFileTests.Data("Ventas.sql"), bak);

        var extractor = new ExtractorBak(bak, server.ConnectionString("master"));
        var result = await new EsquemaComparacion().CompareAsync(extractor, new ExtractorSqlFile(ComparacionSqlFileTests.Data("Ventas.sql")));
        // The tables come back rebuilt from the catalog, the modules as they were written.
        Assert.Equal(new[] { "Function Equal", "StoredProcedure Equal", "Table Modified", "Table Modified", "Trigger Equal", "View Equal" },
            result.Diffs.Select(d => $"{d.Type} {d.Status}"));
        // Before Dispose the server lists master plus the LANMETRO_Temp_ database; after it, only
        // master remains.
        Assert.Contains(Databases(server), n => n.StartsWith("LANMETRO_Temp_"));

        extractor.Dispose();
        Assert.Equal(new[] { "master" }, Databases(server));
    }

    private static List<string> Databases(StandIn server)
    {
        using var conn = new SqlConnection(server.ConnectionString("master"));
        conn.Open();
        using var reader = new SqlCommand("SELECT name FROM sys.databases", conn).ExecuteReader();
        var names = new List<string>();
        while (reader.Read()) names.Add(reader.GetString(0));
        return names;
    }
}
