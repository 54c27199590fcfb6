/*
 * Runs SQLConnect, DB, DBManager and DBHelper on DBType.MSSQL against the Settings.SqlServer
 * database. MakePeople rebuilds a two-row table and four procedures so each test sees the same
 * data, and QueryFile writes the XML that DBManager and DBHelper read by query id. SQLConnect lets
 * failures escape as SqlException, while the named-query paths return -1 or null and fill
 * ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using TELLALIO.ApplicationFrameWork;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TELLALIO.Tests
{
    /// <summary>SQLConnect, DB, DBManager and DBHelper on DBType.MSSQL, through the SQL Server stand-in.</summary>
    public class SqlServerTests
    {
        static SQLConnect Connect()
        {
            SQLConnect db = new SQLConnect();
            db.SetConnectString(Settings.SqlServer);
            return db;
        }

        /// <summary>A people table, a procedure that finds one person, and ones that count them and average their ids into outputs.</summary>
        static void MakePeople()
        {
            SQLConnect db = Connect();
            db.ExectQuery("DROP TABLE IF EXISTS sc_people", true);
            db.ExectQuery("CREATE TABLE sc_people (id INT, name VARCHAR(50), joined DATETIME)", true);
            // Two rows in one statement: id 1 with a Korean name and id 2 with an escaped
            // apostrophe; their join dates fall on either side of the procedure cut-offs used
            // below.
            db.ExectQuery("INSERT INTO sc_people VALUES (1, '김민수', '2024-01-02'), (2, 'O''Neil', '2024-03-15')", true);
            db.ExectQuery("DROP PROCEDURE IF EXISTS sc_find", true);
            db.ExectQuery("CREATE PROCEDURE sc_find(IN p_name VARCHAR(50)) BEGIN SELECT id, name FROM sc_people WHERE name = p_name; END", true);
            db.ExectQuery("CREATE OR REPLACE PROCEDURE sc_all() BEGIN SELECT id, name FROM sc_people ORDER BY id; END", true);
            db.ExectQuery("DROP PROCEDURE IF EXISTS sc_count", true);
            db.ExectQuery("CREATE PROCEDURE sc_count(IN p_since DATETIME, OUT p_count INT) BEGIN SELECT COUNT(*) INTO p_count FROM sc_people WHERE joined >= p_since; END", true);
            db.ExectQuery("CREATE OR REPLACE PROCEDURE sc_average(OUT p_average DECIMAL(9,2)) BEGIN SELECT AVG(id) INTO p_average FROM sc_people; END", true);
        }

        /// <summary>
        /// Writes a temporary query file and returns its path; the unrelated Other query comes
        /// first so lookup must go by queryid, CDATA lets the SQL hold quotes and comparison signs
        /// unescaped, and each name becomes a param element whose position matches the Parameters
        /// list.
        /// </summary>
        internal static string QueryFile(string sql, params string[] names)
        {
            string path = Path.GetTempFileName();
            string parameters = string.Empty;
            foreach (string name in names)
                parameters += "<param>" + name + "</param>";
            File.WriteAllText(path, "<queryxml><query queryid=\"Other\"><sql>SELECT 0</sql><params/></query>"
                + "<query queryid=\"Find\"><sql><![CDATA[" + sql + "]]></sql><params>" + parameters + "</params></query></queryxml>");
            return path;
        }

        [Fact]
        public void SQLConnect_Runs_Queries()
        {
            SQLConnect db = Connect();
            db.ExectQuery("DROP TABLE IF EXISTS sc_item", true);
            db.ExectQuery("CREATE TABLE sc_item (id INT, name VARCHAR(50), price DECIMAL(10,2), made DATETIME)", true);
            Assert.True(db.ExectQuery("INSERT INTO sc_item VALUES (1, 'pen', 1.50, '2024-03-15 10:20:30'), (2, 'ink', NULL, NULL)"));
            // The true overload returns the affected row count (1) instead of the bool that the
            // plain call gives, which is false when no row matches id 99.
            Assert.Equal(1, db.ExectQuery("UPDATE sc_item SET name = 'pencil' WHERE id = 1", true));
            Assert.False(db.ExectQuery("DELETE FROM sc_item WHERE id = 99"));

            DataTable rows = db.ExectDataSetQuery("SELECT id, name, price, made FROM sc_item ORDER BY [id]").Tables[0];
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal("pencil", rows.Rows[0]["name"]);
            Assert.Equal(1.50m, rows.Rows[0]["price"]);
            Assert.Equal(new DateTime(2024, 3, 15, 10, 20, 30), rows.Rows[0]["made"]);
            Assert.Equal(DBNull.Value, rows.Rows[1]["price"]);
            Assert.Equal(2, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM sc_item")));
        }

        [Fact]
        public void SQLConnect_Closes_The_Connection_When_A_Call_Fails()
        {
            // Each call opens the connection anew, so one left open by the call before would throw InvalidOperationException.
            SQLConnect db = Connect();
            Assert.Throws<SqlException>(() => db.ExectQuery("SELEC nothing", true));
            Assert.Throws<SqlException>(() => db.ExecuteScalar("SELEC nothing"));
            Assert.Throws<SqlException>(() => db.ExectDataSetQuery("SELEC nothing"));
            Assert.Throws<SqlException>(() => db.RunProcedure("sc_missing"));
            Assert.Equal(1, Convert.ToInt32(db.ExecuteScalar("SELECT 1")));
        }

        [Fact]
        public void SQLConnect_Runs_Procedures()
        {
            MakePeople();
            SqlParameter name = new SqlParameter("@p_name", SqlDbType.VarChar, 50) { Value = "O'Neil" };
            DataTable found = Connect().RunProcedure("sc_find", new IDataParameter[] { name }).Tables[0];
            // The boxed id compares equal to int 2 only if the column comes back as Int32.
            Assert.Equal(2, found.Rows[0]["id"]);

            SqlParameter since = new SqlParameter("@p_since", SqlDbType.DateTime) { Value = new DateTime(2024, 2, 1) };
            SqlParameter count = new SqlParameter("@p_count", SqlDbType.Int) { Direction = ParameterDirection.Output };
            // Only the second row joined after the cut-off, so index 1, the p_count output, reads
            // back as "1".
            Assert.Equal("1", Connect().OutRunProcedure("sc_count", new IDataParameter[] { since, count }, 1));
            SqlParameter average = new SqlParameter("@p_average", SqlDbType.Decimal) { Precision = 9, Scale = 2, Direction = ParameterDirection.Output };
            // Index 0 reads the only parameter; AVG of ids 1 and 2 is 1.5, and the DECIMAL(9,2)
            // output keeps two places, so the string is "1.50".
            Assert.Equal("1.50", Connect().OutRunProcedure("sc_average", new IDataParameter[] { average }, 0));

            SqlParameter again = new SqlParameter("@p_name", SqlDbType.VarChar, 50) { Value = "김민수" };
            Assert.True(Connect().RunProcedure("sc_find", new IDataParameter[] { again }, true));
            using (SqlDataReader reader = Connect().RunProcedureReader("sc_find", new IDataParameter[] { new SqlParameter("@p_name", "김민수") }, true))
            {
                Assert.True(reader.Read());
                Assert.Equal(1, reader["id"]);
            }
            SqlDataReader given;
            // The out overload leaves an open reader with the caller, who must dispose it, here
            // via using.
            Connect().RunProcedure("sc_find", new IDataParameter[] { new SqlParameter("@p_name", "O'Neil") }, out given);
            using (given)
            {
                Assert.True(given.Read());
                Assert.Equal(2, given["id"]);
            }
        }

        [Fact]
        public void DB_Lists_Objects_And_Their_Text()
        {
            MakePeople();
            DB db = new DB { ConnectString = Settings.SqlServer };
            List<string> objects = new List<string>();
            // Each row carries the object's type code and name, U for a table and P for a
            // procedure.
            foreach (DataRow row in db.GetDataBaseInfo().Tables[0].Rows)
                objects.Add(row["type"] + ":" + row["name"]);
            Assert.Contains("U:sc_people", objects);
            Assert.Contains("P:sc_find", objects);

            string text = string.Empty;
            // The definition may come back over several rows, so the Text column of each is joined
            // before searching.
            foreach (DataRow row in db.GetObjectText("sc_find").Tables[0].Rows)
                text += row["Text"];
            Assert.Contains("SELECT id, name FROM sc_people WHERE name = p_name", text);
            Assert.Equal(2, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM sc_people")));
        }

        [Fact]
        public void DBManager_Runs_Named_Queries()
        {
            MakePeople();
            DBManager manager = new DBManager { ConnectString = Settings.SqlServer, QueryID = "find" };
            manager.XMLPath = QueryFile("SELECT id FROM sc_people WHERE name = @NAME AND id > @ID", "@NAME", "@ID");
            manager.Parameters = new List<string> { "O'Neil", "0" };
            // The lowercase "find" still selects the Find query, so the lookup is expected to
            // ignore case.
            Assert.Equal(2, manager.ExecuteQueryTable().Rows[0]["id"]);
            // Each placeholder is swapped for its value in single quotes with apostrophes doubled
            // and a space appended, hence the double space before AND and the trailing space; even
            // "0" is quoted.
            Assert.Equal("SELECT id FROM sc_people WHERE name = 'O''Neil'  AND id > '0' ", manager.QueryString);

            manager.Parameters = new List<string> { "Kim" };
            // One value for two placeholders makes the named query fail: DataSet calls return
            // null, ExecuteQuery returns -1, and ErrorMessage is filled.
            Assert.Null(manager.ExecuteQueryDataSet());
            Assert.NotEqual(string.Empty, manager.ErrorMessage);
            Assert.Equal(-1, manager.ExecuteQuery());
            manager.XMLPath += ".missing";
            Assert.Equal(-1, manager.ExecuteQuery());
            Assert.Contains(".missing", manager.ErrorMessage);
            // RunProcedure does not read the query file, so it still works after the path broke.
            Assert.Equal("O'Neil", manager.RunProcedure("sc_all").Tables[0].Rows[1]["name"]);

            // Given SQL directly, ExecuteQuery throws instead of returning -1, yet still sets
            // ErrorMessage.
            Assert.Throws<SqlException>(() => manager.ExecuteQuery("SELEC nothing"));
            Assert.NotEqual(string.Empty, manager.ErrorMessage);
        }

        [Fact]
        public void DBHelper_Runs_Named_Queries_And_Procedures()
        {
            MakePeople();
            DBHelper.DBType = DBType.MSSQL;
            DBHelper.ConnectString = Settings.SqlServer;
            DBHelper.XMLPath = QueryFile("UPDATE sc_people SET name = @NAME WHERE id = @ID", "@NAME", "@ID");
            DBHelper.QueryID = "Find";
            DBHelper.Parameters = new List<string> { "O'Hara", "2" };
            Assert.Equal(1, DBHelper.ExecuteQuery());
            Assert.Equal("O'Hara", DBHelper.ExecuteQueryTable("SELECT name FROM sc_people WHERE id = 2").Rows[0][0]);

            DBHelper.InitParameters();
            // The eight-digit string is converted to a date; only the second row joined after it,
            // giving "1", and a DateTime value gives the same.
            DBHelper.AddParameter("@p_since", SqlDbType.DateTime, 8, "20240201");
            DBHelper.AddParameter("@p_count", SqlDbType.Int, 4, 0, true);
            Assert.Equal("1", DBHelper.OutRunProcedure("sc_count", 1));
            DBHelper.InitParameters();
            DBHelper.AddParameter("@p_since", SqlDbType.DateTime, 8, new DateTime(2024, 2, 1));
            DBHelper.AddParameter("@p_count", SqlDbType.Int, 4, 0, true);
            Assert.Equal("1", DBHelper.OutRunProcedure("sc_count", 1));

            DBHelper.InitParameters();
            DBHelper.AddParameter("@p_since", SqlDbType.Date, 3, null);
            DBHelper.AddParameter("@p_count", SqlDbType.Int, 4, 0, true);
            // A null since compares as unknown against every join date, so no row counts and the
            // output is "0".
            Assert.Equal("0", DBHelper.OutRunProcedure("sc_count", 1));
            DBHelper.InitParameters();
            DBHelper.AddParameter("@p_since", SqlDbType.Date, 3, "20240101");
            DBHelper.AddParameter("@p_count", SqlDbType.Int, 4, 0, true);
            Assert.True(DBHelper.RunProcedure("sc_count", 0));
            DBHelper.InitParameters();
            // InitParameters clears the list, so sc_all runs with no parameters; the true overload
            // returns a DataSet.
            Assert.Equal(2, DBHelper.RunProcedure("sc_all", true).Tables[0].Rows.Count);

            DBHelper.InitParameters();
            DBHelper.AddParameter("@p_name", SqlDbType.VarChar, 50, "김민수");
            // Without a flag RunProcedure returns a DataTable directly, hence Rows with no
            // Tables[0].
            Assert.Equal("김민수", DBHelper.RunProcedure("sc_find").Rows[0]["name"]);

            DBHelper.Parameters = new List<string>();
            // An empty Parameters list leaves the two placeholders unfilled, so ExecuteQuery
            // returns -1 and sets ErrorMessage.
            Assert.Equal(-1, DBHelper.ExecuteQuery());
            Assert.NotEqual(string.Empty, DBHelper.ErrorMessage);
            Assert.Throws<SqlException>(() => DBHelper.ExecuteQueryDataSet("SELEC nothing"));
        }
    }
}
