// Stand-in for SQL Server, which can't be had here: an ADO.NET provider that hands every
// command on to SQLite (Mono.Data.Sqlite) and adds the T-SQL built-ins the project's SQL uses.
// A database file that is missing is created from schema.sql beside it.
using System;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace EvreTix.Stubs
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        private SqlServerFactory()
        {
            SqliteFunction.RegisterFunction(typeof(VarcharFunction));
            SqliteFunction.RegisterFunction(typeof(ConvertFunction));
            foreach (ConnectionStringSettings setting in ConfigurationManager.ConnectionStrings)
            {
                if (setting.ProviderName == "EvreTix.Stubs.SqlServer")
                {
                    CreateMissing(setting.ConnectionString);
                }
            }
        }

        private static void CreateMissing(string connectionString)
        {
            string path = new SqliteConnectionStringBuilder(connectionString).DataSource
                .Replace("|DataDirectory|", AppDomain.CurrentDomain.GetData("DataDirectory") + "/");
            if (File.Exists(path))
            {
                return;
            }
            // T-SQL identity columns become SQLite's auto-numbered rowid columns.
            string schema = Regex.Replace(File.ReadAllText(Path.Combine(Path.GetDirectoryName(path), "schema.sql")),
                @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            using (SqliteConnection conn = new SqliteConnection(connectionString))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(schema, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public override DbConnection CreateConnection()
        {
            return new SqliteConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SqliteCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new SqliteParameter();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new SqliteDataAdapter();
        }
    }
}
