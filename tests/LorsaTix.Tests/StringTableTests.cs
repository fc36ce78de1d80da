using System.Configuration;
using System.Linq;
using System.Reflection;
using ELSAREL.LorsaTix.Properties;
using ELSAREL.LorsaTix.WinForms;
using Xunit;

namespace LorsaTix.Tests
{
    // Values of the string table that other code reads back or compares.
    public class StringTableTests
    {
        // The serial-port settings are keyed by string-table ids: each key must be its property's name,
        // or reading the setting throws.
        [Fact]
        public void SettingsFindEveryPropertyByItsKey()
        {
            // Only properties with a DefaultSettingValue carry a default to compare.
            var props = typeof(Settings).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetCustomAttribute<DefaultSettingValueAttribute>() != null).ToList();
            Assert.NotEmpty(props);
            foreach (var p in props)
            {
                string expected = p.GetCustomAttribute<DefaultSettingValueAttribute>().Value;
                // The default is text, so the value is compared as a string; Convert.ToString
                // gives "" for null.
                Assert.Equal(expected, System.Convert.ToString(p.GetValue(Settings.Default)));
            }
        }

        // HoldMemForm's text boxes carry their HoldMemEnum as a string-table Tag, read back with int.Parse on Enter
        // (HoldMemForm.TextBox_Enter): each id, in the designer's order txtD, txtM, txtT, txtC, txtS, txtT1..7, txtC1..5.
        [Fact]
        public void HoldMemFormTagsParseToTheirHoldMemEnum()
        {
            // The ids follow HoldMemEnum's order 0 to 16, one per text box; there are 17 of them.
            int[] ids = { 6402, 6828, 15756, 6872, 6916, 6960, 16038, 16122, 16206, 16292, 5538, 16462, 16552, 16642, 16732, 20750, 66350 };
            Assert.Equal(Enumerable.Range(0, 17).Select(i => (HoldMemEnum)i),
                ids.Select(id => (HoldMemEnum)int.Parse(Resources2.ActivationGuard.GetProtectedString(id))));
        }
    }
}
