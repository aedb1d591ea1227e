/*
 * Checks that AppInfo, parsed from a JSON string, exposes its fields, lists its culture codes with
 * the default first and without the one it does not know, and picks the current server by index.
 * One test pins how out-of-range indexes are folded back into range. A theory pins the HTTP, HTTPS
 * and WebSocket root URIs that ServerInfo builds from a host, a sub-path and two ports.
 */
using Talletro.Client;
using Xunit;

namespace Talletro.Shared.Tests
{
    public class ClientTests
    {
        /// <summary>
        /// KO is given only as the default and is not in the CultureCodes list, while XX is; the
        /// two servers make 0 and 1 the only valid indexes.
        /// </summary>
        private const string AppInfoJson = @"{
            ""AppId"": ""App"", ""Name"": ""Talletro"", ""AutoLoginUserName"": ""guest"", ""AutoLoginPassword"": ""secret"",
            ""DefaultCultureCode"": ""KO"",
            ""CultureCodes"": [ ""EN"", ""XX"", ""JA"" ],
            ""ServerInfoList"": [ { ""Host"": ""first"", ""HttpPort"": 80, ""HttpsPort"": 443 }, { ""Host"": ""second"", ""HttpPort"": 81, ""HttpsPort"": 444 } ]
        }";

        [Fact]
        public void AppInfoReadsFromJson_CultureCodesDefaultFirstUnknownLeftOut()
        {
            var appInfo = AppInfo.LoadFromJsonString(AppInfoJson);

            Assert.Equal("App", appInfo.AppId);
            Assert.Equal("Talletro", appInfo.Name);
            Assert.Equal("guest", appInfo.AutoLoginUserName);
            Assert.Equal("secret", appInfo.AutoLoginPassword);
            // KO leads because it is the default, and XX has no display name, so it is dropped and
            // three codes remain, not four.
            Assert.Equal(new[] { "KO", "EN", "JA" }, appInfo.CultureCodes.Keys);
            Assert.Equal("한국어", appInfo.CultureCodes["KO"]);
            Assert.Equal("first", appInfo.CurrentServerInfo.Host);

            appInfo.CurrentServerIndex = 1;

            Assert.Equal("second", appInfo.CurrentServerInfo.Host);
        }

        [Fact]
        public void CurrentServerIndex_WrapsPastEnd_NegativeGoesToZero()
        {
            var appInfo = AppInfo.LoadFromJsonString(AppInfoJson);

            // With two servers, 3 comes back as 1, as 3 modulo 2 would.
            appInfo.CurrentServerIndex = 3;
            Assert.Equal(1, appInfo.CurrentServerIndex);

            // A negative index is not wrapped to the last server; it goes to 0.
            appInfo.CurrentServerIndex = -1;
            Assert.Equal(0, appInfo.CurrentServerIndex);
        }

        /// <summary>
        /// The rows expect the following: a zero HTTPS port makes the HTTPS URI fall back to plain
        /// HTTP on the HTTP port. A zero HTTP port moves HTTP to https on 8889 and the WebSocket
        /// URI to wss. A sub-path is appended with a trailing slash.
        /// </summary>
        [Theory]
        [InlineData("", 8888, 8889, "http://host:8888/", "https://host:8889/", "ws://host:8888/")]
        [InlineData("", 8888, 0, "http://host:8888/", "http://host:8888/", "ws://host:8888/")]
        [InlineData("api", 0, 8889, "https://host:8889/api/", "https://host:8889/api/", "wss://host:8889/api/")]
        public void ServerInfoUris(string subPath, int httpPort, int httpsPort, string http, string https, string webSocket)
        {
            var serverInfo = new ServerInfo("host", subPath, httpPort, httpsPort);

            Assert.Equal(new Uri(http), serverInfo.HttpRootUri);
            Assert.Equal(new Uri(https), serverInfo.HttpsRootUri);
            Assert.Equal(new Uri(webSocket), serverInfo.WebSocketUri);
        }
    }
}
