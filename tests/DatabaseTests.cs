/*
 * Checks Database's connection opening and query helpers against the SQL Server instance that
 * Harness starts, which holds the databases alpha and beta. Each test first calls Harness.Connect,
 * which writes config.ini for alpha and opens the shared Database.Connection. Some helpers take
 * that connection as an argument and others take none. Calls whose failures show message boxes run
 * inside Harness.Run, which closes each box and returns its text, so a test can count failures and
 * read them. The config file and the connection are shared between tests, which Harness runs one
 * at a time.
 */
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class DatabaseTests
{
    [Fact]
    public void TryOpenConnection_OpensWithSqlLogin_AndRefusesWithMessage()
    {
        Assert.True(Harness.Connect());
        Assert.Equal(ConnectionState.Open, Database.Connection.State);
        Assert.Equal("alpha", Database.Connection.Database);

        // A wrong password must give exactly one message box, and its text must contain this
        // phrase.
        Harness.SaveConfig(Harness.Address, "alpha", "wrong");
        Assert.Contains("tryb autoryzacji", Assert.Single(Harness.Run(() => Assert.False(Database.TryOpenConnection()))));
        // Harness creates only alpha and beta, so gamma does not exist, and the message must name
        // it in brackets.
        Harness.SaveConfig(Harness.Address, "gamma", "secret");
        Assert.Contains("[ gamma ]", Assert.Single(Harness.Run(() => Assert.False(Database.TryOpenConnection()))));

        // Starting and stopping a listener on port 0 yields a loopback port that nothing listens
        // on any more, so the connection must fail with one message, whatever its wording.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        closed.Stop();
        Harness.SaveConfig("127.0.0.1," + ((IPEndPoint)closed.LocalEndpoint).Port, "alpha", "secret");
        Assert.Single(Harness.Run(() => Assert.False(Database.TryOpenConnection())));
    }

    [Fact]
    public void Queries_ReturnWhatTheirSqlComputes()
    {
        Assert.True(Harness.Connect());
        // No message box means none of the helpers failed.
        Assert.Empty(Harness.Run(Queries));
    }

    private static void Queries()
    {
        SqlConnection on = Database.Connection;
        // Dropping and recreating q gives every run the same three rows, whatever an earlier run
        // left behind.
        Assert.True(Database.RunCommandDefault("DROP TABLE IF EXISTS q; CREATE TABLE q (id INT, name NVARCHAR(20), price DECIMAL(10,2), ok BIT)"));
        Assert.True(Database.RunCommand("INSERT INTO q VALUES (1, N'jeden', 2.50, 1), (2, N'dwa', 4.25, 0)", on));
        // The batch inserts a third row and then selects from it, so COUNT is 3 and MAX(name) is
        // trzy, which sorts after jeden and dwa.
        Assert.Equal(new[] { "3", "trzy" }, Database.QueryRows("INSERT INTO q VALUES (3, 'trzy', 1, 0); SELECT COUNT(*), MAX(name) FROM q", on));
        Assert.Equal(new[] { "3" }, Database.QueryRowsDefault("SELECT COUNT(*) FROM q"));

        Assert.Equal(3, Database.QueryScalar("SELECT COUNT(*) FROM q", on));
        Assert.Equal("dwa", Database.QueryScalarDefault("SELECT name FROM q WHERE id = 2"));
        Assert.Equal("jeden", Database.QueryString("SELECT name FROM q WHERE id = 1", on));
        // Of the prices 2.50, 4.25 and 1, only row 3 matches.
        Assert.Equal("trzy", Database.QueryStringDefault("SELECT name FROM q WHERE price = 1"));
        // 1 + 2 + 3 = 6.
        Assert.Equal(6, Database.QueryInt("SELECT SUM(id) FROM q"));
        // Rows 2 and 3 were inserted with ok = 0.
        Assert.Equal(2, Database.QueryIntOn("SELECT COUNT(*) FROM q WHERE ok = 0", on));
        Assert.Equal(4.25m, Database.QueryDecimal("SELECT price FROM q WHERE id = 2"));
        Assert.True(Database.QueryBool("SELECT ok FROM q WHERE id = 1", on));
        Assert.False(Database.QueryBoolDefault("SELECT ok FROM q WHERE id = 2"));

        // The highest price, 4.25, belongs to row 2, and the row can be read by column name.
        Assert.Equal("dwa", Database.QueryRow("SELECT * FROM q ORDER BY price DESC")["name"]);
        // When no row matches, the result is null rather than an empty row.
        Assert.Null(Database.QueryRowOn("SELECT * FROM q WHERE id = 9", on));
        DataTable table = new DataTable();
        Assert.True(Database.FillTableDefault("SELECT * FROM q", table));
        Assert.Equal(3, table.Rows.Count);
        // Afterwards the table holds only the adapter's single row with id 1, so the three rows
        // filled earlier are not kept.
        Assert.True(Database.FillTableWithAdapter("", table, new SqlDataAdapter("SELECT * FROM q WHERE ok = 1", on)));
        Assert.Equal(1, Assert.Single(table.Rows.Cast<DataRow>())["id"]);
        // Only ids 2 and 3 are greater than 1.
        Assert.Equal(2, Database.LoadTable("SELECT id FROM q WHERE id > 1").Rows.Count);
        Assert.Equal(3, Database.LoadTableOn("SELECT id FROM q", on).Rows.Count);
        Assert.Equal(Harness.Address, Database.GetDataSource());
        Assert.Equal(Harness.Address, Database.GetDataSourceOf(on));
    }

    [Fact]
    public void BadSql_ShowsSqlAndMessage_AndReturnsFailureValue()
    {
        Assert.True(Harness.Connect());
        var messages = Harness.Run(() =>
        {
            // Each helper returns its own failure value: false, null, 0, null, false and null.
            Assert.False(Database.RunCommandDefault("SELEC 1"));
            Assert.Null(Database.QueryScalarDefault("SELEC 1"));
            Assert.Equal(0, Database.QueryInt("SELEC 1"));
            Assert.Null(Database.QueryRowsDefault("SELEC 1"));
            Assert.False(Database.FillTableDefault("SELEC 1", new DataTable()));
            Assert.Null(Database.LoadTable("SELEC 1"));
        });
        // Six failing calls give six boxes, one for each call, and each box shows the server's
        // error together with the SQL it came from.
        Assert.Equal(6, messages.Count);
        Assert.All(messages, m => Assert.Contains("syntax error", m));
        Assert.All(messages, m => Assert.Contains("SELEC 1", m));
    }

    [Fact]
    public void TableChecks_TrueForTableThatIsThere_FalseOtherwise()
    {
        Assert.True(Harness.Connect());
        var messages = Harness.Run(() =>
        {
            // IF NOT EXISTS lets the test run again against a database where the table is already
            // there.
            Assert.True(Database.RunCommandDefault("CREATE TABLE IF NOT EXISTS checked (id INT, name TEXT)"));
            Assert.True(Database.TableExists("checked", Database.Connection));
            // The table has the columns id and name, and it passes the column check.
            Assert.True(Database.HasRequiredColumns("checked", Database.Connection));
            Assert.False(Database.TableExists("no_such_table", Database.Connection));
            Assert.False(Database.HasRequiredColumns("no_such_table", Database.Connection));
            // a query that fails (here on a closed connection) is not taken for a table that is there
            Assert.False(Database.TableExists("checked", new SqlConnection()));
            Assert.False(Database.HasRequiredColumns("checked", new SqlConnection()));
            // these three read a query hidden behind StringDecoder, which decodes nothing here: each shows its error
            Assert.False(Database.IsDatabaseInstalled("checked", Database.Connection));
            Assert.False(Database.IsDatabaseCurrent("checked", Database.Connection));
            Assert.False(Database.HasRequiredTables("checked", Database.Connection));
        });
        // The missing table shows no message, so the five come from the two closed-connection
        // calls and the three calls just above.
        Assert.Equal(5, messages.Count);
    }
}
