namespace GALTEVAN.Core.Modelos;

/// <summary>
/// Estado de una línea dentro del diff de un objeto.
/// </summary>
public enum DiffLineType
{
    Unchanged,
    Added,
    Deleted,
    /// <summary>
    /// Modified lines come from DiffPlex and advance both line counters.
    /// </summary>
    Modified
}

/// <summary>
/// Estado global de un objeto en la comparación.
/// </summary>
public enum DiffStatus
{
    /// <summary>El objeto existe en ambas fuentes y es idéntico.</summary>
    Equal,

    /// <summary>El objeto existe en ambas fuentes pero tiene diferencias.</summary>
    Modified,

    /// <summary>El objeto SOLO existe en la fuente SOURCE (archivo o BD primaria).</summary>
    OnlyInSource,

    /// <summary>El objeto SOLO existe en la fuente TARGET (BD secundaria).</summary>
    OnlyInTarget
}
