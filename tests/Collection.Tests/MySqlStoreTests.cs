/*
 * Tests the MySql connection type of the collecting form against a local database. The connection
 * test must fail with access denied for a wrong password, keeping article fetching disabled and
 * the field panel hidden, and succeed with the right one. The collecting test empties Article,
 * then passes a news PageServer and a row reader to the shared collecting scenario. Choose must
 * run before anything that needs a connection.
 */
using System.Linq;
using MySql.Data.MySqlClient;
using Xunit;

namespace Collection.Tests
{
    /// <summary>
    /// Against MariaDB on this machine, with the database, user and table of .ci/mysql.sql.
    /// </summary>
    public class MySqlStoreTests
    {
        private const string Server = "Server=localhost;User Id=collection;Password=collection;Database=collection;CharSet=utf8;";

        /// <summary>
        /// Opens a new connection for each query. CollectingTests.Rows turns the reader into string
        /// arrays before the using block closes the connection.
        /// </summary>
        private static string[][] Rows(string sql)
        {
            using (MySqlConnection connection = new MySqlConnection(Server))
            {
                connection.Open();
                return CollectingTests.Rows(new MySqlCommand(sql, connection).ExecuteReader());
            }
        }

        /// <summary>
        /// DataPath is left alone, so the host stays at the default that switching the type fills
        /// in.
        /// </summary>
        private static void Choose(FormDriver driver, string password)
        {
            driver["DataConnType"] = "MySql";
            driver["DataUser"] = "collection";
            driver["DataPass"] = password;
            driver["DBName"] = "collection";
            driver.Click("DataConnTest");
        }

        [Fact]
        public void TestConnectionWithRightAndWrongPassword()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver["DataConnType"] = "MySql";
                // Switching the type fills in host and user defaults. Choose later replaces the
                // user but keeps the host.
                Assert.Equal(new[] { "localhost", "root" }, new[] { driver["DataPath"], driver["DataUser"] });

                Choose(driver, "wrong");
                Assert.Contains("Access denied for user 'collection'", Assert.Single(driver.Messages));
                Assert.False(driver.Enabled("GetSource") || driver.Visible("TableField"));

                Choose(driver, "collection");
                // Last rather than Single, because the earlier failure message stays in Messages.
                Assert.Equal("连接成功！", driver.Messages.Last());
                Assert.True(driver.Enabled("GetSource") && driver.Visible("TableField"));
            }
        }

        [Fact]
        public void CollectsChineseArticlesRepeatsAndFillsEmptyContent()
        {
            // Empties the table so that only rows from this run are counted.
            Rows("delete from Article");
            using (PageServer server = PageServer.News())
            using (FormDriver driver = new FormDriver())
            {
                Choose(driver, "collection");
                CollectingTests.CollectsRepeatsAndFillsEmptyContent(driver, server, Rows);
            }
        }
    }
}
