/*
 * Reads the user-defined procedures, views, functions, triggers and tables of a live SQL Server
 * database over one connection and returns them as DbObject values. ExtractAsync runs two catalog
 * queries in turn. The first takes programmable objects with the text OBJECT_DEFINITION gives. The
 * second reads one row per table column and rebuilds a CREATE TABLE script per table. MapType and
 * FormatType turn catalog type names into the model's object types and column type text.
 */
using System.Data;
using Microsoft.Data.SqlClient;
using GALTEVAN.Core.Modelos;

namespace GALTEVAN.Core.Extractors;

/// <summary>
/// Extrae objetos de una base de datos activa mediante Microsoft.Data.SqlClient.
/// Compatible con Azure SQL y SQL Server on-premise.
/// </summary>
public class ExtractorSqlConnection : IObjectExtractor
{
    private readonly string _connectionString;

    public ExtractorSqlConnection(string connectionString)
    {
        _connectionString = connectionString;
        // SqlConnectionStringBuilder parses the string here, so a malformed connection string
        // fails in the constructor; the label is the server and database joined by " / ".
        var builder = new SqlConnectionStringBuilder(connectionString);
        SourceLabel = $"{builder.DataSource} / {builder.InitialCatalog}";
    }

    public string SourceLabel { get; }

    public async Task<IReadOnlyList<DbObject>> ExtractAsync(CancellationToken ct = default)
    {
        var objects = new List<DbObject>();

        // The connection is disposed when ExtractAsync returns or throws. Both commands run on it
        // one after another, and each reader is closed by its using block before the next command
        // starts.
        using var conn = new SqlConnection(_connectionString);
        await conn.OpenAsync(ct);

        // ── Stored Procedures ────────────────────────────────────────
        const string spQuery = @"
                SELECT
                    o.name                          AS Name,
                    SCHEMA_NAME(o.schema_id)        AS SchemaName,
                    o.type_desc                     AS TypeDesc,
                    OBJECT_DEFINITION(o.object_id)  AS Definition
                FROM sys.objects o
                WHERE o.type IN ('P','V','FN','IF','TF','TR')
                  AND o.is_ms_shipped = 0
                ORDER BY o.type, o.name";

        // CommandTimeout is in seconds, so each catalog query may run for up to two minutes.
        using (var cmd = new SqlCommand(spQuery, conn) { CommandTimeout = 120 })
        using (var reader = await cmd.ExecuteReaderAsync(ct))
        {
            while (await reader.ReadAsync(ct))
            {
                ct.ThrowIfCancellationRequested();
                // A null definition, which OBJECT_DEFINITION returns when the text is not
                // available, becomes an empty string, and the comparer treats that like any blank
                // script.
                objects.Add(new DbObject
                {
                    Name = reader.GetString(0),
                    Schema = reader.GetString(1),
                    Type = MapType(reader.GetString(2)),
                    Definition = reader.IsDBNull(3) ? string.Empty : reader.GetString(3)
                });
            }
        }

        // ── Tables (reconstruir CREATE con columnas) ─────────────────
        const string tableQuery = @"
                SELECT
                    t.name                                  AS TableName,
                    SCHEMA_NAME(t.schema_id)                AS SchemaName,
                    c.name                                  AS ColumnName,
                    tp.name                                 AS TypeName,
                    c.max_length                            AS MaxLength,
                    c.precision                             AS Precision,
                    c.scale                                 AS Scale,
                    c.is_nullable                           AS IsNullable,
                    c.column_id                             AS ColumnOrder,
                    OBJECT_DEFINITION(c.default_object_id) AS DefaultDef,
                    c.is_identity                           AS IsIdentity
                FROM sys.tables t
                JOIN sys.columns c  ON c.object_id = t.object_id
                JOIN sys.types   tp ON tp.user_type_id = c.user_type_id
                WHERE t.is_ms_shipped = 0
                ORDER BY t.name, c.column_id";

        using (var cmd = new SqlCommand(tableQuery, conn) { CommandTimeout = 120 })
        using (var reader = await cmd.ExecuteReaderAsync(ct))
        {
            // Keyed by schema and table name, so two tables with the same name in different
            // schemas each get their own CREATE.
            var tableMap = new Dictionary<string, (string schema, string name, System.Text.StringBuilder sb)>(StringComparer.OrdinalIgnoreCase);

            while (await reader.ReadAsync(ct))
            {
                ct.ThrowIfCancellationRequested();

                string tableName = reader.GetString(0);
                string schema = reader.GetString(1);
                string colName = reader.GetString(2);
                string typeName = reader.GetString(3);
                // These getters match the sys.columns types: max_length is smallint in bytes,
                // precision and scale are tinyint, and is_nullable and is_identity are bit.
                short maxLen = reader.GetInt16(4);
                byte precision = reader.GetByte(5);
                byte scale = reader.GetByte(6);
                bool nullable = reader.GetBoolean(7);
                bool identity = reader.GetBoolean(10);
                // Column 9 is null when the column has no default, and then no DEFAULT clause is
                // written.
                string? defaultVal = reader.IsDBNull(9) ? null : reader.GetString(9);

                string colType = FormatType(typeName, maxLen, precision, scale);

                // Rows are ordered by table name only, so same-named tables from two schemas can
                // interleave. The schema.table key still sends each row to its own builder, and
                // the CREATE header is written the first time a key is seen.
                string key = $"{schema}.{tableName}";
                if (!tableMap.TryGetValue(key, out var entry))
                {
                    var sb = new System.Text.StringBuilder();
                    sb.AppendLine($"CREATE TABLE [{schema}].[{tableName}] (");
                    entry = (schema, tableName, sb);
                    tableMap[key] = entry;
                }

                var col = new System.Text.StringBuilder();
                col.Append($"    [{colName}] {colType}");
                if (identity) col.Append(" IDENTITY(1,1)");
                col.Append(nullable ? " NULL" : " NOT NULL");
                if (defaultVal != null) col.Append($" DEFAULT {defaultVal}");
                col.Append(",");

                entry.sb.AppendLine(col.ToString());
            }

            foreach (var kv in tableMap)
            {
                // TrimEnd removes the last line break and the comma of the final column before the
                // closing parenthesis is added. For a single non-null int column Id, the script
                // ends with "    [Id] int NOT NULL" followed by "\n)".
                string def = kv.Value.sb.ToString().TrimEnd(',', '\r', '\n', ' ') + "\n)";
                objects.Add(new DbObject
                {
                    Name = kv.Value.name,
                    Schema = kv.Value.schema,
                    Type = DbObjectType.Table,
                    Definition = def
                });
            }
        }

        // Procedures, views, functions and triggers come first in the list, followed by the
        // tables.
        return objects;
    }

