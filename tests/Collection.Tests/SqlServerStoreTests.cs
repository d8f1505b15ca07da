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
                Assert.False(driver.Enabled("GetSource") || driver.On(() => driver.Control<System.Windows.Forms.GroupBox>("TableField").Visible));

                Choose(driver, "News");
                Assert.Equal("连接成功！", driver.Messages.Last());
                Assert.True(driver.Enabled("GetSource") && driver.On(() => driver.Control<System.Windows.Forms.GroupBox>("TableField").Visible));
            }
        }

        [Fact]
        public void CollectsArticlesAndRepeats()
        {
            string file = NewsDatabase();
            using (PageServer server = PageServer.News())
            using (FormDriver driver = new FormDriver())
            {
                Choose(driver, "News");
                driver["TableName"] = "Article";
                driver["TableTitle"] = "Article_Title";
                driver["TableWriter"] = "Article_Writer";
                driver["TableTime"] = "Article_Time";
                driver["TableContent"] = "Article_Content";
                CollectingTests.SetMarkers(driver);
                CollectingTests.GetLinks(driver, server);
                CollectingTests.GetArticles(driver);
                Assert.Equal(new[]
                {
                    new[] { "标题一", "作者甲", "2026-01-0110:00", "内容一" },
                    new[] { "标题二", "作者乙", "2026-01-0211:00", "内容二" },
                    new[] { "标题三", "", "2026-01-0312:00", "内容三" },
                }, CollectingTests.Rows(file, "select Article_Title,Article_Writer,Article_Time,Article_Content from Article order by id"));

                using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
                {
                    connection.Open();
                    new SqliteCommand("update Article set Article_Content='' where Article_Title='标题一'", connection).ExecuteNonQuery();
                }
                CollectingTests.GetLinks(driver, server);
                CollectingTests.GetArticles(driver);
                Assert.Equal("标题重复数：2", driver["TitleRepeat"]);
                Assert.Equal(new[] { "内容一", "内容二", "内容三" }, CollectingTests.Rows(file, "select Article_Content from Article order by id").SelectMany(row => row));

                CollectingTests.GetLinks(driver, server);
                CollectingTests.GetArticles(driver);
                Assert.Equal("标题重复数：3", driver["TitleRepeat"]);
                Assert.Equal(3, CollectingTests.Rows(file, "select id from Article").Length);
            }
        }
    }
}
