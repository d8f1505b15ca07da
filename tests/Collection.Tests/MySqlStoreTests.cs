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

        private static string[][] Rows(string sql)
        {
            using (MySqlConnection connection = new MySqlConnection(Server))
            {
                connection.Open();
                MySqlDataReader reader = new MySqlCommand(sql, connection).ExecuteReader();
                return Enumerable.Range(0, 1000).TakeWhile(i => reader.Read())
                    .Select(i => Enumerable.Range(0, reader.FieldCount).Select(c => reader[c].ToString()).ToArray()).ToArray();
            }
        }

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
                Assert.Equal(new[] { "localhost", "root" }, new[] { driver["DataPath"], driver["DataUser"] });

                Choose(driver, "wrong");
                Assert.Contains("Access denied for user 'collection'", driver.Messages.Single());
                Assert.False(driver.Enabled("GetSource") || driver.On(() => driver.Control<System.Windows.Forms.GroupBox>("TableField").Visible));

                Choose(driver, "collection");
                Assert.Equal("连接成功！", driver.Messages.Last());
                Assert.True(driver.Enabled("GetSource") && driver.On(() => driver.Control<System.Windows.Forms.GroupBox>("TableField").Visible));
            }
        }

        [Fact]
        public void CollectsChineseArticlesAndRepeats()
        {
            Rows("delete from Article");
            using (PageServer server = PageServer.News())
            using (FormDriver driver = new FormDriver())
            {
                Choose(driver, "collection");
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
                }, Rows("select Article_Title,Article_Writer,Article_Time,Article_Content from Article order by id"));

                Rows("update Article set Article_Content='' where Article_Title='标题三'");
                CollectingTests.GetLinks(driver, server);
                CollectingTests.GetArticles(driver);
                Assert.Equal("标题重复数：2", driver["TitleRepeat"]);
                Assert.Equal(new[] { "内容一", "内容二", "内容三" }, Rows("select Article_Content from Article order by id").SelectMany(row => row));

                CollectingTests.GetLinks(driver, server);
                CollectingTests.GetArticles(driver);
                Assert.Equal("标题重复数：3", driver["TitleRepeat"]);
                Assert.Equal(3, Rows("select id from Article").Length);
            }
        }
    }
}
