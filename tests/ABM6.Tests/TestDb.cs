/*
 * Gives tests a connection to the test database and runs one parameterized statement at a time,
 * each on a new connection that is closed when the statement ends.
 */
using System;
using MySql.Data.MySqlClient;

namespace ABM6.Tests
{
    /// <summary>The database that run.sh makes from Crete.txt; the program reaches it through Amisys.ini.</summary>
    public static class TestDb
    {
        public static readonly string Name = Environment.GetEnvironmentVariable("ABM6_TEST_DB") ?? "abm6test";
        public const string Host = "127.0.0.1";

        /// <summary>
        /// The caller owns the opened connection and must dispose it.
        /// </summary>
        public static MySqlConnection Open()
        {
            var cn = new MySqlConnection("Data Source=" + Host + ";DATABASE=" + Name + ";User ID=amisys;Password=YOUR_DB_PASSWORD;");
            cn.Open();
            return cn;
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (var cn = Open())
            using (var cmd = new MySqlCommand(sql, cn))
            {
                // Values bind by position as @p0, @p1 and so on, so Scalar("select n from t where
                // id=@p0", 5) gives @p0 the value 5.
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        public static int Exec(string sql, params object[] values)
        {
            using (var cn = Open())
            using (var cmd = new MySqlCommand(sql, cn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                // Returns the number of rows the statement affected.
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
