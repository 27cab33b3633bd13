/*
 * Tests WebParamHelper.SetCommonParam from the outside. Each case fills a WebParamCreator,
 * serializes it with ToJson and parses the result. One test checks that every supported value type
 * comes out under its own dictionary key. The other checks that unsupported values, a null
 * dictionary and an empty dictionary add nothing beyond the role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Briteza.Base.Object;
using Briteza.Base.WebService;
using Briteza.Pdm.WebServiceMgr;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Briteza.Pdm.WebServiceMgr.Tests
{
    /// <summary>
    /// WebParamHelper.SetCommonParam, read through the JSON that WebParamCreator writes.
    /// </summary>
    public class WebParamHelperTests
    {
        /// <summary>
        /// The creator is passed by ref, so the JSON is read from whatever creator SetCommonParam
        /// leaves in the variable.
        /// </summary>
        private static JObject Request(Dictionary<string, object> _dctParam)
        {
            // The SysRole with ID 1 is always written under "role", which gives both tests a fixed
            // key to check against.
            WebParamCreator creator = new WebParamCreator(new BritezaObject(1, "SysRole"));
            WebParamHelper.SetCommonParam(ref creator, _dctParam);
            return JObject.Parse(creator.ToJson());
        }

        [Fact]
        public void SupportedValueTypesArriveUnderTheirKeys()
        {
            // 1L << 40 is 1099511627776, which is outside the int range, so the long check fails
            // if the value is narrowed to int.
            JObject json = Request(new Dictionary<string, object>
            {
                ["bool"] = true, ["int"] = 7, ["double"] = 1.5, ["long"] = 1L << 40, ["string"] = "x",
                ["object"] = new BritezaObject(5, "PdmFolder"),
                ["bools"] = new List<bool> { true }, ["ints"] = new List<int> { 1, 2 }, ["doubles"] = new List<double> { 0.5 },
                ["longs"] = new List<long> { 3 }, ["strings"] = new List<string> { "a" },
                ["objects"] = new List<BritezaSerializeable> { new BritezaObject(6, "PdmDocument") },
            });

            Assert.Equal(1, (long)json["role"]["id"]);
            Assert.True((bool)json["bool"]);
            Assert.Equal(7, (int)json["int"]);
            Assert.Equal(1.5, (double)json["double"]);
            Assert.Equal(1L << 40, (long)json["long"]);
            Assert.Equal("x", (string)json["string"]);
            // A single object becomes a nested JSON object that carries its type.
            Assert.Equal("PdmFolder", (string)json["object"]["type"]);
            Assert.Equal(new[] { true }, json["bools"].ToObject<bool[]>());
            Assert.Equal(new[] { 1, 2 }, json["ints"].ToObject<int[]>());
            Assert.Equal(new[] { 0.5 }, json["doubles"].ToObject<double[]>());
            Assert.Equal(new[] { 3L }, json["longs"].ToObject<long[]>());
            Assert.Equal(new[] { "a" }, json["strings"].ToObject<string[]>());
            Assert.Equal(6, (long)json["objects"][0]["id"]);
        }

        [Fact]
        public void OtherValuesAndEmptyDictionariesAddNothing()
        {
            // Each entry here is a type SetCommonParam skips. A float differs from double, a
            // long[] differs from List<long>, and List<BritezaObject> is not matched by the
            // List<BritezaSerializeable> case because generic lists are invariant.
            JObject json = Request(new Dictionary<string, object>
            {
                ["null"] = null, ["float"] = 1.5f, ["date"] = DateTime.Now, ["array"] = new long[] { 1 },
                ["typedObjects"] = new List<BritezaObject> { new BritezaObject(6, "PdmDocument") },
            });

            // Only "role" is present, so every skipped entry was dropped without any error.
            Assert.Equal(new[] { "role" }, json.Properties().Select(p => p.Name));
            // A null dictionary is accepted and adds no keys.
            Assert.Equal(new[] { "role" }, Request(null).Properties().Select(p => p.Name));
            Assert.Equal(new[] { "role" }, Request(new Dictionary<string, object>()).Properties().Select(p => p.Name));
        }
    }
}
