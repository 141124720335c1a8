namespace GALTEVAN.Core.Modelos;

/// <summary>
/// Representa cualquier objeto de base de datos extraído (SP, View, Function, Trigger, Table, Index).
/// </summary>
public class DbObject
{
    public string Name { get; set; } = string.Empty;
    public string Schema { get; set; } = string.Empty;
    public DbObjectType Type { get; set; }
    public string Definition { get; set; } = string.Empty;

    /// <summary>Nombre completo: [Schema].[Name]</summary>
    public string FullName => string.IsNullOrEmpty(Schema)
        ? $"[{Name}]"
        : $"[{Schema}].[{Name}]";

    /// <summary>Clave única para comparación (tipo + nombre completo, case-insensitive).</summary>
    public string TypedKey => $"{Type}::{FullName}".ToUpperInvariant();
}

/// <summary>
/// Tipos de objeto de base de datos soportados.
/// </summary>
public enum DbObjectType
{
    Table,
    View,
    StoredProcedure,
    Function,
    Trigger,
    Index,
    Constraint,
    Sequence,
    Unknown
}
