/*
 * Runs Main against a SQL Server database named by the BRARARIO_SQL environment variable. Each
 * test connects anew, and most create uniquely named tables so that tests do not see each other's
 * rows. The tests cover writing DataTable and DataSet changes back through Persist, transactions
 * started in two ways, stored procedures with parameter lists, id renumbering, literal conversion
 * and the rewriting of Access-style SQL before it runs. The Weekday and Kunde tests rely on tables
 * and procedures that already exist in the database.
 */
using System;
using System.Data;
using BraraRio.DataCrownCap;
using Xunit;

namespace BraraRio.DataCrownCap.Tests
{
    /// <summary>
    /// Main against the SQL Server stand-in (connection string in BRARARIO_SQL).
    /// </summary>
    public class MainTests
    {
        private static readonly string ConnectionString = Environment.GetEnvironmentVariable("BRARARIO_SQL");

        private static Main Connect()
        {
            var db = new Main(DataSystems.SQLServer);
            // Initialize must succeed before any other call; a false return fails the test at
            // once.
            Assert.True(db.Initialize(ConnectionString));
            return db;
        }

        private static string NewTable(Main db)
        {
            // Eight hex characters of a new GUID make the table name unique for each call.
            string name = "Artikel" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Id is an identity key, so rows added with a null Id get their value from the server.
            db.ExecuteNonQuery("CREATE TABLE " + name + " (Id INT IDENTITY(1,1) PRIMARY KEY, Name NVARCHAR(50), Preis FLOAT)");
            return name;
        }

        [Fact]
        public void PersistWritesAddedChangedAndDeletedRows()
        {
            var db = Connect();
            string table = NewTable(db);
            string select = "SELECT Id, Name, Preis FROM " + table;

            var dt = new DataTable();
            // AddWithKey loads the primary key into the schema, so changed and deleted rows can be
            // matched by Id.
            db.Fill(select, dt, MissingSchemaAction.AddWithKey);
            foreach (var artikel in new[] { "Schraube", "Mutter", "Nagel" })
                dt.Rows.Add(null, artikel, 1.5);
            Assert.True(db.Persist(dt, select));

            dt = db.GetDT(select + " ORDER BY Name", MissingSchemaAction.AddWithKey);
            Assert.Equal(new object[] { "Mutter", "Nagel", "Schraube" }, new[] { dt.Rows[0][1], dt.Rows[1][1], dt.Rows[2][1] });
            dt.Rows[0]["Preis"] = 2.25;
            dt.Rows[1].Delete();
            Assert.True(db.Persist(dt, select));
            // A second Persist with nothing left to write returns false.
            Assert.False(db.Persist(dt, select));

            Assert.Equal(2, db.ExecuteScalar("SELECT COUNT(*) FROM " + table));
            Assert.Equal(2.25, db.ExecuteScalar("SELECT Preis FROM " + table + " WHERE Name = " + db.Convert("Mutter")));
        }

        [Theory]
        [InlineData(Transactions.Rollback, 0, false)]
        [InlineData(Transactions.Commit, 2, false)]
        [InlineData(Transactions.Commit, 2, true)]
        public void TransactionEndsAllChanges(Transactions end, int rows, bool begunByGetTransaction)
        {
            var db = Connect();
            string table = NewTable(db);
            string select = "SELECT Id, Name, Preis FROM " + table;

            // Both ways of starting must set InTransaction. The insert, the Persist and the read
            // all run inside the transaction, so the read sees both rows before it ends.
            if (begunByGetTransaction)
                db.GetTransaction();
            else
                db.PerformTransaction(Transactions.Start);
            Assert.True(db.InTransaction);
            db.ExecuteNonQuery("INSERT INTO " + table + " (Name, Preis) VALUES ('Schraube', 1)");
            var dt = db.GetDT(select, MissingSchemaAction.AddWithKey);
            dt.Rows.Add(null, "Mutter", 2.0);
            db.Persist(dt, select);
            Assert.Equal(2, db.GetDT(select).Rows.Count);
            // Rollback leaves 0 rows and Commit leaves 2; either way InTransaction is cleared.
            db.PerformTransaction(end);

            Assert.False(db.InTransaction);
            Assert.Equal(rows, db.ExecuteScalar("SELECT COUNT(*) FROM " + table));
        }

