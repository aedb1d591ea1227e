/*
 * Exercises the client library in three independent steps: it prints the server entry before and
 * after advancing the current server index, reads two message entries in one call, then
 * deserializes a GraphQL pagination result and lists the rows changed once tracing is on.
 */
using Newtonsoft.Json;
using Talletro.Client;
using Talletro.Shared;
using Talletro.Shared.Graphql;
using Talletro.Shared.Models;

// 클라이언트 설정
var appInfo = AppInfo.Load(Path.Combine(AppContext.BaseDirectory, "appinfo.json"));
Console.WriteLine($"CultureCodes: {string.Join(", ", appInfo.CultureCodes.Select(pair => $"{pair.Key}={pair.Value}"))}");
PrintServer(appInfo);
// PrintServer reads CurrentServerInfo, so the second call shows the entry the new index selects.
appInfo.CurrentServerIndex++;
PrintServer(appInfo);

// 메시지
var messages = new Messages();
messages.AddOrUpdate("A", "{0} was saved.", MessageCategory.Information);
messages.AddOrUpdate("B", "{0} of {1} rows remain.", MessageCategory.Warning);
var text = messages.GetMessage("A|B", out var category, " ");
Console.WriteLine($"Message A|B: {text} ({category})");

// GraphQL 페이지 결과
var json = @"{
  ""nodes"": [ { ""AppId"": ""Default"", ""PageId"": ""P1"", ""PageName"": ""Home"" },
               { ""AppId"": ""Default"", ""PageId"": ""P2"", ""PageName"": ""Users"" } ],
  ""edges"": [ { ""cursor"": ""MA=="", ""node"": { ""AppId"": ""Default"", ""PageId"": ""P1"", ""PageName"": ""Home"" } },
               { ""cursor"": ""MQ=="", ""node"": { ""AppId"": ""Default"", ""PageId"": ""P2"", ""PageName"": ""Users"" } } ],
  ""pageInfo"": { ""hasNextPage"": true, ""hasPreviousPage"": false, ""startCursor"": ""MA=="", ""endCursor"": ""MQ=="" },
  ""totalCount"": 5
}";
// The JSON holds two nodes but a totalCount of 5, so the next line contrasts loaded items with the
// full result size.
var pages = JsonConvert.DeserializeObject<PaginationModelCollection<Page>>(json);
Console.WriteLine($"Pages: {pages.Count} of {pages.TotalCount}, next page: {pages.PageInfo.HasNextPage}");
// Tracing is switched on before the rename below, so that edit is what GetChanges is asked to
// report.
pages.UseTraceDataChanges(true);
// Index 1 is the second node, P2, renamed from Users.
pages[1].PageName = "Accounts";
foreach (var page in pages.GetChanges())
{
    Console.WriteLine($"Changed: {page.PageId} {page.PageName} {page.ModelState}");
}

static void PrintServer(AppInfo appInfo)
{
    var server = appInfo.CurrentServerInfo;
    Console.WriteLine($"Server {appInfo.CurrentServerIndex}: {server.HttpRootUri} {server.HttpsRootUri} {server.WebSocketUri}");
}
