using System;
using System.Data;
using MySqlConnector;

namespace Backend.Tests
{
    /// <summary>Puts a test's input into the database stand-in (MariaDB in Oracle mode) and reads it back.</summary>
    public static class Db
    {
        static readonly string Server = Environment.GetEnvironmentVariable("STANDIN_DB_SERVER") ?? "127.0.0.1:3306";

        static MySqlConnection Open(string account)
        {
            string[] hostPort = Server.Split(':');
            var connection = new MySqlConnection($"Server={hostPort[0]};Port={hostPort[1]};User Id={account};Password={account};Database={account};AllowUserVariables=true");
            connection.Open();
            return connection;
        }

        /// <summary>Runs statements (separated by ";\n") as the named account; values as @p0, @p1 ...</summary>
        public static int Exec(string account, string sql, params object[] values)
        {
            using (var connection = Open(account))
            {
                int count = 0;
                foreach (string statement in sql.Split(new[] { ";\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (statement.Trim().Length == 0) continue;
                    using (var command = new MySqlCommand(statement, connection))
                    {
                        for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                        count += command.ExecuteNonQuery();
                    }
                }
                return count;
            }
        }

        /// <summary>Runs a file of data/ (statements separated by ";" at a line's end) as the named account.</summary>
        public static int Script(string account, string fileName)
        {
            string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", fileName);
            return Exec(account, System.IO.File.ReadAllText(path).Replace("\r\n", "\n"));
        }

        public static DataTable Query(string account, string sql, params object[] values)
        {
            using (var connection = Open(account))
            using (var command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                var table = new DataTable();
                using (var reader = command.ExecuteReader()) table.Load(reader);
                return table;
            }
        }
    }
}
