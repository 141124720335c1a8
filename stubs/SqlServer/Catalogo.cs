// Stand-in for SQL Server (see Program.cs): the catalog of one database, read from the T-SQL
// script that makes it with the ScriptDom parser.
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer;

/// <summary>A row of sys.objects with its OBJECT_DEFINITION.</summary>
record Modulo(string Name, string Schema, string Type, string TypeDesc, string Definition);

/// <summary>A row of sys.columns joined to sys.types, with its default's text.</summary>
record Columna(string Name, string TypeName, short MaxLength, byte Precision, byte Scale,
    bool IsNullable, bool IsIdentity, string? Default);

record Tabla(string Name, string Schema, List<Columna> Columns);

class BaseDatos
{
    public List<Modulo> Modulos { get; } = [];
    public List<Tabla> Tablas { get; } = [];

    // Length in bytes, precision and scale of the fixed-size types, as sys.types gives them.
    static readonly Dictionary<string, (short len, byte prec, byte scale)> Fijos = new()
    {
        ["bigint"] = (8, 19, 0), ["int"] = (4, 10, 0), ["smallint"] = (2, 5, 0), ["tinyint"] = (1, 3, 0),
        ["bit"] = (1, 1, 0), ["money"] = (8, 19, 4), ["smallmoney"] = (4, 10, 4), ["float"] = (8, 53, 0),
        ["real"] = (4, 24, 0), ["datetime"] = (8, 23, 3), ["smalldatetime"] = (4, 16, 0), ["date"] = (3, 10, 0),
        ["datetime2"] = (8, 27, 7), ["time"] = (5, 16, 7), ["datetimeoffset"] = (10, 34, 7),
        ["uniqueidentifier"] = (16, 0, 0), ["text"] = (16, 0, 0), ["ntext"] = (16, 0, 0), ["image"] = (16, 0, 0),
        ["xml"] = (-1, 0, 0), ["sysname"] = (256, 0, 0),
    };

    public static BaseDatos FromScript(string sql)
    {
        var script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(sql), out var errors);
        if (errors.Count > 0)
            throw new InvalidDataException($"Línea {errors[0].Line}: {errors[0].Message}");

        string Texto(TSqlFragment f) => sql.Substring(f.StartOffset, f.FragmentLength);
        var db = new BaseDatos();
        foreach (var stmt in script.Batches.SelectMany(b => b.Statements))
        {
            var (name, type, desc) = stmt switch
            {
                ProcedureStatementBody p => (p.ProcedureReference.Name, "P", "SQL_STORED_PROCEDURE"),
                ViewStatementBody v => (v.SchemaObjectName, "V", "VIEW"),
                TriggerStatementBody t => (t.Name, "TR", "SQL_TRIGGER"),
                FunctionStatementBody { ReturnType: ScalarFunctionReturnType } f => (f.Name, "FN", "SQL_SCALAR_FUNCTION"),
                FunctionStatementBody { ReturnType: SelectFunctionReturnType } f => (f.Name, "IF", "SQL_INLINE_TABLE_VALUED_FUNCTION"),
                FunctionStatementBody f => (f.Name, "TF", "SQL_TABLE_VALUED_FUNCTION"),
                _ => ((SchemaObjectName?)null, "", "")
            };
            if (name != null)
                db.Modulos.Add(new Modulo(name.BaseIdentifier.Value, name.SchemaIdentifier?.Value ?? "dbo", type, desc, Texto(stmt)));
            else if (stmt is CreateTableStatement table)
                db.Tablas.Add(new Tabla(table.SchemaObjectName.BaseIdentifier.Value,
                    table.SchemaObjectName.SchemaIdentifier?.Value ?? "dbo", Columnas(table, Texto)));
        }
        return db;
    }

    static List<Columna> Columnas(CreateTableStatement table, Func<TSqlFragment, string> texto)
    {
        var primaryKey = table.Definition.TableConstraints.OfType<UniqueConstraintDefinition>()
            .Where(c => c.IsPrimaryKey)
            .SelectMany(c => c.Columns.Select(col => col.Column.MultiPartIdentifier.Identifiers.Last().Value))
            .ToHashSet(StringComparer.OrdinalIgnoreCase);

        var columns = new List<Columna>();
        foreach (var col in table.Definition.ColumnDefinitions)
        {
            string typeName = col.DataType switch
            {
                SqlDataTypeReference sqlType => sqlType.SqlDataTypeOption.ToString().ToLowerInvariant(),
                _ => col.DataType.Name.BaseIdentifier.Value.ToLowerInvariant()
            };
            var parameters = (col.DataType as ParameterizedDataTypeReference)?.Parameters ?? [];
            int? Param(int i) => parameters.Count > i && parameters[i] is not MaxLiteral ? int.Parse(parameters[i].Value) : null;
            // A type that neither the size switch below nor Fijos names, such as sql_variant or
            // hierarchyid, gets length, precision and scale 0 in this stub, unlike SQL Server,
            // whose sys.columns gives such types their real sizes.
            bool max = parameters.Any(p => p is MaxLiteral);

            (short len, byte prec, byte scale) size = typeName switch
            {
                "char" or "varchar" or "binary" or "varbinary" => ((short)(max ? -1 : Param(0) ?? 1), 0, 0),
                "nchar" or "nvarchar" => ((short)(max ? -1 : 2 * (Param(0) ?? 1)), 0, 0),
                "decimal" or "numeric" => DecimalSize((byte)(Param(0) ?? 18), (byte)(Param(1) ?? 0)),
                _ => Fijos.TryGetValue(typeName, out var fijo) ? fijo : ((short)0, (byte)0, (byte)0)
            };

            bool identity = col.IdentityOptions != null;
            bool? nullable = col.Constraints.OfType<NullableConstraintDefinition>().FirstOrDefault()?.Nullable;
            bool inlineKey = col.Constraints.OfType<UniqueConstraintDefinition>().Any(c => c.IsPrimaryKey);
            // SQL Server keeps a default's text in parentheses, a number in two: DEFAULT 0 -> ((0)).
            var defaultExpr = col.DefaultConstraint?.Expression;
            // A default is kept as its source text, in one pair of parentheses, or two for a bare
            // integer or decimal literal; SQL Server stores its own normalized text instead, so
            // DEFAULT GETDATE() reads back there as (getdate()) and DEFAULT -1 as ((-1)), but here
            // as (GETDATE()) and (-1).
            string? defaultDef = defaultExpr == null ? null
                : defaultExpr is IntegerLiteral or NumericLiteral ? $"(({texto(defaultExpr)}))" : $"({texto(defaultExpr)})";

            columns.Add(new Columna(col.ColumnIdentifier.Value, typeName, size.len, size.prec, size.scale,
                nullable ?? !(identity || inlineKey || primaryKey.Contains(col.ColumnIdentifier.Value)), identity, defaultDef));
        }
        return columns;
    }

    static (short, byte, byte) DecimalSize(byte precision, byte scale) =>
        (precision <= 9 ? (short)5 : precision <= 19 ? (short)9 : precision <= 28 ? (short)13 : (short)17, precision, scale);
}
