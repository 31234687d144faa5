using System;
using System.Configuration;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Tests.OrganisationManager
{
    /// <summary>
    /// Puts a procedure of the tests' own in place of the one a name of LocalDBProperties names, and
    /// puts back the one that stood there (if any) when disposed.
    /// </summary>
    internal static class TestProcedures
    {
        public static string Connection => ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;

        public static IDisposable Replace(string procedure, string parametersAndBody)
        {
            string name = procedure.Replace('[', '`').Replace(']', '`');
            string original = null;
            using (var connection = new MySqlConnection(Connection))
            {
                connection.Open();
                try
                {
                    using (var reader = new MySqlCommand("SHOW CREATE PROCEDURE " + name, connection).ExecuteReader())
                    {
                        // The definer goes: the tests' user may not create procedures for another.
                        if (reader.Read() && !reader.IsDBNull(2)) original = Regex.Replace(reader.GetString(2), @"DEFINER=`[^`]*`@`[^`]*`\s*", "");
                    }
                }
                catch (MySqlException)
                {
                    // No such procedure yet.
                }
                new MySqlCommand("DROP PROCEDURE IF EXISTS " + name, connection).ExecuteNonQuery();
                new MySqlCommand("CREATE PROCEDURE " + name + parametersAndBody, connection).ExecuteNonQuery();
            }
            return new Restore(name, original);
        }

        private sealed class Restore : IDisposable
        {
            private readonly string name, original;

            public Restore(string name, string original)
            {
                this.name = name;
                this.original = original;
            }

            public void Dispose()
            {
                using (var connection = new MySqlConnection(Connection))
                {
                    connection.Open();
                    new MySqlCommand("DROP PROCEDURE IF EXISTS " + name, connection).ExecuteNonQuery();
                    if (original != null) new MySqlCommand(original, connection).ExecuteNonQuery();
                }
            }
        }
    }
}
