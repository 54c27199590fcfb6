/*
 * Runs OracleConnect, OraDB, DBManager and DBHelper with Oracle parameter types against the
 * Settings.Oracle database. MakePeople rebuilds a two-row table and three procedures, so each data
 * test starts from the same rows. OracleConnect lets failures escape as MySqlException, OraDB
 * turns them into false or null, and static DBHelper keeps its settings between tests, so each
 * test assigns every one it uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using MySqlConnector;
using TELLALIO.ApplicationFrameWork;
using Xunit;

namespace TELLALIO.Tests
{
    /// <summary>OracleConnect, OraDB, DBManager and DBHelper on DBType.Oracle, through the OracleClient stand-in.</summary>
    public class OracleTests
    {
        static OracleConnect Connect()
        {
            OracleConnect db = new OracleConnect();
            db.SetConnectString(Settings.Oracle);
            return db;
        }

        static void MakePeople()
        {
            OracleConnect db = Connect();
            // The true overload returns a row count, not a bool; setup ignores it, so statements
            // that change no rows still pass.
            db.ExectQuery("DROP TABLE IF EXISTS ora_people", true);
            db.ExectQuery("CREATE TABLE ora_people (id NUMBER(10), name VARCHAR2(50), joined DATE)", true);
            db.ExectQuery("INSERT INTO ora_people VALUES (1, 'Kim', DATE '2024-01-02')", true);
            db.ExectQuery("INSERT INTO ora_people VALUES (2, 'O''Neil', DATE '2024-03-15')", true);
            db.ExectQuery("CREATE OR REPLACE PROCEDURE ora_find(p_name IN VARCHAR2) AS BEGIN SELECT id, name FROM ora_people WHERE name = p_name; END;", true);
            db.ExectQuery("CREATE OR REPLACE PROCEDURE ora_all AS BEGIN SELECT id, name FROM ora_people ORDER BY id; END;", true);
            db.ExectQuery("CREATE OR REPLACE PROCEDURE ora_count(p_since IN DATE, p_count OUT NUMBER) AS BEGIN SELECT COUNT(*) INTO p_count FROM ora_people WHERE joined >= p_since; END;", true);
        }

        [Fact]
        public void OracleConnect_Runs_Queries_And_Procedures()
        {
            MakePeople();
            OracleConnect db = Connect();
            // Without the flag ExectQuery reports whether any row changed: true for id 1, false
            // for the missing id 99.
            Assert.True(db.ExectQuery("UPDATE ora_people SET name = 'Lee' WHERE id = 1"));
            Assert.False(db.ExectQuery("DELETE FROM ora_people WHERE id = 99"));
            DataTable rows = db.ExectDataSetQuery("SELECT id, name FROM ora_people ORDER BY id").Tables[0];
            Assert.Equal("Lee", rows.Rows[0]["name"]);
            Assert.Equal(2, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM ora_people")));

            OracleParameter name = new OracleParameter("p_name", OracleType.VarChar, 50) { Value = "O'Neil" };
            // RunProcedure returns a DataSet; passing the apostrophe name as a parameter needs no
            // quote escaping and finds id 2.
            Assert.Equal(2, Convert.ToInt32(Connect().RunProcedure("ora_find", new IDataParameter[] { name }).Tables[0].Rows[0]["id"]));

            OracleParameter since = new OracleParameter("p_since", OracleType.DateTime, 8) { Value = new DateTime(2024, 1, 1) };
            OracleParameter count = new OracleParameter("p_count", OracleType.Number, 10) { Direction = ParameterDirection.Output };
            // The last argument is the index of the parameter to read back: index 1 is p_count,
            // and both rows joined on or after the cut-off, giving "2" as a string.
            Assert.Equal("2", Connect().OutRunProcedure("ora_count", new IDataParameter[] { since, count }, 1));
            // An unknown procedure is not swallowed: the MySqlException reaches the caller.
            Assert.Throws<MySqlException>(() => Connect().OutRunProcedure("ora_missing", new IDataParameter[0], 0));
            OracleParameter again = new OracleParameter("p_name", OracleType.VarChar, 50) { Value = "Lee" };
            // Row 1 was renamed by the update above, so finding by the new name returns id 1; the
            // using disposes the reader.
            using (OracleDataReader reader = Connect().RunProcedureReader("ora_find", new IDataParameter[] { again }, true))
            {
                Assert.True(reader.Read());
                Assert.Equal(1, Convert.ToInt32(reader["id"]));
            }
            OracleDataReader given;
            // The out overload hands the open reader to the caller, who disposes it through the
            // using below.
            Connect().RunProcedure("ora_find", new IDataParameter[] { new OracleParameter("p_name", OracleType.VarChar, 50) { Value = "O'Neil" } }, out given);
            using (given)
            {
                Assert.True(given.Read());
                Assert.Equal(2, Convert.ToInt32(given["id"]));
            }
        }

        [Fact]
        public void OracleConnect_Closes_The_Connection_When_A_Call_Fails()
        {
            // Each call opens the connection anew, so one left open by the call before would throw InvalidOperationException.
            OracleConnect db = Connect();
            Assert.Throws<MySqlException>(() => db.ExectQuery("SELEC nothing", true));
            Assert.Throws<MySqlException>(() => db.ExecuteScalar("SELEC nothing"));
            Assert.Throws<MySqlException>(() => db.ExectDataSetQuery("SELEC nothing"));
            Assert.Throws<MySqlException>(() => db.RunProcedure("ora_missing"));
            Assert.Equal(1, Convert.ToInt32(db.ExecuteScalar("SELECT 1 FROM DUAL")));
        }

        [Fact]
        public void OraDB_Turns_Failures_Into_Values()
        {
            MakePeople();
            OraDB db = new OraDB { ConnectString = Settings.Oracle };
            Assert.True(db.ExectQuery("INSERT INTO ora_people VALUES (3, 'Park', SYSDATE)"));
            Assert.Equal(3, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM ora_people")));
            Assert.Equal(3, db.ExectDatasetQuery("SELECT * FROM ora_people").Tables[0].Rows.Count);
            // A missing table yields false and a malformed query yields null from both the DataSet
            // and scalar calls, with no exception.
            Assert.False(db.ExectQuery("INSERT INTO no_such_table VALUES (1)"));
            Assert.Null(db.ExectDatasetQuery("SELEC nothing"));
            Assert.Null(db.ExecuteScalar("SELEC nothing"));
        }

        [Fact]
        public void DBManager_Runs_Named_Queries_On_Oracle()
        {
            MakePeople();
            DBManager manager = new DBManager { DBType = DBType.Oracle, ConnectString = Settings.Oracle, QueryID = "Find" };
            // QueryFile lists an unrelated Other query before Find, so the SQL is chosen by
            // QueryID; the :NAME placeholder is filled from Parameters in order.
            manager.XMLPath = SqlServerTests.QueryFile("SELECT id FROM ora_people WHERE name = :NAME", ":NAME");
            manager.Parameters = new List<string> { "O'Neil" };
            Assert.Equal(2, Convert.ToInt32(manager.ExecuteQueryDataSet().Tables[0].Rows[0]["id"]));
            Assert.Equal(1, manager.ExecuteQueryTable("SELECT name FROM ora_people WHERE id = 1").Rows.Count);
            // RunProcedure ignores the query file; ora_all orders by id, so row 1 is id 2.
            Assert.Equal("O'Neil", manager.RunProcedure("ora_all").Tables[0].Rows[1]["name"]);
        }

        [Fact]
        public void DBHelper_Runs_Named_Queries_And_Procedures_On_Oracle()
        {
            MakePeople();
            DBHelper.DBType = DBType.Oracle;
            DBHelper.ConnectString = Settings.Oracle;
            DBHelper.XMLPath = SqlServerTests.QueryFile("DELETE FROM ora_people WHERE name = :NAME", ":NAME");
            DBHelper.QueryID = "find";
            DBHelper.Parameters = new List<string> { "O'Neil" };
            // The lowercase QueryID still matches Find, and the delete removes the apostrophe row,
            // returning 1 and leaving one row.
            Assert.Equal(1, DBHelper.ExecuteQuery());

            DBHelper.InitParameters();
            DBHelper.AddParameter("p_since", OracleType.DateTime, 8, "20240101");
            // The trailing true marks p_count as the output OutRunProcedure reads at index 1; the
            // since value, given as an eight-digit string, counts the one remaining row.
            DBHelper.AddParameter("p_count", OracleType.Number, 10, 0, true);
            Assert.Equal("1", DBHelper.OutRunProcedure("ora_count", 1));

            DBHelper.InitParameters();
            DBHelper.AddParameter("p_since", OracleType.DateTime, 8, new DateTime(2024, 1, 1));
            DBHelper.AddParameter("p_count", OracleType.Number, 10, 0, true);
            Assert.Equal("1", DBHelper.OutRunProcedure("ora_count", 1));
            DBHelper.InitParameters();
            // With a null since value, the int overload of RunProcedure returns a bool instead of
            // an output string.
            DBHelper.AddParameter("p_since", OracleType.DateTime, 8, null);
            DBHelper.AddParameter("p_count", OracleType.Number, 10, 0, true);
            Assert.True(DBHelper.RunProcedure("ora_count", 0));

            DBHelper.InitParameters();
            DBHelper.AddParameter("p_name", OracleType.VarChar, 50, "Kim");
            // InitParameters empties the list again so only p_name reaches ora_find; the true
            // overload returns a DataSet.
            Assert.Equal("Kim", DBHelper.RunProcedure("ora_find", true).Tables[0].Rows[0]["name"]);
        }
    }
}
