// Stand-in for an Entity Framework 6 provider for SQLite, which is not served for this machine:
// provider services over Mono.Data.Sqlite, a manifest of the store types the model uses and
// database creation from the store model. EF itself is the real package; SqlGenerator.cs writes
// the SQL. Only what the site's queries, inserts and first start make EF call.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Mono.Data.Sqlite;

namespace Stubs.Sqlite
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new SqliteCommand();
            command.CommandText = new SqlGenerator(command).Generate(commandTree);
            foreach (var parameter in commandTree.Parameters)
            {
                command.Parameters.Add(new SqliteParameter(parameter.Key));
            }
            return CreateCommandDefinition(command);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection) => "SQLite";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => new SqliteProviderManifest();

        /// <summary>
        /// Opening a SQLite connection makes an empty file, so the database exists once it has tables.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            return Convert.ToInt64(Execute(connection, "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'")) > 0;
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            Execute(connection, DbCreateDatabaseScript(null, storeItemCollection));
        }

        /// <summary>
        /// One table per entity set, without EF's schema; an identity key becomes the rowid.
        /// </summary>
        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            var script = new StringBuilder();
            foreach (var set in storeItemCollection.GetItems<EntityContainer>().SelectMany(c => c.BaseEntitySets.OfType<EntitySet>()))
            {
                var columns = set.ElementType.Properties.Select(p => SqlGenerator.Quote(p.Name) + " "
                    + (p.StoreGeneratedPattern == StoreGeneratedPattern.Identity ? "INTEGER PRIMARY KEY AUTOINCREMENT" : p.TypeName));
                if (!set.ElementType.KeyProperties.Any(p => p.StoreGeneratedPattern == StoreGeneratedPattern.Identity))
                {
                    columns = columns.Concat(new[] { "PRIMARY KEY (" + string.Join(", ", set.ElementType.KeyProperties.Select(p => SqlGenerator.Quote(p.Name))) + ")" });
                }
                script.AppendLine("CREATE TABLE " + SqlGenerator.Quote(set.Table ?? set.Name) + " (" + string.Join(", ", columns) + ");");
            }
            return script.ToString();
        }

        static object Execute(DbConnection connection, string sql)
        {
            bool wasClosed = connection.State == System.Data.ConnectionState.Closed;
            if (wasClosed)
            {
                connection.Open();
            }
            try
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return command.ExecuteScalar();
                }
            }
            finally
            {
                if (wasClosed)
                {
                    connection.Close();
                }
            }
        }
    }

    public class SqliteProviderManifest : DbXmlEnabledProviderManifest
    {
        const string Types = @"<ProviderManifest Namespace=""SQLite"" xmlns=""http://schemas.microsoft.com/ado/2006/04/edm/providermanifest""><Types>
            <Type Name=""int"" PrimitiveTypeKind=""Int32"" />
            <Type Name=""datetime"" PrimitiveTypeKind=""DateTime""><FacetDescriptions><Precision DefaultValue=""7"" Constant=""true"" /></FacetDescriptions></Type>
            <Type Name=""nvarchar"" PrimitiveTypeKind=""String""><FacetDescriptions><MaxLength Minimum=""1"" Maximum=""2147483647"" DefaultValue=""2147483647"" Constant=""false"" />
                <Unicode DefaultValue=""true"" Constant=""true"" /><FixedLength DefaultValue=""false"" Constant=""true"" /></FacetDescriptions></Type>
            <Type Name=""varbinary"" PrimitiveTypeKind=""Binary""><FacetDescriptions><MaxLength Minimum=""1"" Maximum=""2147483647"" DefaultValue=""2147483647"" Constant=""false"" />
                <FixedLength DefaultValue=""false"" Constant=""true"" /></FacetDescriptions></Type>
            </Types></ProviderManifest>";

        public SqliteProviderManifest() : base(XmlReader.Create(new StringReader(Types)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
        }

        /// <summary>
        /// Facets such as MaxLength are dropped, and only the four kinds listed in Types map; any
        /// other kind, such as Boolean, Int64 or Double, throws here, whereas a full SQLite
        /// provider maps them.
        /// </summary>
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(GetStoreTypes().FirstOrDefault(t => t.PrimitiveTypeKind == kind)
                ?? throw new NotSupportedException(kind.ToString()));
        }

        /// <summary>
        /// Throws for every information type, unlike a full provider manifest, which returns the
        /// store schema definition and mapping readers that EF asks for when reading a database's
        /// schema.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException(informationType);
        }
    }
}
