/*
 * Each public overload passes its procedure or command text to Execute with a delegate that does
 * the actual run: Fill for a DataSet, ExecuteNonQuery for a row count, ExecuteScalar for the first
 * column of the first row. Execute opens a new connection for every call and disposes it, along
 * with its command, before returning. Nothing but the provider factory is shared between calls.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace pribeVik.DataLibrary
{
    #region Class: SqlHelper
    /// <summary>
    /// Runs the stored procedures that the DALs name through the ADO.NET provider that the
    /// providerName of the "ConnectionString" entry names (the entry LocalDBProperties reads).
    /// The shapes without a CommandType fill the procedure's parameters in array order; the
    /// CommandType shapes match parameters by name and copy output values back.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Resolved once, when the class is first used. An unknown provider name makes that first
        /// use throw TypeInitializationException, and every later use of the class throws it again.
        /// </summary>
        private static readonly DbProviderFactory factory = GetFactory();

        private static DbProviderFactory GetFactory()
        {
            ConnectionStringSettings entry = ConfigurationManager.ConnectionStrings["ConnectionString"];
            // A missing "ConnectionString" entry or an empty providerName falls back to SqlClient.
            string provider = entry == null || string.IsNullOrEmpty(entry.ProviderName) ? "System.Data.SqlClient" : entry.ProviderName;
            return DbProviderFactories.GetFactory(provider);
        }

        #region ExecuteDataset
        public static DataSet ExecuteDataset(string connectionString, string spName, params object[] parameterValues)
        {
            // Only positional values are passed, so Execute takes the AssignValues path. An empty
            // values array adds no parameters at all.
            return Execute(connectionString, spName, parameterValues, null, command => Fill(command));
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // A null array becomes an empty one, so the named-parameter loop simply runs zero
            // times.
            return Execute(connectionString, commandText, null, commandParameters ?? new SqlParameter[0], command => Fill(command), commandType);
        }
        #endregion

        #region ExecuteNonQuery
        public static int ExecuteNonQuery(string connectionString, string spName, params object[] parameterValues)
        {
            return Execute(connectionString, spName, parameterValues, null, command => command.ExecuteNonQuery());
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Execute(connectionString, commandText, null, commandParameters ?? new SqlParameter[0], command => command.ExecuteNonQuery(), commandType);
        }
        #endregion

        #region ExecuteScalar
        public static object ExecuteScalar(string connectionString, string spName, params object[] parameterValues)
        {
            return Execute(connectionString, spName, parameterValues, null, command => command.ExecuteScalar());
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Execute(connectionString, commandText, null, commandParameters ?? new SqlParameter[0], command => command.ExecuteScalar(), commandType);
        }
        #endregion

        /// <summary>
        /// Called on an open connection, which the adapter leaves open. Each result set becomes its
        /// own table in the DataSet.
        /// </summary>
        private static DataSet Fill(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            using (DbDataAdapter adapter = factory.CreateDataAdapter())
            {
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        /// <summary>
        /// Opens a connection, builds the command and runs it. Positional values (the shapes
        /// without a CommandType) are given to the procedure's own parameters in order, and their
        /// count must match; named parameters are copied with their direction, and output values
        /// are copied back to the caller's SqlParameter objects.
        /// </summary>
        private static T Execute<T>(string connectionString, string commandText, object[] parameterValues, SqlParameter[] namedParameters,
                                    Func<DbCommand, T> run, CommandType commandType = CommandType.StoredProcedure)
        {
            // An empty string is rejected the same way as null.
            if (string.IsNullOrEmpty(connectionString)) throw new ArgumentNullException("connectionString");
            if (string.IsNullOrEmpty(commandText)) throw new ArgumentNullException("commandText");

            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandType = commandType;
                    // Only stored procedure names are requoted; text commands are sent exactly as
                    // given.
                    command.CommandText = commandType == CommandType.StoredProcedure ? QuoteName(commandText) : commandText;

                    // The public overloads set only one of the two arrays, so at most one branch
                    // applies.
                    if (parameterValues != null && parameterValues.Length > 0)
                    {
                        AssignValues(command, parameterValues);
                    }
                    else if (namedParameters != null)
                    {
                        foreach (SqlParameter parameter in namedParameters.Where(p => p != null))
                        {
                            DbParameter dbParameter = command.CreateParameter();
                            dbParameter.ParameterName = parameter.ParameterName;
                            dbParameter.Direction = parameter.Direction;
                            dbParameter.DbType = parameter.DbType;
                            // A Size of 0 or less is not copied, which leaves the provider's
                            // default size on the parameter.
                            if (parameter.Size > 0) dbParameter.Size = parameter.Size;
                            // A null Value is sent as DBNull.
                            dbParameter.Value = parameter.Value ?? DBNull.Value;
                            command.Parameters.Add(dbParameter);
                        }
                    }

                    // Runs only after every parameter is in place. Output values are readable only
                    // once this completes.
                    T result = run(command);

                    if (namedParameters != null)
                    {
                        // Output, InputOutput and ReturnValue parameters get their values back by
                        // name lookup on the command.
                        foreach (SqlParameter parameter in namedParameters.Where(p => p != null && p.Direction != ParameterDirection.Input))
                        {
                            parameter.Value = command.Parameters[parameter.ParameterName].Value;
                        }
                    }
                    return result;
                }
            }
        }

        /// <summary>
        /// Gives each value, in order, to the procedure's parameters as the provider derives them
        /// from the server. A value that is itself a parameter gives its Value.
        /// </summary>
        private static void AssignValues(DbCommand command, object[] parameterValues)
        {
            DbCommandBuilder builder = factory.CreateCommandBuilder();
            // DeriveParameters is a static method of the provider's own builder class
            // (SqlCommandBuilder for SqlClient), not of DbCommandBuilder, so it is found by
            // reflection. It asks the server for the procedure's parameter list, so the connection
            // must already be open.
            MethodInfo derive = builder.GetType().GetMethod("DeriveParameters", BindingFlags.Public | BindingFlags.Static);
            derive.Invoke(null, new object[] { command });

            // Example: for a procedure with @a and @b, derivation gives @RETURN_VALUE, @a and @b.
            // The values {1, 2} then go to @a and @b, and @RETURN_VALUE is removed from the
            // command.
            DbParameter[] procedureParameters = command.Parameters.Cast<DbParameter>()
                .Where(p => p.Direction != ParameterDirection.ReturnValue).ToArray();
            foreach (DbParameter returnValue in command.Parameters.Cast<DbParameter>().Where(p => p.Direction == ParameterDirection.ReturnValue).ToArray())
            {
                command.Parameters.Remove(returnValue);
            }
            // The values must match the procedure's declared parameters one for one.
            if (procedureParameters.Length != parameterValues.Length)
            {
                throw new ArgumentException("Parameter count does not match Parameter Value count.");
            }
            for (int i = 0; i < parameterValues.Length; i++)
            {
                // A parameter object passed as a value only contributes its Value; its name and
                // direction are ignored.
                object value = parameterValues[i] is IDataParameter dataParameter ? dataParameter.Value : parameterValues[i];
                procedureParameters[i].Value = value ?? DBNull.Value;
            }
        }

        /// <summary>
        /// Turns the bracket quoting of "[owner].[name]" into the provider's own quoting.
        /// </summary>
        private static string QuoteName(string name)
        {
            // A name without brackets, such as dbo.GetOrders, is sent unchanged.
            if (!name.Contains("[")) return name;
            DbCommandBuilder builder = factory.CreateCommandBuilder();
            // Example: "[dbo].[GetOrders]" splits into "[dbo]" and "[GetOrders]". Each part is
            // stripped of its brackets and quoted again by the provider, which for SqlClient gives
            // "[dbo].[GetOrders]".
            return string.Join(".", name.Split('.').Select(part => builder.QuoteIdentifier(part.Trim().TrimStart('[').TrimEnd(']'))));
        }
    }
    #endregion
}
