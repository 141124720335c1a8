/*
 * Reads the model.xml entry of a .dacpac zip and turns each typed Element in it into a DbObject
 * with schema, name, mapped type and definition text. ExtractAsync runs the synchronous zip read
 * and XML parse on a thread-pool task, and no database connection is involved. MapDacType filters
 * out element types it does not know, ParseName splits the bracketed multi-part name, and the
 * definition comes from script properties wrapped by the SysComments header and footer.
 */
using GALTEVAN.Core.Modelos;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace GALTEVAN.Core.Extractors
{
    public class ExtractorDacpac : IObjectExtractor
    {
        private readonly string _dacpacPath;
        public string SourceLabel { get; }

        public ExtractorDacpac(string dacpacPath)
        {
            if (!File.Exists(dacpacPath))
                throw new FileNotFoundException($"Archivo .dacpac no encontrado: {dacpacPath}");

            _dacpacPath = dacpacPath;
            SourceLabel = Path.GetFileName(dacpacPath);
        }

        public async Task<IReadOnlyList<DbObject>> ExtractAsync(CancellationToken ct = default)
        {
            // Cancellation is checked once before reading starts; after that, reading and parsing
            // run to completion.
            return await Task.Run(() =>
            {
                ct.ThrowIfCancellationRequested();
                return ParseModelXml(ReadModelXmlFromDacpac(_dacpacPath));
            }, ct);
        }

        private static string ReadModelXmlFromDacpac(string path)
        {
            using var zip = ZipFile.OpenRead(path);
            // The lookup uses the exact entry name "model.xml" at the archive root.
            var entry = zip.GetEntry("model.xml")
                        ?? throw new InvalidOperationException("No se encontró model.xml dentro del .dacpac");

            using var stream = entry.Open();
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }

        private static IReadOnlyList<DbObject> ParseModelXml(string xml)
        {
            var objects = new List<DbObject>();
            XDocument doc = XDocument.Parse(xml);
            // Taking the namespace from the root instead of a fixed value lets "Element" and
            // "Property" match whatever namespace model.xml declares.
            XNamespace ns = doc.Root?.Name.Namespace ?? XNamespace.None;

            // Descendants also yields nested Element nodes, such as those inside a table, but ones
            // whose Type is not mapped are dropped a few lines below.
            foreach (XElement el in doc.Descendants(ns + "Element"))
            {
                string? dacType = el.Attribute("Type")?.Value;
                string? name = el.Attribute("Name")?.Value;

                // Elements without a Type or Name attribute, such as unnamed inline children, are
                // skipped rather than stored with empty keys.
                if (string.IsNullOrEmpty(dacType) || string.IsNullOrEmpty(name)) continue;

                DbObjectType mapped = MapDacType(dacType);
                if (mapped == DbObjectType.Unknown) continue;

                // The script is the <Value> child of BodyScript (procedures, triggers, and functions
                // under FunctionBody) or QueryScript (views), behind the CREATE header that the
                // SysCommentsObjectAnnotation keeps. Tables, indexes and keys have no script, so they
                // keep the first Property child's Value; empty when there is none.
                XElement? script = el.Descendants(ns + "Property")
                    .FirstOrDefault(p => (string?)p.Attribute("Name") is "BodyScript" or "QueryScript");
                XElement? comments = el.Elements(ns + "Annotation")
                    .FirstOrDefault(a => (string?)a.Attribute("Type") == "SysCommentsObjectAnnotation");
                // Returns "" when either the annotation or the named property is missing, so the
                // concatenation below falls back to the body script alone.
                string Comment(string prop) => comments?.Elements(ns + "Property")
                    .FirstOrDefault(p => (string?)p.Attribute("Name") == prop)?.Attribute("Value")?.Value ?? "";
                string definition = script != null
                    ? Comment("HeaderContents") + script.Element(ns + "Value")?.Value + Comment("FooterContents")
                    : el.Element(ns + "Property")?.Attribute("Value")?.Value ?? string.Empty;

                // A definition-less table still gets a DbObject, keyed by its parsed schema and
                // name.
                var (schema, objName) = ParseName(name);
                objects.Add(new DbObject
                {
                    Name = objName,
                    Schema = schema,
                    Type = mapped,
                    Definition = definition
                });
            }

            return objects;
        }

        private static (string schema, string name) ParseName(string fullName)
        {
            // Brackets are stripped before splitting, so "[dbo].[a.b]" splits into "dbo", "a" and
            // "b" and yields the name "b".
            string stripped = Regex.Replace(fullName, @"[\[\]]", "");
            var parts = stripped.Split('.');
            // A one-part name defaults to schema dbo; a three-part name such as "[dbo].[T].[IX]"
            // keeps the schema and the object's own name and yields ("dbo", "IX").
            return parts.Length >= 2 ? (parts[0], parts[parts.Length - 1]) : ("dbo", parts[0]);
        }

        /// <summary>
        /// Unknown acts as a skip marker for ParseModelXml, and the three function kinds collapse
        /// into a single Function type.
        /// </summary>
        private static DbObjectType MapDacType(string dacType) => dacType switch
        {
            "SqlProcedure" => DbObjectType.StoredProcedure,
            "SqlView" => DbObjectType.View,
            "SqlMultiStatementTableValuedFunction"
                or "SqlScalarFunction"
                or "SqlInlineTableValuedFunction" => DbObjectType.Function,
            "SqlTable" => DbObjectType.Table,
            "SqlDmlTrigger" => DbObjectType.Trigger,
            "SqlIndex" => DbObjectType.Index,
            "SqlPrimaryKeyConstraint"
                or "SqlForeignKeyConstraint"
                or "SqlUniqueConstraint"
                or "SqlCheckConstraint" => DbObjectType.Constraint,
            _ => DbObjectType.Unknown
        };

        private static readonly XNamespace _dacNs =
            "http://schemas.microsoft.com/sqlserver/dac/Serialization/2012/02";
    }
}
