using System;
using System.Collections.Generic;
using System.Linq;

namespace GALTEVAN.Core.Modelos
{
    // ─── Objetos de BD ────────────────────────────────────────────────────────

    /// <summary>
    /// Representa cualquier objeto de base de datos extraído (SP, View, Function, Trigger, Table, Index).
    /// </summary>
    public class DbObject
    {
        public string Name { get; set; } = string.Empty;
        public string Schema { get; set; } = "dbo";
        public DbObjectType Type { get; set; }
        public string Definition { get; set; } = string.Empty;
        /// <summary>Nombre completo: [Schema].[Name]</summary>
        /// <remarks>
        /// Brackets are added around the raw parts without escaping, so a name containing ']'
        /// yields a bracketed form that is not valid T-SQL.
        /// </remarks>
        public string FullName => $"[{Schema}].[{Name}]";
        /// <summary>Clave única para comparación (tipo + nombre completo, case-insensitive).</summary>
        /// <remarks>
        /// Matching key across both sides: type, schema and name upper-cased invariantly, so
        /// "Proc::dbo.Foo" and "PROC::DBO.FOO" collide and case-only renames compare as the same
        /// object.
        /// </remarks>
        public string TypedKey => $"{Type}::{Schema}.{Name}".ToUpperInvariant();
    }

    // ─── Resultado de la comparación del objeto ───────────────────────────────

    public class ObjectoComparacion
    {
        public string FullName { get; set; } = string.Empty;
        public DbObjectType Type { get; set; }
        public DiffStatus Status { get; set; }
        /// <summary>
        /// Null when the object is absent on that side, as with OnlyInTarget for the source script.
        /// </summary>
        public string? SourceScript { get; set; }
        public string? TargetScript { get; set; }
        /// <summary>
        /// Stays empty for Equal objects; only Modified and one-sided objects get lines.
        /// </summary>
        public List<DiffLine> Lines { get; set; } = [];
    }

    /// <summary>Una línea dentro del diff (con información de en qué lado existe)</summary>
    public class DiffLine
    {
        public DiffLineType LineType { get; set; }
        public string Text { get; set; } = string.Empty;
        /// <summary>
        /// Null when the line exists only on the other side, such as an inserted line having no
        /// source number.
        /// </summary>
        public int? SourceLineNumber { get; set; }
        public int? TargetLineNumber { get; set; }
    }

    // ─── Reporte global de comparación ───────────────────────────────────────

    public class ResultadoComparacion
    {
        public List<ObjectoComparacion> Diffs { get; set; } = [];

        // ── Shortcuts ──────────────────────────────────────────────
        public IEnumerable<ObjectoComparacion> OnlyInSource => Diffs.Where(d => d.Status == DiffStatus.OnlyInSource);
        public IEnumerable<ObjectoComparacion> OnlyInTarget => Diffs.Where(d => d.Status == DiffStatus.OnlyInTarget);
        public IEnumerable<ObjectoComparacion> Modified => Diffs.Where(d => d.Status == DiffStatus.Modified);
        public IEnumerable<ObjectoComparacion> Equal => Diffs.Where(d => d.Status == DiffStatus.Equal);

        // ── Estadísticas ──────────────────────────────────────────
        public int TotalObjects => Diffs.Count;
        public int TotalModified => Modified.Count();
        /// <summary>
        /// "A" means source and "B" means target, matching OnlyInSource and OnlyInTarget.
        /// </summary>
        public int TotalOnlyInA => OnlyInSource.Count();
        public int TotalOnlyInB => OnlyInTarget.Count();
        public int TotalEqual => Equal.Count();

        public string SourceLabel { get; set; } = "Source";
        public string TargetLabel { get; set; } = "Target";
        /// <summary>
        /// Local time taken when the instance is created, not when the comparison ends.
        /// </summary>
        public DateTime FechaComparacion { get; set; } = DateTime.Now;
    }
}
