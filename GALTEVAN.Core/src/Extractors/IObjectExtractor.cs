using GALTEVAN.Core.Modelos;

namespace GALTEVAN.Core.Extractors;

/// <summary>
/// Contrato que deben implementar todos los extractores.
/// Un extractor obtiene objetos de base de datos (SP, Views, Functions, Tables)
/// ya sea desde un archivo .sql local o desde una conexión activa a SQL Server.
/// </summary>
public interface IObjectExtractor
{
    /// <summary>Nombre descriptivo de la fuente (ruta de archivo o nombre de servidor/BD).</summary>
    string SourceLabel { get; }

    /// <summary>
    /// Extrae todos los objetos de la fuente de forma asíncrona.
    /// </summary>
    Task<IReadOnlyList<DbObject>> ExtractAsync(CancellationToken ct = default);
}
