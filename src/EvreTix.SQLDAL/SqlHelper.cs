/*
 * Runs SQL through whichever ADO.NET provider the "Connection String" configuration entry names.
 * Each public call opens its own connection, builds a command, runs it and closes the connection
 * when it returns. Callers pass SqlParameter objects, but only their names and values reach the
 * provider's own parameters.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace EvreTix.SQLDAL
{
    /// <summary>
    /// 数据库访问: 以Web.config连接字符串所指的ADO.NET提供程序执行SQL
    /// </summary>
    public abstract class SqlHelper
    {
        private static ConnectionStringSettings Setting
        {
            // This is read on every use; without an entry of that name it is null and Open throws.
            get { return ConfigurationManager.ConnectionStrings["Connection String"]; }
        }

        private static DbConnection Open()
        {
            // The provider is looked up by ProviderName through DbProviderFactories, so it must be
            // registered under that name.
            DbConnection conn = DbProviderFactories.GetFactory(Setting.ProviderName).CreateConnection();
            conn.ConnectionString = Setting.ConnectionString;
            conn.Open();
            return conn;
        }

        private static DbCommand Prepare(DbConnection conn, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandType = cmdType;
            cmd.CommandText = cmdText;
            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                {
                    DbParameter p = cmd.CreateParameter();
                    // A name without @ gets one added: "id" becomes "@id", while "@id" is kept
                    // unchanged.
                    p.ParameterName = parm.ParameterName.StartsWith("@") ? parm.ParameterName : "@" + parm.ParameterName;
                    // Null becomes DBNull.Value so that it is sent as SQL NULL; type, size and
                    // direction are not copied.
                    p.Value = parm.Value ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        public static DataTable ExecuteTable(CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            using (DbConnection conn = Open())
            {
                DataTable dt = new DataTable();
                // The reader is fully loaded before the using block closes the connection, so the
                // returned table stays usable.
                dt.Load(Prepare(conn, cmdType, cmdText, cmdParms).ExecuteReader());
                return dt;
            }
        }

        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            using (DbConnection conn = Open())
            {
                return Prepare(conn, cmdType, cmdText, cmdParms).ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            using (DbConnection conn = Open())
            {
                // Returns the first column of the first row, or null when there are no rows.
                return Prepare(conn, cmdType, cmdText, cmdParms).ExecuteScalar();
            }
        }
    }
}
