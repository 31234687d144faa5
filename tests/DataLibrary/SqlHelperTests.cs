/*
 * Tests SqlHelper against a MariaDB reached through the ConnectionString entry, using procedures
 * that the Procedures fixture creates. The tests show two ways of binding parameters: overloads
 * without a CommandType fill the procedure's parameters by position, while the CommandType
 * overload binds by name and copies output values back. The procedure names keep their bracketed
 * [dbo] form, so SqlHelper must accept that form on this database. Other tests check that a wrong
 * parameter count throws and that each result set becomes its own table.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using MySqlConnector;
using pribeVik.DataLibrary;
using Xunit;

namespace Tests.DataLibrary
{
    /// <summary>SqlHelper against the MariaDB that test.sh starts, over procedures made for these tests.</summary>
    public class SqlHelperTests : IClassFixture<SqlHelperTests.Procedures>
    {
        /// <summary>
        /// xUnit builds this fixture once, before the class's tests run. DROP PROCEDURE IF EXISTS
        /// lets it run again against a database that already has the procedures.
        /// </summary>
        public class Procedures
        {
            public Procedures()
            {
                using (var connection = new MySqlConnection(Connection))
                {
                    connection.Open();
                    foreach (string sql in new[]
                    {
                        "DROP PROCEDURE IF EXISTS test_Concat",
                        "CREATE PROCEDURE test_Concat(IN first VARCHAR(20), IN second VARCHAR(20), IN number INT) SELECT CONCAT(first, '-', second, '-', IFNULL(number, 'null')) AS Result",
                        "DROP PROCEDURE IF EXISTS test_Output",
                        "CREATE PROCEDURE test_Output(IN employeeno VARCHAR(20), OUT IsValid TINYINT(1)) SET IsValid = (employeeno = 'E1')",
                        "DROP PROCEDURE IF EXISTS test_TwoSets",
                        "CREATE PROCEDURE test_TwoSets() BEGIN SELECT 1 AS A; SELECT 'x' AS B UNION ALL SELECT 'y'; END",
                    })
                    {
                        new MySqlCommand(sql, connection).ExecuteNonQuery();
                    }
                }
            }
        }

        private static string Connection => ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;

        [Fact]
        public void PositionalValuesFillTheProcedureParametersInOrderWhateverTheirNames()
        {
            // Two parameters under one name, as CHANGE_THEME passes them: only the order counts.
            SqlParameter[] parameters = { new SqlParameter("@employeeno", "a"), new SqlParameter("@employeeno", "b"), new SqlParameter("@x", null) };
            // The names do not match the procedure's, yet the values land in order. The null value
            // reaches the procedure as NULL, which IFNULL shows as 'null', giving "a-b-null".
            DataSet ds = SqlHelper.ExecuteDataset(Connection, "[dbo].[test_Concat]", parameters);
            Assert.Equal("a-b-null", ds.Tables[0].Rows[0]["Result"]);
            // Plain values bind the same way: "a", "b" and 7 give "a-b-7".
            Assert.Equal("a-b-7", SqlHelper.ExecuteScalar(Connection, "[dbo].[test_Concat]", "a", "b", 7));
        }

        [Fact]
        public void PositionalValuesMustMatchTheProcedureParameterCount()
        {
            // One value for a procedure with three parameters must be refused before anything
            // runs.
            Assert.Throws<ArgumentException>(() => SqlHelper.ExecuteDataset(Connection, "[dbo].[test_Concat]", new SqlParameter("@a", "a")));
        }

        [Fact]
        public void NamedParametersBindByNameAndCopyOutputValuesBack()
        {
            SqlParameter isValid = new SqlParameter("@IsValid", SqlDbType.Bit) { Direction = ParameterDirection.Output };
            // The parameters are given in the opposite order to the procedure's, so only binding
            // by name puts "E1" into employeeno. IsValid becomes 1 and is copied back into
            // isValid.Value.
            SqlHelper.ExecuteNonQuery(Connection, CommandType.StoredProcedure, "[dbo].[test_Output]", isValid, new SqlParameter("@employeeno", "E1"));
            Assert.True(Convert.ToBoolean(isValid.Value));
        }

        [Fact]
        public void EachResultSetFillsOneTable()
        {
            // test_TwoSets returns two SELECTs, so it fills two tables, and the second holds the
            // rows x and y.
            DataSet ds = SqlHelper.ExecuteDataset(Connection, CommandType.StoredProcedure, "[dbo].[test_TwoSets]");
            Assert.Equal(2, ds.Tables.Count);
            Assert.Equal(2, ds.Tables[1].Rows.Count);
            Assert.Equal("y", ds.Tables[1].Rows[1]["B"]);
        }
    }
}
