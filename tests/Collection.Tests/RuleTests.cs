/*
 * Tests saving, reading, updating and deleting named rules through the ConfigName box and its
 * buttons. Fill gives each of the 22 boxes its own value containing a quote, so a read-back rule
 * can be compared box by box and quoted text must survive storage. Every test that saves a rule
 * deletes it at the end, so the rule list stays as other tests expect.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Collection.Tests
{
    public class RuleTests
    {
        private static readonly string[] Boxes =
        {
            "ListUrl", "DataPath", "DBName", "TableName", "DataUser", "DataPass",
            "TableTitle", "TableWriter", "TableTime", "TableContent", "ListStart", "ListEnd",
            "UrlStart", "UrlEnd", "TitleStart", "TitleEnd", "WriterStart", "WriterEnd",
            "TimeStart", "TimeEnd", "ContentStart", "ContentEnd"
        };

        /// <summary>Fills every box with its own value, a quote in each.</summary>
        private static Dictionary<string, string> Fill(FormDriver driver, string rule, string mark)
        {
            // The type is set before the boxes, since switching it overwrites DataPath and
            // DataUser with defaults.
            driver["DataConnType"] = "MySql";
            // For example, box "ListUrl" with mark "a" gets "ListUrl'a". A different mark per call
            // makes an update distinguishable from the first save.
            Dictionary<string, string> values = Boxes.ToDictionary(box => box, box => box + "'" + mark);
            foreach (KeyValuePair<string, string> value in values)
                driver[value.Key] = value.Value;
            driver["ConfigName"] = rule;
            return values;
        }

        internal static string[] Rules(FormDriver driver)
        {
            // Returns the item texts of the rule combo box as strings, so callers can check
            // membership and counts.
            return driver.On(() => driver.Control<ComboBox>("ConfigName").Items.Cast<object>().Select(item => item.ToString()).ToArray());
        }

        private static void Delete(FormDriver driver, string rule)
        {
            // Selecting by name and then clicking sends the delete confirmation through
            // driver.Answer.
            driver["ConfigName"] = rule;
            driver.Click("DelConfig");
        }

        [Fact]
        public void SavesRuleIntoTheList()
        {
            using (FormDriver driver = new FormDriver())
            {
                Fill(driver, "新闻列表", "a");
                driver.Click("SaveConfig");
                Assert.Equal(new[] { "保存成功！" }, driver.Messages);
                Assert.Contains("新闻列表", Rules(driver));
                Delete(driver, "新闻列表");
            }
        }

        [Fact]
        public void ReadsSavedRuleBackAfterRestart()
        {
            Dictionary<string, string> saved;
            using (FormDriver driver = new FormDriver())
            {
                // The values are kept outside the first driver so they can be checked after a
                // fresh form starts.
                saved = Fill(driver, "读取规则", "b");
                driver.Click("SaveConfig");
            }
            using (FormDriver driver = new FormDriver())
            {
                driver["ConfigName"] = "读取规则";
                driver.Click("ReadConfig");
                // Reading the rule also restores the connection type, not just the text boxes.
                Assert.Equal("MySql", driver["DataConnType"]);
                foreach (KeyValuePair<string, string> value in saved)
                    Assert.Equal(value.Value, driver[value.Key]);
                Delete(driver, "读取规则");
            }
        }

        [Fact]
        public void UpdatesRuleUnderTheSameNameAndReadsItBack()
        {
            using (FormDriver driver = new FormDriver())
            {
                Fill(driver, "更新规则", "c");
                driver.Click("SaveConfig");
                Dictionary<string, string> updated = Fill(driver, "更新规则", "d");
                driver.Click("SaveConfig");
                Assert.Equal(new[] { "保存成功！", "保存成功！" }, driver.Messages);
                // The name appears exactly once, so saving under an existing name updates that
                // rule rather than adding a second one.
                Assert.Single(Rules(driver), "更新规则");

                // Blanking the boxes ensures ReadConfig, not leftover text, supplies the compared
                // values.
                foreach (string box in Boxes)
                    driver[box] = "";
                driver.Click("ReadConfig");
                foreach (KeyValuePair<string, string> value in updated)
                    Assert.Equal(value.Value, driver[value.Key]);
                Delete(driver, "更新规则");
            }
        }

        [Fact]
        public void DeletesRuleFromTheList()
        {
            using (FormDriver driver = new FormDriver())
            {
                Fill(driver, "删除规则", "e");
                driver.Click("SaveConfig");
                // Only the delete confirmation is cancelled, so the rule must remain in the list.
                driver.Answer = text => text == "是否删除本规则？" ? DialogResult.Cancel : DialogResult.OK;
                Delete(driver, "删除规则");
                Assert.Contains("删除规则", Rules(driver));

                driver.Answer = text => DialogResult.OK;
                Delete(driver, "删除规则");
                // Both deletes show the confirmation, but only the confirmed one adds the success
                // message.
                Assert.Equal(new[] { "保存成功！", "是否删除本规则？", "是否删除本规则？", "删除成功！" }, driver.Messages);
                Assert.DoesNotContain("删除规则", Rules(driver));
            }
        }

        [Fact]
        public void EmptyRuleNameIsRefusedBySaveReadAndDelete()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver["ConfigName"] = "";
                driver.Click("SaveConfig");
                driver.Click("ReadConfig");
                driver.Click("DelConfig");
                // Each button refuses an empty name with its own message and does nothing else.
                Assert.Equal(new[] { "规则名称不能为空", "请选择要读取的规则", "请选择要删除的规则" }, driver.Messages);
            }
        }
    }
}
