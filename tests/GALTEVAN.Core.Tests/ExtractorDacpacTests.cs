/*
 * Tests ExtractorDacpac on packages built at run time from one model.xml. Extraction must yield
 * each element's type, name and script, and two packages that differ only in one procedure's text
 * must compare with just that object modified. Each Dacpac call writes a fresh zip, so the two
 * extractors read separate files.
 */
using System.IO.Compression;
using GALTEVAN.Core.Comparacion;
using GALTEVAN.Core.Extractors;
using GALTEVAN.Core.Modelos;
using Xunit;

namespace GALTEVAN.Core.Tests;

public class ExtractorDacpacTests
{
    /// <summary>Zips tests/data/dacpac/model.xml, with one text replaced, into a new .dacpac.</summary>
    internal static string Dacpac(string from = "", string to = "")
    {
        // With the default empty from, the XML is written untouched; otherwise every occurrence of
        // from becomes to. The writer, declared after the zip, is disposed first, so its text is
        // flushed into the entry before the archive closes, all before the caller gets the path.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dacpac");
        using var zip = ZipFile.Open(path, ZipArchiveMode.Create);
        using var writer = new StreamWriter(zip.CreateEntry("model.xml").Open());
        string xml = File.ReadAllText(ComparacionSqlFileTests.Data("dacpac/model.xml"));
        writer.Write(from == "" ? xml : xml.Replace(from, to));
        return path;
    }

    [Fact]
    public async Task LeeTiposNombresYScripts()
    {
        var objects = await new ExtractorDacpac(Dacpac()).ExtractAsync();

        // Line endings are normalized so the expected scripts match whatever model.xml holds; the
        // table's definition "True" and the empty texts of indexes and the constraint are what
        // this test expects from ExtractorDacpac.
        var byName = objects.ToDictionary(o => $"{o.Type} {o.FullName}", o => o.Definition.Replace("\r\n", "\n"));
        Assert.Equal(new Dictionary<string, string>
        {
            ["Table [dbo].[Clientes]"] = "True",
            ["Index [dbo].[IX_Clientes_Nombre]"] = "",
            ["Index [dbo].[IX_Clientes_Email]"] = "",
            ["Constraint [dbo].[PK_Clientes]"] = "",
            ["StoredProcedure [dbo].[GetCliente]"] = "CREATE PROCEDURE dbo.GetCliente @Id int AS\nSELECT Id, Nombre FROM dbo.Clientes WHERE Id = @Id",
            ["View [dbo].[VClientes]"] = "CREATE VIEW dbo.VClientes AS SELECT Id FROM dbo.Clientes",
            ["Function [dbo].[Doble]"] = "CREATE FUNCTION dbo.Doble (@x int) RETURNS int AS BEGIN RETURN @x * 2 END",
            ["Trigger [dbo].[TrClientes]"] = "CREATE TRIGGER dbo.TrClientes ON dbo.Clientes AFTER INSERT AS SELECT 1",
        }, byName);
    }

    [Fact]
    public async Task DosDacpacsQueDifierenEnUnProcedimiento()
    {
        var result = await new EsquemaComparacion().CompareAsync(
            new ExtractorDacpac(Dacpac()), new ExtractorDacpac(Dacpac("SELECT Id, Nombre FROM", "SELECT Id, Nombre, Email FROM")));

        var modified = Assert.Single(result.Modified);
        Assert.Equal("[dbo].[GetCliente]", modified.FullName);
        Assert.Contains(modified.Lines, l => l.LineType == DiffLineType.Added && l.Text.Contains("Email"));
        // Equal being the total minus one means no object shows as only in A or only in B.
        Assert.Equal(result.TotalObjects - 1, result.TotalEqual);
    }
}
