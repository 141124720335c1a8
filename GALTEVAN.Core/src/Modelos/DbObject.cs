namespace GALTEVAN.Core.Modelos;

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
