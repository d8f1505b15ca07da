using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Collection.Tests
{
    public class AccessStoreTests
    {
        private static string[] Columns(string file, string table)
        {
            return CollectingTests.Rows(file, "pragma table_info([" + table + "])").Select(column => column[1]).ToArray();
        }

        /// <summary>The default database of a new rule, made by 测试连接.</summary>
        internal static string CreateDefaultDatabase(FormDriver driver, string rule)
        {
            string folder = FormDriver.Beside(Path.Combine("Data", rule));
            // Removing the rule's folder first makes the test button create the database anew
            // rather than find one left by an earlier run.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            driver["ConfigName"] = rule;
            driver.Click("DefaultData");
            driver.Click("DataConnTest");
            return Path.Combine(folder, "data.mdb");
        }

        [Fact]
        public void TestConnectionCreatesTheDefaultDatabase()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver["ConfigName"] = "";
                driver.Click("DefaultData");
                // With no rule name this is the only message box shown, so the whole list is
                // compared.
                Assert.Equal(new[] { "必须填写规则名称!" }, driver.Messages);

                string file = CreateDefaultDatabase(driver, "测试");
                Assert.Equal(FormDriver.Beside("") + "\\Data\\测试\\data.mdb", driver["DataPath"]);
                Assert.Equal("data.mdb", driver["DBName"]);
                Assert.Equal("Article", driver["TableName"]);
                Assert.Equal("创建数据库成功", driver.Messages.Last());
                Assert.True(driver.Enabled("GetSource"));
                Assert.Equal(new[] { "id", "Article_Title", "Article_Writer", "Article_Time", "Article_Content", "Import" }, Columns(file, "Article"));

                // An insert reads no rows, so Rows only runs it; the select after it shows that
                // the store fills in id, giving 1 to the first row.
                CollectingTests.Rows(file, "insert into Article(Article_Title) values('a')");
                Assert.Equal(new[] { new[] { "1" } }, CollectingTests.Rows(file, "select id from Article"));
            }
        }

        [Fact]
        public void TestConnectionChecksAnExistingDatabase()
        {
            using (FormDriver driver = new FormDriver())
            {
                string file = CreateDefaultDatabase(driver, "已有");
                driver.Click("DataConnTest");
                Assert.Equal("连接成功", driver.Messages.Last());

                driver["TableTime"] = "Article_Date";
                driver.Click("DataConnTest");
                Assert.Equal("请检查字段是否正确", driver.Messages.Last());

                driver["TableName"] = "";
                driver.Click("DataConnTest");
                Assert.Equal("表名不能为空", driver.Messages.Last());

                driver["TableName"] = "News";
                // The prompt is answered OK by FormDriver's default, so the table is created, and
                // its time column takes the name typed into TableTime.
                driver.Click("DataConnTest");
                Assert.Equal(new[] { "表名不存在，是否新建？", "创建表成功" }, driver.Messages.Skip(driver.Messages.Length - 2));
                Assert.Equal(new[] { "id", "Article_Title", "Article_Writer", "Article_Date", "Article_Content", "Import" }, Columns(file, "News"));
            }
        }
    }
}
