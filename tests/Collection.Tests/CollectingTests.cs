using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Collection.Tests
{
    public class CollectingTests
    {
        /// <summary>Markers for the pages of PageServer.News.</summary>
        internal static void SetMarkers(FormDriver driver)
        {
            driver["BianMa"] = "UTF8";
            driver["ListStart"] = "<div id=\"list\">";
            driver["ListEnd"] = "</div>";
            driver["UrlStart"] = "href=\"";
            driver["UrlEnd"] = "\"";
            driver["TitleStart"] = "<h1>";
            driver["TitleEnd"] = "</h1>";
            driver["WriterStart"] = "<i>";
            driver["WriterEnd"] = "</i>";
            driver["TimeStart"] = "<b>";
            driver["TimeEnd"] = "</b>";
            driver["ContentStart"] = "<div class=\"c\">";
            driver["ContentEnd"] = "</div>";
        }

        /// <summary>提取源码, 提取列表 and 提取链接, as a user goes through them.</summary>
        internal static void GetLinks(FormDriver driver, PageServer server, string list = "/news", string root = null)
        {
            driver["ListUrl"] = (root ?? server.Root) + list;
            driver.Click("GetSource");
            // Until polls every 50 ms for up to 30 s and stops on any non-null value, here "" once
            // both buttons are enabled again after the source is fetched.
            FormDriver.Until(() => driver.Enabled("GetList") && driver.Enabled("GetSource") ? "" : null);
            driver.Click("GetList");
            driver.Click("GetUrl");
        }

        /// <summary>提取文章, waiting for the run's end.</summary>
        internal static void GetArticles(FormDriver driver)
        {
            // Counting before the click keeps a completion message from an earlier run from ending
            // the wait: with one already shown, the wait lasts until there are two.
            int done = driver.Messages.Count(text => text == "采集完成!");
            driver.Click("GetArticle");
            FormDriver.Until(() => driver.Messages.Count(text => text == "采集完成!") > done ? "" : null);
        }

        /// <summary>
        /// Goes through source, list, links and articles into the table Article, then twice more: once after a row's content is
        /// emptied, which fills it again, and once with every title stored. The store's SQL runs
        /// through <paramref name="execute"/>.
        /// </summary>
        internal static void CollectsRepeatsAndFillsEmptyContent(FormDriver driver, PageServer server, Func<string, string[][]> execute)
        {
            driver["TableName"] = "Article";
            driver["TableTitle"] = "Article_Title";
            driver["TableWriter"] = "Article_Writer";
            driver["TableTime"] = "Article_Time";
            driver["TableContent"] = "Article_Content";
            SetMarkers(driver);
            GetLinks(driver, server);
            Assert.Contains("<a href=\"/news/b.html\">", driver["SourceCode"]);
            // The lists box holds one link per line; RemoveEmptyEntries drops the empty piece
            // after the last line break.
            Assert.Equal(new[] { server.Root + "/news/a.html", server.Root + "/news/b.html", server.Root + "/news/c.html" },
                driver["lists"].Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            Assert.True(driver.Enabled("GetArticle"));

            GetArticles(driver);
            // The third page has no author markers, so its writer is stored empty while the other
            // fields are still taken.
            Assert.Equal(new[]
            {
                new[] { "标题一", "作者甲", "2026-01-0110:00", "内容一" },
                new[] { "标题二", "作者乙", "2026-01-0211:00", "内容二" },
                new[] { "标题三", "", "2026-01-0312:00", "内容三" },
            }, execute("select Article_Title,Article_Writer,Article_Time,Article_Content from Article order by id"));
            // Each missing marker is logged as the page address, "-->" and the message, one per
            // line.
            Assert.Equal(server.Root + "/news/c.html-->没有找到作者开始源码\n" + server.Root + "/news/c.html-->没有找到作者结束源码\n", driver["ErrText"]);
            // The missing author is not counted as an error, and the lists box is emptied once the
            // run ends.
            Assert.Equal(new[] { "采集数：3", "错误数：0", "" }, new[] { driver["NumCount"], driver["Err"], driver["lists"] });
            Assert.True(driver.Enabled("GetArticle") && driver.Enabled("GetSource"));

            // With one row's content emptied, the next run counts two repeated titles, and the
            // asserted contents show the emptied row filled in again.
            execute("update Article set Article_Content='' where Article_Title='标题二'");
            GetLinks(driver, server);
            GetArticles(driver);
            Assert.Equal("标题重复数：2", driver["TitleRepeat"]);
            Assert.Equal(new[] { "内容一", "内容二", "内容三" }, execute("select Article_Content from Article order by id").SelectMany(row => row));

            // A third run finds every title stored: three repeats, nothing collected and still
            // three rows.
            GetLinks(driver, server);
            GetArticles(driver);
            Assert.Equal("标题重复数：3", driver["TitleRepeat"]);
            Assert.Equal("采集数：0", driver["NumCount"]);
            Assert.Equal(3, execute("select id from Article").Length);
        }

        /// <summary>Runs SQL on an SQLite file, the stand-ins' format, and gives the rows as text.</summary>
        internal static string[][] Rows(string file, string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                return Rows(new SqliteCommand(sql, connection).ExecuteReader());
            }
        }

        /// <summary>A reader's rows as text, for the stand-ins' files and MySQL alike.</summary>
        internal static string[][] Rows(DbDataReader reader)
        {
            // TakeWhile calls Read before Select reads that row's fields, and ToArray drives both
            // in step, so each row is read while it is current; at most 1000 rows are returned,
            // and a statement that returns no rows gives an empty array.
            return Enumerable.Range(0, 1000).TakeWhile(i => reader.Read())
                .Select(i => Enumerable.Range(0, reader.FieldCount).Select(c => reader[c].ToString()).ToArray()).ToArray();
        }

        [Fact]
        public void CollectsIntoAccessRepeatsAndFillsEmptyContent()
        {
            using (PageServer server = PageServer.News())
            using (FormDriver driver = new FormDriver())
            {
                // Each test uses its own rule name, so each gets its own folder and database.
                string file = AccessStoreTests.CreateDefaultDatabase(driver, "采集");
                CollectsRepeatsAndFillsEmptyContent(driver, server, sql => Rows(file, sql));
            }
        }

        [Fact]
        public void FilledAuthorAndTimeBoxesAreWrittenForEveryRow()
        {
            using (PageServer server = PageServer.News())
            using (FormDriver driver = new FormDriver())
            {
                string file = AccessStoreTests.CreateDefaultDatabase(driver, "作者");
                SetMarkers(driver);
                GetLinks(driver, server);
                // Text in the author and time boxes replaces what the pages give, so every row
                // holds the same pair and the distinct select returns one row.
                driver["Writer"] = "编辑部";
                driver["WriteTime"] = "2026-12-14";
                GetArticles(driver);
                Assert.Equal(new[] { new[] { "编辑部", "2026-12-14" } }, Rows(file, "select distinct Article_Writer,Article_Time from Article"));
            }
        }

        [Fact]
        public void ListAddressEndingInSlashWithoutPathOrDotIsJoinedToLinks()
        {
            using (PageServer server = PageServer.News())
            using (FormDriver driver = new FormDriver())
            {
                // The list page is also served at "/news/" and at "/", so the list address can end
                // in a slash or be the root alone.
                server.Pages["/news/"] = server.Pages["/news"];
                server.Pages["/"] = server.Pages["/news"];
                AccessStoreTests.CreateDefaultDatabase(driver, "斜杠");
                SetMarkers(driver);
                GetLinks(driver, server, "/news/");
                Assert.Equal(server.Root + "/news/a.html", driver["lists"].Split('\n')[0]);

                // With the root alone as list address, the expected list has the first link joined
                // to the root while the other two keep /news/.
                GetLinks(driver, server, "");
                Assert.Equal(new[] { server.Root + "/a.html", server.Root + "/news/b.html", server.Root + "/news/c.html" },
                    driver["lists"].Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));

                // The links follow the host as typed in the list address, not the one the server
                // reports.
                string localhost = server.Root.Replace("127.0.0.1", "localhost");
                GetLinks(driver, server, "/news/", localhost);
                Assert.Equal(localhost + "/news/b.html", driver["lists"].Split('\n')[1]);
            }
        }

        [Fact]
        public void CollectsIntoTextFiles()
        {
            // A folder with a fresh GUID in its name keeps runs apart; it is deleted after the
            // driver has closed the form.
            string folder = Path.Combine(Path.GetTempPath(), "collection-text-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (PageServer server = PageServer.News())
            using (FormDriver driver = new FormDriver())
            {
                // A title with ':', '/' and '?' checks the file name: the expected name has a
                // full-width colon and drops the other two characters.
                server.Pages["/news/b.html"] = server.Pages["/news/b.html"].Replace("标题二", "标题:二/?");
                AccessStoreTests.CreateDefaultDatabase(driver, "文本");
                // Choosing the text-document store makes DataPath the folder that receives one
                // file per article, named by its title.
                driver["DataConnType"] = "文本文档";
                driver["DataPath"] = folder;
                SetMarkers(driver);
                GetLinks(driver, server);
                GetArticles(driver);
                // Ordinal sorting gives the same order whatever the culture.
                Assert.Equal(new[] { "标题一.txt", "标题三.txt", "标题：二.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal));
                Assert.Equal("内容三", File.ReadAllText(Path.Combine(folder, "标题三.txt")));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void StopsARunOverSlowPages()
        {
            using (PageServer server = PageServer.News())
            using (FormDriver driver = new FormDriver())
            {
                string file = AccessStoreTests.CreateDefaultDatabase(driver, "停止");
                SetMarkers(driver);
                GetLinks(driver, server);
                // The delay is set only after the links are fetched, so only the article pages are
                // slow; the stop is clicked once the first of them has been requested.
                server.Delay = 20000;
                driver.Click("GetArticle");
                FormDriver.Until(() => server.Requested > 0 ? "" : null);
                driver.Click("StopGet");
                Assert.Equal("停止采集成功", driver.Messages.Last());
                // After stopping, the button shows the text 停止采集 again and stays enabled; no row
                // is stored and no completion message is shown.
                Assert.Equal("停止采集", driver["StopGet"]);
                Assert.True(driver.Enabled("StopGet"));
                Assert.Empty(Rows(file, "select id from Article"));
                Assert.DoesNotContain("采集完成!", driver.Messages);
            }
        }

        [Fact]
        public void EmptyAddressAndMarkersAreRefused()
        {
            using (FormDriver driver = new FormDriver())
            {
                // The buttons are disabled at the start, so they are enabled on the form's thread
                // to reach the checks for an empty address and empty list markers.
                driver.On(() => driver.Control<System.Windows.Forms.Button>("GetSource").Enabled = true);
                driver.Click("GetSource");
                driver.On(() => driver.Control<System.Windows.Forms.Button>("GetList").Enabled = true);
                driver.Click("GetList");
                driver["ListStart"] = "<ul>";
                // With a list start but no list end, the third message follows; the list holds
                // just these three, so no other box was shown.
                driver.Click("GetList");
                Assert.Equal(new[] { "请输入地址!", "列表开始源码不能为空", "列表结束源码不能为空" }, driver.Messages);
            }
        }
    }
}
