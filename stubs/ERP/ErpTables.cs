// Stand-in for the ERP's services: the ERP's own tables (erp_*), which the application's database
// holds beside its own, for the calls that change them.
using System.Configuration;
using MySqlConnector;

namespace ERPStandIn
{
    internal static class ErpTables
    {
        /// <summary>Runs one statement with its parameters on the database of the connection string "ERP"; gives the rows changed.</summary>
        public static int Execute(string sql, params (string Name, string Value)[] parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["ERP"].ConnectionString))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                foreach ((string name, string value) in parameters)
                    command.Parameters.AddWithValue(name, value);
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }
    }
}
