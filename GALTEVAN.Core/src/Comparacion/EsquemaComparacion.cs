/*
 * Compares the objects of two extractors key by key and records each one's status, plus a line
 * diff where the scripts differ. CompareAsync runs both extractions concurrently and indexes each
 * result by TypedKey. A source pass then yields Equal, Modified and OnlyInSource entries, and a
 * target pass adds the OnlyInTarget ones. The list is sorted by type name as text, so Function
 * precedes Table, then by DiffStatus order, then by name.
 */
using GALTEVAN.Core.Extractors;
using GALTEVAN.Core.Modelos;
using System.Text.RegularExpressions;

namespace GALTEVAN.Core.Comparacion;

/// <summary>
/// Compara dos colecciones de objetos SQL (source vs target)
/// y genera un ResultadoComparacion con el estado de cada objeto.
/// </summary>
public class EsquemaComparacion
{
    private readonly MotorDiferencial _diffEngine = new();

    public async Task<ResultadoComparacion> CompareAsync(
        IObjectExtractor source,
        IObjectExtractor target,
        CancellationToken ct = default)
    {
        // Both extractions start before either is awaited, so they overlap; if one faults, the
        // await rethrows and no result is built.
        var sourceTask = source.ExtractAsync(ct);
        var targetTask = target.ExtractAsync(ct);

        await Task.WhenAll(sourceTask, targetTask);

        // ToDictionary throws if one side yields two objects with the same TypedKey.
        var sourceDict = sourceTask.Result.ToDictionary(o => o.TypedKey);
        var targetDict = targetTask.Result.ToDictionary(o => o.TypedKey);

        var result = new ResultadoComparacion
        {
            SourceLabel = source.SourceLabel,
            TargetLabel = target.SourceLabel
        };

        foreach (var kv in sourceDict)
        {
            ct.ThrowIfCancellationRequested();

            if (targetDict.TryGetValue(kv.Key, out var targetObj))
            {
                // Comparar definición normalizada
                string srcNorm = Normalize(kv.Value.Definition);
                string trgNorm = Normalize(targetObj.Definition);

                // For example, "create proc  X" and "CREATE PROC X" normalize to the same text and
                // count as Equal.
                var status = srcNorm == trgNorm ? DiffStatus.Equal : DiffStatus.Modified;

                var diff = new ObjectoComparacion
                {
                    FullName = kv.Value.FullName,
                    Type = kv.Value.Type,
                    Status = status,
                    SourceScript = kv.Value.Definition,
                    TargetScript = targetObj.Definition
                };

                // Only Modified pairs get Lines, and those are built from the raw scripts, so
                // changes only in whitespace or letter case never get here.
                if (status == DiffStatus.Modified)
                    diff.Lines = _diffEngine.Compute(kv.Value.Definition, targetObj.Definition);

                result.Diffs.Add(diff);
            }
            else
            {
                result.Diffs.Add(new ObjectoComparacion
                {
                    FullName = kv.Value.FullName,
                    Type = kv.Value.Type,
                    Status = DiffStatus.OnlyInSource,
                    SourceScript = kv.Value.Definition,
                    TargetScript = null,
                    Lines = _diffEngine.Compute(kv.Value.Definition, null)
                });
            }
        }

        // Objetos nuevos en target (no existen en source)
        foreach (var kv in targetDict)
        {
            ct.ThrowIfCancellationRequested();
            // Keys found on both sides were already handled by the first loop.
            if (!sourceDict.ContainsKey(kv.Key))
            {
                result.Diffs.Add(new ObjectoComparacion
                {
                    FullName = kv.Value.FullName,
                    Type = kv.Value.Type,
                    Status = DiffStatus.OnlyInTarget,
                    SourceScript = null,
                    TargetScript = kv.Value.Definition,
                    Lines = _diffEngine.Compute(null, kv.Value.Definition)
                });
            }
        }

        // Ordenar: por tipo, luego status, luego nombre
        result.Diffs = [.. result.Diffs
            .OrderBy(d => d.Type.ToString())
            .ThenBy(d => (int)d.Status)
            .ThenBy(d => d.FullName)];

        return result;
    }

    // ── Helpers ──────────────────────────────────────────────────────

    /// <summary>
    /// Normaliza una definición SQL para comparación ignorando
    /// diferencias de espacios en blanco y de mayúsculas/minúsculas.
    /// </summary>
    private static string Normalize(string? script)
    {
        // Null, empty and whitespace-only scripts all normalize to the empty string, so two blank
        // definitions compare as Equal.
        if (string.IsNullOrWhiteSpace(script)) return string.Empty;

        // Every whitespace run, line breaks included, becomes one space before invariant
        // upper-casing.
        return Regex.Replace(script.Trim(), @"\s+", " ").ToUpperInvariant();
    }
}
