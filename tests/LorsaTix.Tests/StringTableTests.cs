using System.Configuration;
using System.Linq;
using System.Reflection;
using ELSAREL.LorsaTix.Properties;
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
            var props = typeof(Settings).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetCustomAttribute<DefaultSettingValueAttribute>() != null).ToList();
            Assert.NotEmpty(props);
            foreach (var p in props)
            {
                string expected = p.GetCustomAttribute<DefaultSettingValueAttribute>().Value;
                Assert.Equal(expected, System.Convert.ToString(p.GetValue(Settings.Default)));
            }
        }
    }
}
