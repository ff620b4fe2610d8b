using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace BusinessLogicLayer
{
    /// <summary>
    /// Holds the connection string that the services set, and runs one parameterized SQL command.
    /// Each @Name in the SQL takes the value of the property of that name on the first of the
    /// given objects that has one (an entity, a filter or an anonymous object).
    /// </summary>
    public class DBConnectionBL
    {
        /// <summary>
        /// Static, so one value serves every caller in the process; each service constructor
        /// overwrites it before any query runs.
        /// </summary>
        public static string SetConnectionString { get; set; }

        /// <summary>Pages a query by @PageIndex (from 1) and @PageSize (0: all rows).</summary>
        public const string Paging = " LIMIT NULLIF(@PageSize, 0) OFFSET GREATEST(@PageIndex - 1, 0) * @PageSize";

        public static DataTable GetDataTable(string sql, params object[] sources)
        {
            DataTable dt = new DataTable();
            // Fill opens and closes the connection itself, so no Open call is needed here, unlike
            // the two methods below.
            using (NpgsqlConnection con = new NpgsqlConnection(SetConnectionString))
            using (NpgsqlCommand cmd = CreateCommand(con, sql, sources))
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
            {
                da.Fill(dt);
            }
            return dt;
        }

        public static object ExecuteScalar(string sql, params object[] sources)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(SetConnectionString))
            using (NpgsqlCommand cmd = CreateCommand(con, sql, sources))
            {
                con.Open();
                object value = cmd.ExecuteScalar();
                // A SQL NULL comes back as null, the same as when the query returns no row.
                return value == DBNull.Value ? null : value;
            }
        }

        public static int ExecuteNonQuery(string sql, params object[] sources)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(SetConnectionString))
            using (NpgsqlCommand cmd = CreateCommand(con, sql, sources))
            {
                con.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Deletes the old lines of a saved header (key), then inserts each line, in one transaction (a line that fails keeps the old lines); the SQL binds the key's and the line's fields.</summary>
        public static void ReplaceLines<T>(string delete, string insert, object key, List<T> lines)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(SetConnectionString))
            {
                con.Open();
                using (NpgsqlTransaction tran = con.BeginTransaction())
                {
                    using (NpgsqlCommand cmd = CreateCommand(con, delete, new[] { key }))
                        cmd.ExecuteNonQuery();
                    // A null list counts as empty: the old lines are still deleted and none are
                    // inserted.
                    foreach (T line in lines ?? new List<T>())
                        using (NpgsqlCommand cmd = CreateCommand(con, insert, new object[] { key, line }))
                            cmd.ExecuteNonQuery();
                    // Reached only when every insert succeeded; otherwise disposing the
                    // transaction rolls the delete back as well.
                    tran.Commit();
                }
            }
        }

        private static NpgsqlCommand CreateCommand(NpgsqlConnection con, string sql, object[] sources)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            // The lookbehind skips @@ and word@word, so only a standalone @Name binds; Distinct
            // makes a repeated name a single parameter.
            foreach (string name in Regex.Matches(sql, @"(?<![@\w])@(\w+)").Cast<Match>().Select(m => m.Groups[1].Value).Distinct())
            {
                // Sources are searched in order and the first non-null one with a public property
                // of that exact, case-sensitive name wins; ReplaceLines passes the key before the
                // line.
                var prop = sources.Where(s => s != null)
                    .Select(s => new { Source = s, Property = s.GetType().GetProperty(name) })
                    .FirstOrDefault(p => p.Property != null);
                if (prop == null)
                    throw new ArgumentException("No value for parameter @" + name);
                // Unwraps Nullable<T> so that a null int? still gets a typed parameter.
                Type type = Nullable.GetUnderlyingType(prop.Property.PropertyType) ?? prop.Property.PropertyType;
                object value = prop.Property.GetValue(prop.Source);
                NpgsqlParameter parameter = new NpgsqlParameter(name, value ?? DBNull.Value);
                // A null value alone gives PostgreSQL no type, so one is set; any type not listed
                // falls back to Integer.
                if (value == null)
                    parameter.NpgsqlDbType = type == typeof(string) ? NpgsqlDbType.Text : type == typeof(DateTime) ? NpgsqlDbType.Timestamp
                        : type == typeof(decimal) ? NpgsqlDbType.Numeric : type == typeof(bool) ? NpgsqlDbType.Boolean : NpgsqlDbType.Integer;
                cmd.Parameters.Add(parameter);
            }
            return cmd;
        }
    }
}
