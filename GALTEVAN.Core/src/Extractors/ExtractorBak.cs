/*
 * Restores a SQL Server .bak file into a temporary database on the given server, then hands
 * extraction to ExtractorSqlConnection pointed at that database. ExtractAsync first asks the
 * instance for its default data and log folders and reads the backup's file list. From these it
 * builds a RESTORE with MOVE clauses that place every backup file under the temporary name. A
 * successful restore sets a flag that Dispose checks, so the temporary database is dropped only if
 * it was actually created.
 */
using GALTEVAN.Core.Modelos;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace GALTEVAN.Core.Extractors
{
    /// <summary>
    /// Owns a server-side database for as long as it lives, so callers should dispose it after
    /// extraction to remove the restored copy.
    /// </summary>
    public class ExtractorBak : IObjectExtractor, IDisposable
    {
        private readonly string _bakFilePath;
        private readonly string _serverConnectionString;
        private readonly string _tempDbName;
        /// <summary>
        /// Stays false if RESTORE throws or is cancelled, which makes DropTempDatabase return
        /// without connecting.
        /// </summary>
        private bool _tempDbCreated;
        public string SourceLabel { get; }

        public ExtractorBak(string bakFilePath, string serverConnectionString)
        {
            // The existence check runs on the local machine, while RESTORE ... FROM DISK is read
            // by the SQL Server process, so the same path string must resolve on both.
            if (!File.Exists(bakFilePath))
                throw new FileNotFoundException($"Archivo .bak no encontrado: {bakFilePath}");

            _bakFilePath = bakFilePath;
            _serverConnectionString = serverConnectionString;

            // Nombre temporal único
            _tempDbName = $"LANMETRO_Temp_{Guid.NewGuid():N}";
            SourceLabel = Path.GetFileName(bakFilePath);
        }

        public async Task<IReadOnlyList<DbObject>> ExtractAsync(CancellationToken ct = default)
        {
            await RestoreBackupAsync(ct);

            // Checked after the restore, so a cancel that arrives during RESTORE still stops
            // before extraction; the restored database stays until Dispose drops it.
            ct.ThrowIfCancellationRequested();

            // Extraer objetos de la base de datos restaurada
            var ex = new ExtractorSqlConnection(new SqlConnectionStringBuilder(_serverConnectionString)
            { InitialCatalog = _tempDbName }.ConnectionString);
            // Only InitialCatalog is replaced, so credentials and other options of the server
            // connection string carry over.
            return await ex.ExtractAsync(ct);
        }

        // ── Restaurar .bak ────────────────────────────────────────────────────
        private async Task RestoreBackupAsync(CancellationToken ct)
        {
            // 1. Leer los nombres lógicos de los archivos del backup
            string? dataLogicalName = null;
            string? logLogicalName = null;
            // Every other file of the backup (more data files, a second log) gets a MOVE of its own.
            var otherFiles = new List<(string logicalName, string type)>();

            // Ruta donde SQL Server guarda los datos por defecto
            string? defaultDataPath = null;
            string? defaultLogPath = null;

            using (var conn = new SqlConnection(_serverConnectionString))
            {
                await conn.OpenAsync(ct);

                // Obtener ruta de datos del servidor
                using var pathCmd = new SqlCommand(
                    "SELECT SERVERPROPERTY('InstanceDefaultDataPath'), SERVERPROPERTY('InstanceDefaultLogPath')", conn);
                using (var pr = await pathCmd.ExecuteReaderAsync(ct))
                {
                    if (await pr.ReadAsync(ct))
                    {
                        defaultDataPath = pr.IsDBNull(0) ? null : pr.GetString(0);
                        defaultLogPath = pr.IsDBNull(1) ? null : pr.GetString(1);
                    }
                }

                // If the server returns nothing for the data path, files go to C:\; a missing log
                // path falls back to the data path.
                if (string.IsNullOrEmpty(defaultDataPath)) defaultDataPath = @"C:\";
                if (string.IsNullOrEmpty(defaultLogPath)) defaultLogPath = defaultDataPath;

                // RESTORE FILELISTONLY
                string bakPathEscaped = _bakFilePath.Replace("'", "''");
                using var fileCmd = new SqlCommand(
                    $"RESTORE FILELISTONLY FROM DISK = N'{bakPathEscaped}'", conn)
                { CommandTimeout = 120 };

                using (var r = await fileCmd.ExecuteReaderAsync(ct))
                {
                    while (await r.ReadAsync(ct))
                    {
                        string logicalName = r["LogicalName"].ToString()!;
                        string type = r["Type"].ToString()!; // D = datos, L = log
                        // The first data file (the primary) and the first log file take the .mdf
                        // and .ldf names; the rest go to otherFiles.
                        if (type == "D" && dataLogicalName == null) dataLogicalName = logicalName;
                        else if (type == "L" && logLogicalName == null) logLogicalName = logicalName;
                        else otherFiles.Add((logicalName, type));
                    }
                }

                // A backup must list at least one data file; a missing log file is allowed and
                // only drops its MOVE clause.
                if (dataLogicalName == null)
                    throw new InvalidOperationException("No se pudo leer el archivo de datos del backup.");

                // For a temporary name T, the primary goes to <data folder>\T.mdf and the log to
                // <log folder>\T_log.ldf.
                string mdfPath = Path.Combine(defaultDataPath, _tempDbName + ".mdf");
                string ldfPath = Path.Combine(defaultLogPath, _tempDbName + "_log.ldf");
                // Each entry ends with a comma so the REPLACE line can follow, and index i matches
                // the @otherName{i}/@otherPath{i} parameters added below.
                string otherMoves = string.Concat(otherFiles.Select((f, i) => $"MOVE @otherName{i} TO @otherPath{i},"));

                // ── RESTORE DATABASE ──────────────────────────────
                string restoreSql = $@"
                    RESTORE DATABASE [{_tempDbName}]
                    FROM DISK = N'{bakPathEscaped}'
                    WITH
                        MOVE N'{dataLogicalName.Replace("'", "''")}' TO N'{mdfPath.Replace("'", "''")}',
                        {(logLogicalName != null ? $"MOVE N'{logLogicalName.Replace("'", "''")}' TO N'{ldfPath.Replace("'", "''")}',": "")}
                        {otherMoves}
                        REPLACE,
                        RECOVERY,
                        STATS = 10";

                // RECOVERY brings the database online so it can be queried straight away, and
                // REPLACE lets the restore go ahead without the usual safety check on the target
                // database.
                using var restoreCmd = new SqlCommand(restoreSql, conn)
                { CommandTimeout = 600 }; // 10 min — puede tardar mucho
                for (int i = 0; i < otherFiles.Count; i++)
                {
                    var (logicalName, type) = otherFiles[i];
                    restoreCmd.Parameters.AddWithValue($"@otherName{i}", logicalName);
                    // Extra files are numbered from 1 in list order: a second data file at index 0
                    // becomes <data folder>\T_1.ndf, and a second log at index 1 becomes <log
                    // folder>\T_2.ldf.
                    restoreCmd.Parameters.AddWithValue($"@otherPath{i}", Path.Combine(type == "L" ? defaultLogPath : defaultDataPath,
                        $"{_tempDbName}_{i + 1}{(type == "L" ? ".ldf" : ".ndf")}"));
                }
                await restoreCmd.ExecuteNonQueryAsync(ct);

                _tempDbCreated = true;
            }
        }

        // ── Limpiar DB temporal ───────────────────────────────────────────────
        private void DropTempDatabase()
        {
            if (!_tempDbCreated) return;
            try
            {
                using var conn = new SqlConnection(_serverConnectionString);
                conn.Open();
                // SINGLE_USER WITH ROLLBACK IMMEDIATE disconnects other sessions, including pooled
                // ones left by extraction, so DROP is not blocked. The DB_ID check turns repeated
                // calls into no-ops on the server.
                using var cmd = new SqlCommand($@"
                    IF DB_ID(N'{_tempDbName}') IS NOT NULL
                    BEGIN
                        ALTER DATABASE [{_tempDbName}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;
                        DROP DATABASE [{_tempDbName}];
                    END", conn)
                { CommandTimeout = 60 };
                cmd.ExecuteNonQuery();
            }
            catch { /* silencioso al limpiar */ }
        }

        /// <summary>
        /// The flag is never reset, so every later Dispose call opens a connection again, but the
        /// DB_ID guard skips the drop.
        /// </summary>
        public void Dispose() => DropTempDatabase();
    }
}
