/*
 * Inserts a rule straight into config.mdb, then checks that a new form shows its title, lists that
 * rule, defaults to Access and Default encoding, and starts with no messages.
 */
using Xunit;

namespace Collection.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsWithRulesBoundAccessAndDefaultEncoding()
        {
            string config = FormDriver.Beside("config.mdb");
            CollectingTests.Rows(config, "insert into config(ConfigName) values('启动规则')");
            try
            {
                using (FormDriver driver = new FormDriver())
                {
                    Assert.Equal("采集程序 V1.0", driver.On(() => driver.Form.Text));
                    Assert.Contains("启动规则", RuleTests.Rules(driver));
                    Assert.Equal("Access", driver["DataConnType"]);
                    Assert.Equal("Default", driver["BianMa"]);
                    Assert.Empty(driver.Messages);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the inserted rule does not appear in other
                // tests.
                CollectingTests.Rows(config, "delete from config where ConfigName='启动规则'");
            }
        }
    }
}