    // ── Helpers ──────────────────────────────────────────────────────

    private static DbObjectType MapType(string typeDesc) => typeDesc switch
    {
        "SQL_STORED_PROCEDURE" => DbObjectType.StoredProcedure,
        "VIEW" => DbObjectType.View,
        "SQL_SCALAR_FUNCTION" => DbObjectType.Function,
        "SQL_INLINE_TABLE_VALUED_FUNCTION" => DbObjectType.Function,
        "SQL_TABLE_VALUED_FUNCTION" => DbObjectType.Function,
        "SQL_TRIGGER" => DbObjectType.Trigger,
        _ => DbObjectType.StoredProcedure
    };

    /// <summary>
    /// Because max_length counts bytes, nvarchar and nchar halve it: nvarchar(50) is stored as 100
    /// and written back as nvarchar(50). A length of -1 gives MAX, decimal with precision 18 and
    /// scale 2 becomes decimal(18,2), and datetime2 with scale 3 becomes datetime2(3).
    /// </summary>
    private static string FormatType(string typeName, short maxLen, byte prec, byte scale)
    {
        // Only length-bearing types get a size, and datetime2, time and datetimeoffset their
        // fractional precision (scale) unless it is the default 7; every other type is written bare.
        return typeName.ToLower() switch
        {
            "varchar" or "char" => maxLen == -1 ? $"{typeName}(MAX)" : $"{typeName}({maxLen})",
            "nvarchar" or "nchar" => maxLen == -1 ? $"{typeName}(MAX)" : $"{typeName}({maxLen / 2})",
            "varbinary" or "binary" => maxLen == -1 ? $"{typeName}(MAX)" : $"{typeName}({maxLen})",
            "decimal" or "numeric" => $"{typeName}({prec},{scale})",
            "datetime2" or "time" or "datetimeoffset" => scale == 7 ? typeName : $"{typeName}({scale})",
            _ => typeName
        };
    }
}
