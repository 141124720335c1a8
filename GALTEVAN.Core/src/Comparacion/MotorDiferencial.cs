using System.Collections.Generic;
using DiffPlex;
using DiffPlex.DiffBuilder;
using DiffPlex.DiffBuilder.Model;
using GALTEVAN.Core.Modelos;

namespace GALTEVAN.Core.Comparacion;

/// <summary>
/// Motor diferencial: produce las líneas con estado Added/Deleted/Unchanged
/// entre dos scripts SQL usando DiffPlex.
/// </summary>
public class MotorDiferencial
{
    private readonly InlineDiffBuilder _diffBuilder;

    public MotorDiferencial()
    {
        _diffBuilder = new InlineDiffBuilder(new Differ());
    }

    /// <summary>
    /// Calcula las líneas de diferencia entre source y target.
    /// Si source es null, todo el contenido de target es Added.
    /// Si target es null, todo el contenido de source es Deleted.
    /// </summary>
    public List<DiffLine> Compute(string? source, string? target)
    {
        var lines = new List<DiffLine>();

        // Null inputs become empty text so an absent side yields only Added or only Deleted lines.
        var model = _diffBuilder.BuildDiffModel(
            source ?? string.Empty,
            target ?? string.Empty);

        // Line numbers are 1-based and each side only advances on lines present in it: an inserted
        // line gets no source number.
        int srcLineNo = 1;
        int tgtLineNo = 1;

        foreach (var piece in model.Lines)
        {
            var line = new DiffLine { Text = piece.Text };

            switch (piece.Type)
            {
                case ChangeType.Unchanged:
                    line.LineType = DiffLineType.Unchanged;
                    line.SourceLineNumber = srcLineNo++;
                    line.TargetLineNumber = tgtLineNo++;
                    break;

                case ChangeType.Inserted:
                    line.LineType = DiffLineType.Added;
                    line.TargetLineNumber = tgtLineNo++;
                    break;

                case ChangeType.Deleted:
                    line.LineType = DiffLineType.Deleted;
                    line.SourceLineNumber = srcLineNo++;
                    break;

                // Modified counts on both sides, like Unchanged.
                case ChangeType.Modified:
                    line.LineType = DiffLineType.Modified;
                    line.SourceLineNumber = srcLineNo++;
                    line.TargetLineNumber = tgtLineNo++;
                    break;
            }

            lines.Add(line);
        }

        return lines;
    }
}
