using GALTEVAN.Core.Comparacion;

namespace GALTEVAN.Core.Modelos;

public class ResultadoComparacion
{
    public string SourceLabel { get; set; } = string.Empty;
    public string TargetLabel { get; set; } = string.Empty;
    /// <summary>
    /// Local time taken when the instance is created, not when the comparison ends.
    /// </summary>
    public DateTime FechaComparacion { get; set; } = DateTime.Now;
    public List<ObjectoComparacion> Diffs { get; set; } = [];
}

public class ObjectoComparacion
{
    public string FullName { get; set; } = string.Empty;
    public DbObjectType Type { get; set; }
    public DiffStatus Status { get; set; }
    public string? SourceScript { get; set; }
    public string? TargetScript { get; set; }
    /// <summary>
    /// Stays empty for Equal objects; only Modified and one-sided objects get lines.
    /// </summary>
    public List<DiffLine> Lines { get; set; } = [];
}
