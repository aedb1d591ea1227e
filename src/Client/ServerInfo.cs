/*
 * Describes one server endpoint and builds root URIs from it, where a port of 0 switches to the
 * other scheme's port.
 */
using Newtonsoft.Json;
using System;

namespace Talletro.Client
{
    public class ServerInfo
    {
        public ServerInfo(string host = "localhost", string subPath = "", int httpPort = 8888, int httpsPort = 8889)
        {
            Host = host;
            SubPath = subPath;
            HttpPort = httpPort;
            HttpsPort = httpsPort;
        }

        public string Host { get; }
        public string SubPath { get; }
        public int HttpPort { get; }
        public int HttpsPort { get; }

        [JsonIgnore]
        public Uri HttpRootUri => new Uri($"http{(HttpPort == 0 ? "s" : "")}://{Host}:{(HttpPort == 0 ? HttpsPort : HttpPort)}/{SubPath ?? ""}{(string.IsNullOrEmpty(SubPath) ? "" : "/")}");

        [JsonIgnore]
        public Uri HttpsRootUri => new Uri($"http{(HttpsPort != 0 ? "s" : "")}://{Host}:{(HttpsPort == 0 ? HttpPort : HttpsPort)}/{SubPath ?? ""}{(string.IsNullOrEmpty(SubPath) ? "" : "/")}");

        [JsonIgnore]
        public Uri WebSocketUri => new Uri($"ws{(HttpPort == 0 ? "s" : "")}://{Host}:{(HttpPort == 0 ? HttpsPort : HttpPort)}/{SubPath ?? ""}{(string.IsNullOrEmpty(SubPath) ? "" : "/")}");
    }
}
