/*
 * Tests the SqlServer connection type with the News database kept in the file News.db, which is
 * recreated with an empty Article table for each test. A missing database must fail with the login
 * message and keep fetching disabled, while News succeeds. After the shared collecting scenario
 * reads rows straight from the file, collecting from a missing database must fail, re-enable the
 * button and add no completion message.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Collection.Tests
{
    public class SqlServerStoreTests
    {
        /// <summary>
        /// A new database News with its table Article, in the stand-in's folder: the tests leave
        /// its setting as it is, since changing the environment while other threads read it
        /// corrupts memory.
        /// </summary>
        private static string NewsDatabase()
        {
            // The environment variable is only read here, never set.
            string folder = Environment.GetEnvironmentVariable("COLLECTION_SQLSERVER_DATA") ?? FormDriver.Beside("SqlServer");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "News.db");
            // Pooled connections could keep the old file open and block its deletion.
            SqliteConnection.ClearAllPools();
            // File.Delete does not throw when the file is absent, which covers the first run.
            File.Delete(file);
            CollectingTests.Rows(file, "create table Article(id integer primary key, Article_Title nvarchar(255), Article_Writer nvarchar(255), Article_Time nvarchar(50), Article_Content ntext)");
            return file;
        }

        /// <summary>
        /// DataPath and DataUser keep the defaults "." and "sa" that switching the type fills in.
        /// </summary>
        private static void Choose(FormDriver driver, string database)
        {
            driver["DataConnType"] = "SqlServer";
            driver["DBName"] = database;
            driver.Click("DataConnTest");
        }

        [Fact]
        public void TestConnectionWithDatabaseThereAndNot()
        {
            NewsDatabase();
            using (FormDriver driver = new FormDriver())
            {
                driver["DataConnType"] = "SqlServer";
                Assert.Equal(new[] { ".", "sa" }, new[] { driver["DataPath"], driver["DataUser"] });

                Choose(driver, "Missing");
                Assert.Equal(new[] { "Cannot open database \"Missing\" requested by the login. The login failed." }, driver.Messages);
                Assert.False(driver.Enabled("GetSource") || driver.Visible("TableField"));

                Choose(driver, "News");
                Assert.Equal("连接成功！", driver.Messages.Last());
                Assert.True(driver.Enabled("GetSource") && driver.Visible("TableField"));
            }
        }

        [Fact]
        public void CollectsArticlesRepeatsAndFillsEmptyContent()
        {
            string file = NewsDatabase();
            using (PageServer server = PageServer.News())
            using (FormDriver driver = new FormDriver())
            {
                Choose(driver, "News");
                CollectingTests.CollectsRepeatsAndFillsEmptyContent(driver, server, sql => CollectingTests.Rows(file, sql));

                driver["DBName"] = "Missing";
                driver.Click("GetArticle");
                // Collecting runs in the background, so the test waits for the error and then for
                // the button to be re-enabled.
                driver.WaitFor("Cannot open database \"Missing\" requested by the login. The login failed.");
                FormDriver.Until(() => driver.Enabled("GetArticle") ? "" : null);
                // Three completion messages come from the shared scenario. A fourth would mean the
                // failed run reported completion.
                Assert.Equal(3, driver.Messages.Count(text => text == "采集完成!"));
            }
        }
    }
}
