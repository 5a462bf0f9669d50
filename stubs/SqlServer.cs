// Stand-in for the database server's in-process provider: MariaDB through MySqlConnector.
global using SqlCommand = MySqlConnector.MySqlCommand;
global using SqlParameter = MySqlConnector.MySqlParameter;
global using SqlDataReader = MySqlConnector.MySqlDataReader;
using System.Linq;
using MySqlConnector;

namespace System.Data.Sql
{
    public class SqlProcedureAttribute : Attribute
    {
    }
}

namespace System.Data.SqlServer
{
    public static class SqlContext
    {
        public static SqlCommand GetCommand()
        {
            MySqlConnection conn = new MySqlConnection("Server=/run/mysqld/mysqld.sock;User ID=root");
            conn.Open();
            return conn.CreateCommand();
        }

        public static SqlPipe GetPipe()
        {
            return new SqlPipe();
        }
    }

    public class SqlPipe
    {
        public void Send(string message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Prints the column names, then each row, tab-separated to the console, where the server's
        /// pipe sends the result set to the client.
        /// </summary>
        public void Send(SqlDataReader reader)
        {
            object[] row = new object[reader.FieldCount];
            Console.WriteLine(string.Join("\t", Enumerable.Range(0, row.Length).Select(reader.GetName)));
            while (reader.Read())
            {
                reader.GetValues(row);
                Console.WriteLine(string.Join("\t", row));
            }
        }
    }
}