        [Fact]
        public void WeekdayCountsFromTheFirstDayOfTheWeek()
        {
            // The Parser sends Weekday( to dbo.Access_WeekDay of db/schema.sql, Sunday first (DATEFIRST 7).
            var db = Connect();
            Assert.Equal(2, db.ExecuteScalar("SELECT Weekday(Datum) FROM Auftrag WHERE AuftragId = 1")); // Mo 15.01.2024
            Assert.Equal(7, db.ExecuteScalar("SELECT Weekday(Datum) FROM Auftrag WHERE AuftragId = 2")); // Sa 03.02.2024
        }

        [Fact]
        public void PersistProcedureGivesNewRowItsId()
        {
            var db = Connect();
            var kunden = db.GetDT("SELECT KundeId, Name, Umsatz FROM Kunde", MissingSchemaAction.AddWithKey);
            var row = kunden.Rows.Add(null, "Meier & Söhne", 1200.5);
            var parameters = new ParameterList();
            // The key parameter is marked true and seeded with 0. After the procedure runs, the
            // new id appears in result, in newId and in the row's KundeId.
            parameters.AddItem("@KundeId", "KundeId", true, 0);
            parameters.AddItem("@Name", "Name", false, null);
            parameters.AddItem("@Umsatz", "Umsatz", false, null);
            int newId = 0;

            // The connection is opened before the procedure-based Persist is called.
            db.Open();
            var result = db.Persist(parameters, row, "spKundeSpeichern", ref newId);

            Assert.True(newId > 0);
            Assert.Equal(newId, result["@KundeId"].Value);
            Assert.Equal(newId, row["KundeId"]);
            Assert.Equal("Meier & Söhne", db.ExecuteScalar("SELECT Name FROM Kunde WHERE KundeId = " + newId));
        }

        [Fact]
        public void FillProcedureSendsDatesAndDecimalsAsTheyAre()
        {
            var db = Connect();
            string proc = "spWerte" + Guid.NewGuid().ToString("N").Substring(0, 8);
            db.ExecuteNonQuery("CREATE PROCEDURE " + proc + " @Datum DATETIME, @Betrag DECIMAL(10, 2) AS BEGIN SELECT @Datum AS Datum, @Betrag AS Betrag END");
            var parameters = new ParameterList();
            parameters.AddItem("@Datum", "Datum", false, new DateTime(2026, 3, 5));
            parameters.AddItem("@Betrag", "Betrag", false, 2.75m);
            var dt = new DataTable();

            db.Open();
            // The procedure echoes its parameters, so the row shows how the date and the decimal
            // arrived.
            db.Fill(proc, dt, parameters);

            Assert.Equal(new DateTime(2026, 3, 5), dt.Rows[0]["Datum"]);
            // Compared as a double, because the DECIMAL(10, 2) column comes back as a decimal.
            Assert.Equal(2.75, Convert.ToDouble(dt.Rows[0]["Betrag"]));
        }

        [Fact]
        public void PersistDataSetSavesEveryTable()
        {
            var db = Connect();
            string[] tables = { NewTable(db), NewTable(db) };
            string[] selects = { "SELECT Id, Name, Preis FROM " + tables[0], "SELECT Id, Name, Preis FROM " + tables[1] };
            var ds = new DataSet();
            for (int i = 0; i < 2; i++)
            {
                var dt = db.GetDT(selects[i], MissingSchemaAction.AddWithKey);
                dt.TableName = tables[i];
                dt.Rows.Add(null, "Teil" + i, i);
                ds.Tables.Add(dt);
            }

            db.Open();
            // Each table is saved with the select and the table name at the same index.
            Assert.True(db.Persist(ds, selects, tables));

            Assert.Equal("Teil0", db.ExecuteScalar("SELECT Name FROM " + tables[0]));
            Assert.Equal("Teil1", db.ExecuteScalar("SELECT Name FROM " + tables[1]));
        }

