using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Collection.Tests
{
    public class SqlServerStoreTests
    {
        /// <summary>A database folder of the test's own, with the database News and its table Article.</summary>
        private static string NewsDatabase()
        {
            string folder = Path.Combine(Path.GetTempPath(), "collection-sqlserver-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("COLLECTION_SQLSERVER_DATA", folder);
            string file = Path.Combine(folder, "News.db");
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                new SqliteCommand("create table Article(id integer primary key, Article_Title nvarchar(255), Article_Writer nvarchar(255), Article_Time nvarchar(50), Article_Content ntext)", connection).ExecuteNonQuery();
            }
            return file;
        }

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
                Assert.Equal("Cannot open database \"Missing\" requested by the login. The login failed.", driver.Messages.Single());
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
            }
        }
    }
}
