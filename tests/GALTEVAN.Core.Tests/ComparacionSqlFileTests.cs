/*
 * Tests schema comparison of two T-SQL script files read by ExtractorSqlFile. One fact checks each
 * object's status, the totals and the diff lines of the changed procedure; the other checks that a
 * token cancelled before the call makes CompareAsync throw. Data locates files in the data folder
 * beside the test binaries and is shared with the other test classes.
 */
using GALTEVAN.Core.Comparacion;
using GALTEVAN.Core.Extractors;
using GALTEVAN.Core.Modelos;
using Xunit;

namespace GALTEVAN.Core.Tests;

public class ComparacionSqlFileTests
{
    internal static string Data(string file) => Path.Combine(AppContext.BaseDirectory, "data", file);

    /// <summary>
    /// Writes the text to a new file with a random GUID name in the temp folder and returns its
    /// path; nothing here deletes it.
    /// </summary>
    internal static string Escribir(string sql, string ext = ".sql")
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
        File.WriteAllText(path, sql);
        return path;
    }

    [Fact]
    public async Task DosScriptsDanCadaEstado()
    {
        var result = await new EsquemaComparacion().CompareAsync(
            new ExtractorSqlFile(Data("origen.sql")), new ExtractorSqlFile(Data("destino.sql")));

        var status = result.Diffs.ToDictionary(d => $"{d.Type} {d.FullName}", d => d.Status);
        Assert.Equal(new Dictionary<string, DiffStatus>
        {
            ["Table [dbo].[Clientes]"] = DiffStatus.Equal,
            ["StoredProcedure [dbo].[GetCliente]"] = DiffStatus.Modified,
            ["View [dbo].[VClientes]"] = DiffStatus.Equal,
            ["Function [dbo].[Doble]"] = DiffStatus.OnlyInSource,
            ["Trigger [dbo].[TrClientes]"] = DiffStatus.OnlyInTarget,
        }, status);
        // The tuple order is total, modified, only in A, only in B, equal: the five objects above
        // split 1 + 1 + 1 + 2.
        Assert.Equal((5, 1, 1, 1, 2), (result.TotalObjects, result.TotalModified, result.TotalOnlyInA,
            result.TotalOnlyInB, result.TotalEqual));

        // Single also proves exactly one object is modified, GetCliente.
        var proc = result.Modified.Single();
        Assert.Contains(proc.Lines, l => l.LineType == DiffLineType.Deleted && l.Text.Contains("Nombre FROM"));
        Assert.Contains(proc.Lines, l => l.LineType == DiffLineType.Added && l.Text.Contains("Email"));
        Assert.Contains(proc.Lines, l => l.LineType == DiffLineType.Unchanged && l.Text.StartsWith("CREATE PROCEDURE"));
    }

    [Fact]
    public async Task CancelarNoDaResultado()
    {
        using var cts = new CancellationTokenSource();
        cts.Cancel();
        // result stays null because the assignment inside the lambda only runs if CompareAsync
        // returns, so Assert.Null shows no result escaped the cancellation.
        ResultadoComparacion? result = null;
        await Assert.ThrowsAnyAsync<OperationCanceledException>(async () => result = await new EsquemaComparacion()
            .CompareAsync(new ExtractorSqlFile(Data("origen.sql")), new ExtractorSqlFile(Data("destino.sql")), cts.Token));
        Assert.Null(result);
    }
}
