using System.Text;
using System.Text.RegularExpressions;
using GALTEVAN.Core.Modelos;

namespace GALTEVAN.Core.Extractors;

/// <summary>
/// Extrae objetos SQL desde un archivo .sql local.
/// Rompe en bloques GO y detecta el tipo y nombre de cada objeto.
/// </summary>
public class ExtractorSqlFile : IObjectExtractor
{
    private readonly string _filePath;

    // Detecta CREATE/ALTER [OR ALTER] PROCEDURE|VIEW|FUNCTION|TRIGGER|TABLE [schema.]nombre
    private static readonly Regex _headerRegex = new(
        @"(?:CREATE|ALTER)\s+(?:OR\s+ALTER\s+)?(?<type>PROCEDURE|PROC|VIEW|FUNCTION|TRIGGER|TABLE)\s+" +
        @"(?:\[?(?<schema>\w+)\]?\.)?\[?(?<name>\w+)\]?",
        RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);

    public ExtractorSqlFile(string filePath)
    {
        if (!File.Exists(filePath))
            throw new FileNotFoundException($"Archivo SQL no encontrado: {filePath}");

        _filePath = filePath;
        SourceLabel = Path.GetFileName(filePath);
    }

    public string SourceLabel { get; }

    public async Task<IReadOnlyList<DbObject>> ExtractAsync(CancellationToken ct = default)
    {
        // Reads the whole file as UTF-8 on a pool thread; cancellation only prevents the start of
        // the read.
        string sql = await Task.Run(() => File.ReadAllText(_filePath, Encoding.UTF8), ct);
        var blocks = SplitByGo(sql);
        var objects = new List<DbObject>();

        foreach (var block in blocks)
        {
            ct.ThrowIfCancellationRequested();
            var trimmed = block.Trim();
            if (string.IsNullOrWhiteSpace(trimmed)) continue;

            // Only the first CREATE/ALTER header in a block is used; a block with none, such as a
            // plain INSERT, is skipped.
            var match = _headerRegex.Match(trimmed);
            if (!match.Success) continue;

            var rawType = match.Groups["type"].Value.ToUpperInvariant();
            // Unqualified names default to dbo so they can match database objects, which always
            // carry a schema.
            var schema = match.Groups["schema"].Success ? match.Groups["schema"].Value : "dbo";
            var name = match.Groups["name"].Value;

            objects.Add(new DbObject
            {
                Name = name,
                Schema = schema,
                Type = ParseType(rawType),
                Definition = NormalizeDefinition(trimmed)
            });
        }

        return objects;
    }

    // ── Helpers privados ─────────────────────────────────────────────

    private static IEnumerable<string> SplitByGo(string sql)
    {
        // Separa por línea que contenga únicamente "GO" (case-insensitive)
        var goRegex = new Regex(@"^\s*GO\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        // Each GO line is consumed as a separator; text before the first GO and after the last
        // also becomes a block.
        return goRegex.Split(sql);
    }

    private static string NormalizeDefinition(string def)
    {
        // Normaliza saltos de línea a \n para comparación consistente
        def = Regex.Replace(def, @"\r\n|\r", "\n");
        // Colapsa espacios y tabulaciones múltiples en un solo espacio
        def = Regex.Replace(def, @"[ \t]+", " ");
        return def.Trim();
    }

    private static DbObjectType ParseType(string raw) => raw switch
    {
        "PROCEDURE" or "PROC" => DbObjectType.StoredProcedure,
        "VIEW" => DbObjectType.View,
        "FUNCTION" => DbObjectType.Function,
        "TRIGGER" => DbObjectType.Trigger,
        "TABLE" => DbObjectType.Table,
        _ => DbObjectType.Unknown
    };
}
