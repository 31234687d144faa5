// Part of the stand-in for the maker's key-vault library MELNELIN.KeyVaultDLL (not available):
// runs the key-vault configuration procedures of the tenant database (database/20_keyvault.sql)
// over the connection string its callers hand it, through the ADO.NET provider that the
// providerName of the TenantConnectionString entry names (System.Data.SqlClient when none).
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace MELNELIN.KeyVaultDLL
{
    internal static class TenantDatabase
    {
        internal static DataSet ExecuteDataset(string connectionString, string procedure, params object[] nameValuePairs)
        {
            return Execute(connectionString, procedure, nameValuePairs, (factory, command) =>
            {
                DataSet dataSet = new DataSet();
                using (DbDataAdapter adapter = factory.CreateDataAdapter())
                {
                    adapter.SelectCommand = command;
                    adapter.Fill(dataSet);
                }
                return dataSet;
            });
        }

        internal static int ExecuteNonQuery(string connectionString, string procedure, params object[] nameValuePairs)
        {
            return Execute(connectionString, procedure, nameValuePairs, (factory, command) => command.ExecuteNonQuery());
        }

        private static T Execute<T>(string connectionString, string procedure, object[] nameValuePairs, Func<DbProviderFactory, DbCommand, T> run)
        {
            ConnectionStringSettings entry = ConfigurationManager.ConnectionStrings["TenantConnectionString"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(entry == null || string.IsNullOrEmpty(entry.ProviderName) ? "System.Data.SqlClient" : entry.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = procedure;
                    for (int i = 0; i < nameValuePairs.Length; i += 2)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = (string)nameValuePairs[i];
                        parameter.Value = nameValuePairs[i + 1] ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    return run(factory, command);
                }
            }
        }
    }
}
