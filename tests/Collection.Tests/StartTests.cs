using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Collection.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsWithRulesBoundAccessAndDefaultEncoding()
        {
            using (SqliteConnection config = new SqliteConnection("Data Source=" + FormDriver.Beside("config.mdb")))
            {
                config.Open();
                new SqliteCommand("insert into config(ConfigName) values('启动规则')", config).ExecuteNonQuery();
                try
                {
                    using (FormDriver driver = new FormDriver())
                    {
                        Assert.Equal("采集程序 V1.0", driver.On(() => driver.Form.Text));
                        Assert.Contains("启动规则", driver.On(() => driver.Control<ComboBox>("ConfigName").Items.Cast<object>().Select(item => item.ToString()).ToArray()));
                        Assert.Equal("Access", driver["DataConnType"]);
                        Assert.Equal("Default", driver["BianMa"]);
                        Assert.Empty(driver.Messages);
                    }
                }
                finally
                {
                    new SqliteCommand("delete from config where ConfigName='启动规则'", config).ExecuteNonQuery();
                }
            }
        }
    }
}