        [Fact]
        public void RefreshTableIdsRenumbersInSortOrderAndClosesItsConnection()
        {
            var db = Connect();
            string table = "Position" + Guid.NewGuid().ToString("N").Substring(0, 8);
            db.ExecuteNonQuery("CREATE TABLE " + table + " (Lfdn INT PRIMARY KEY, Text NVARCHAR(20))");
            db.ExecuteNonQuery("INSERT INTO " + table + " (Lfdn, Text) VALUES (7, 'b')");
            db.ExecuteNonQuery("INSERT INTO " + table + " (Lfdn, Text) VALUES (2, 'c')");
            db.ExecuteNonQuery("INSERT INTO " + table + " (Lfdn, Text) VALUES (1, 'a')");
            // Opening and closing first means RefreshTableIds starts from a closed connection, and
            // the assertion below checks it leaves the connection closed.
            db.Open();
            db.Close();

            // Lfdn is renumbered 1, 2, 3 in the order of Text, so a gets 1, b gets 2 and c gets 3.
            db.RefreshTableIds(table, "Text");

            Assert.Equal(ConnectionState.Closed, db.ConnectionState);
            var dt = db.GetDT("SELECT Lfdn, Text FROM " + table + " ORDER BY Lfdn");
            Assert.Equal("a b c", String.Join(" ", dt.Rows[0][1], dt.Rows[1][1], dt.Rows[2][1]));
            Assert.Equal(3, dt.Rows[2][0]);
        }

        [Fact]
        public void ConvertHelpersGiveLiteralsTheServerReads()
        {
            var db = Connect();
            var date = new DateTime(2026, 3, 5, 14, 7, 9);

            // Convert escapes the quote inside the literal, so O'Neil comes back intact, and an
            // empty string gives an empty literal.
            Assert.Equal("O'Neil", db.ExecuteScalar("SELECT " + db.Convert("O'Neil")));
            Assert.Equal("", db.ExecuteScalar("SELECT " + db.Convert("")));
            // With true the literal keeps hours and minutes but drops the seconds; without it only
            // the date remains.
            Assert.Equal(new DateTime(2026, 3, 5, 14, 7, 0), db.ExecuteScalar("SELECT " + db.ConvertDate(date, true)));
            Assert.Equal(date.Date, db.ExecuteScalar("SELECT " + db.ConvertDate(date)));
            db.CommandTimeOut = 5;
            Assert.Equal(5, db.CommandTimeOut);
        }

        [Fact]
        public void AccessSqlIsRewrittenBeforeItRuns()
        {
            var db = Connect();
            // Access-style DateDiff, DateAdd, CDate, CDbl, CLng and CBool are rewritten for SQL
            // Server. Adding one month to the start of January spans 31 days, and CLng('7') +
            // CBool(3) is 7 + 1 = 8, since a nonzero value counts as 1.
            Assert.Equal(31, db.ExecuteScalar("SELECT DateDiff(\"d\", '2026-01-01', DateAdd(\"MONTH\", 1, CDate('2026-01-01')))"));
            Assert.Equal(2.5, db.ExecuteScalar("SELECT SqlServer.IsNull(NULL, CDbl('2.5'))"));
            Assert.Equal(8, db.ExecuteScalar("SELECT CLng('7') + CBool(3)"));
        }

        [Fact]
        public void DevelopmentDatabaseWithoutLicenceIsRefused()
        {
            var db = new Main(DataSystems.SQLServer);
            // Pointing the connection string at the development catalog makes Initialize throw
            // rather than return false, with License in the message.
            var ex = Assert.Throws<ApplicationException>(() => db.Initialize(ConnectionString.Replace("Initial Catalog=BraraRio", "Initial Catalog=BraraRio_Dev")));
            Assert.Contains("License", ex.Message);
        }
    }
}
