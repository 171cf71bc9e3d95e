using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorreRix.Engine.Core;
using Xunit;

namespace TorreRix.Tests
{
    public class EngineCoreTests
    {
        [Fact]
        public void FlowNumeric_ReadsTextWithCommaOrPoint_AndBlankAsNull()
        {
            Assert.Equal(1.5m, ((FlowNumeric)"1,5").Value);
            Assert.Equal(-150m, ((FlowNumeric)" -1.5e2 ").Value);
            Assert.Null((FlowNumeric)"  ");
            Assert.Throws<FormatException>(() => (FlowNumeric)"abc");
            Assert.False(FlowNumeric.TryParseString("1,234.5", out FlowNumeric none));
            Assert.Null(none);
        }

        [Fact]
        public void FlowNumeric_WritesWholeValuesWithoutDecimals()
        {
            Assert.Equal("5", (string)(FlowNumeric)5.00m);
            Assert.Equal("2.5", (string)(FlowNumeric)2.5m);
            Assert.Equal("-0.25", ((FlowNumeric)(-0.25m)).ToString());
            Assert.Equal("\"1.5\"", JsonConvert.SerializeObject((FlowNumeric)1.5m));
            Assert.Equal(12.75m, JsonConvert.DeserializeObject<FlowNumeric>("\"12,75\"").Value);
            Assert.Equal(new[] { 3m, -4m }, JsonConvert.DeserializeObject<List<FlowNumeric>>("[3, -4]").ConvertAll(n => n.Value));
        }

        [Fact]
        public void FlowNumeric_ComparesByValue_AndNullSafely()
        {
            FlowNumeric five = 5, fivePointZero = 5.00m, missing = null;
            Assert.True(five == fivePointZero);
            Assert.True(five.Equals("5,0"));
            Assert.False(five == missing);
            Assert.True(missing != five);
            Assert.True((FlowNumeric)0.1m == 0.1f);
            Assert.True(missing == 0);
            Assert.True((FlowNumeric)2 < (FlowNumeric)2.5m);
            Assert.Equal(7.5m, ((FlowNumeric)3 + (FlowNumeric)4.5m).Value);
            Assert.Equal(2, (int)(FlowNumeric)2.9m);
            Assert.Null((FlowNumeric)double.NaN);
            Assert.Equal(short.MaxValue, ((IConvertible)(FlowNumeric)40000).ToInt16(null));
        }

        [Fact]
        public void FlowBoolean_ConvertsTextAndNull()
        {
            Assert.True(FlowBoolean.FromString(" TRUE "));
            Assert.False(FlowBoolean.FromString("0"));
            Assert.True(FlowBoolean.FromString("", true));
            Assert.True(FlowBoolean.FromString("maybe", true));
            Assert.Equal(FlowBoolean.FalseString, (string)(FlowBoolean)false);
            Assert.Null((FlowBoolean)(bool?)null);
            Assert.False((bool)(FlowBoolean)null);
            Assert.True(!(FlowBoolean)false);
        }

        [Fact]
        public void FlowList_SafeHelpers()
        {
            var list = new FlowList<string> { "a", "b", "c", "d" };
            Assert.False(list.SafeTryGetByIndex(4, out string missing));
            Assert.Null(missing);
            Assert.True(list.SafeTryGetByIndex(3, out string last));
            Assert.Equal("d", last);
            Assert.False(list.SafeAddIfDoesntExists("a"));
            Assert.True(list.SafeAddIfDoesntExists("e"));

            list.SafeTruncateAfter(1);
            Assert.Equal(new[] { "a", "b" }, list);

            list.IsThreadSafe = true;
            var copy = list.SafeCopy();
            Assert.True(copy.IsThreadSafe);
            copy.SafeAdd("z");
            Assert.Equal(2, list.SafeCount());
            Assert.True(new FlowList<int>().IsEmpty());
        }

        [Fact]
        public void FlowDictionary_SetAndGetRules()
        {
            var dict = new FlowDictionary<string, string>();
            Assert.True(dict.Set("k", "1"));
            Assert.False(dict.Set("k", "2"));
            Assert.Equal("2", dict.Get("k"));
            Assert.Null(dict.Get(null));
            Assert.Throws<ArgumentNullException>(() => dict.Set(null, "x"));

            Assert.False(dict.SetIfKeyDoesntExists("k", "3"));
            Assert.False(dict.SetIfKeyExists("other", "3"));
            Assert.Equal("2", dict["k"]);

            dict["empty"] = null;
            Assert.Null(dict.GetOrAddDefault("empty", "filled"));
            Assert.Equal("filled", dict.GetOrAddDefault("empty", "filled", true));
            Assert.Equal("new", dict.GetOrCreateDefault("created", () => "new"));

            Assert.Equal(2, dict.SafeRemoveAll(kvp => kvp.Key.StartsWith("e") || kvp.Key.StartsWith("c")));
            Assert.Equal(new List<string> { "k" }, dict.GetKeyList());
            Assert.False(dict.SafeRemove(null));
            Assert.Equal("2", dict.GetArbitraryValue());
        }
    }
}
