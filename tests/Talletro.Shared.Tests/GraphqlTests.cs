/*
 * Checks that PaginationModelCollection reads either a GraphQL connection object (nodes, edges,
 * pageInfo, totalCount) or a bare array, and that serializing it writes only the item array.
 * Another test checks that the list PaginationConnection.GetItems returns already tracks edits.
 */
using Newtonsoft.Json;
using Talletro.Shared.Graphql;
using Talletro.Shared.Models;
using Xunit;

namespace Talletro.Shared.Tests
{
    public class GraphqlTests
    {
        /// <summary>
        /// Nodes and edges hold the same two pages, so items and edge nodes can be matched by
        /// PageId.
        /// </summary>
        private const string ConnectionJson = @"{
            ""nodes"": [ { ""PageId"": ""P1"" }, { ""PageId"": ""P2"" } ],
            ""edges"": [ { ""cursor"": ""c1"", ""node"": { ""PageId"": ""P1"" } }, { ""cursor"": ""c2"", ""node"": { ""PageId"": ""P2"" } } ],
            ""pageInfo"": { ""hasNextPage"": true, ""endCursor"": ""c2"" },
            ""totalCount"": 7
        }";

        [Fact]
        public void ConnectionObjectReadsIntoCollection_WritingGivesPlainArray()
        {
            var pages = JsonConvert.DeserializeObject<PaginationModelCollection<Page>>(ConnectionJson);

            Assert.Equal(new[] { "P1", "P2" }, pages.Select(page => page.PageId));
            Assert.Equal(new[] { "c1", "c2" }, pages.Edges.Select(edge => edge.Cursor));
            Assert.Equal("P2", pages.Edges.Last().Node.PageId);
            Assert.True(pages.PageInfo.HasNextPage);
            Assert.Equal("c2", pages.PageInfo.EndCursor);
            Assert.Equal(7, pages.TotalCount);

            // Reading the output back as List<Page> only works if the written JSON is a plain
            // array of pages and not the connection shape.
            var written = JsonConvert.DeserializeObject<List<Page>>(JsonConvert.SerializeObject(pages));
            Assert.Equal(new[] { "P1", "P2" }, written.Select(page => page.PageId));
        }

        [Fact]
        public void PlainArrayReadsIntoCollection()
        {
            var pages = JsonConvert.DeserializeObject<PaginationModelCollection<Page>>(@"[ { ""PageId"": ""P1"" } ]");

            Assert.Equal("P1", pages.Single().PageId);
        }

        [Fact]
        public void PaginationConnectionGetItems_TracesChanges()
        {
            var connection = JsonConvert.DeserializeObject<PaginationConnection<Page>>(ConnectionJson);

            var items = connection.GetItems();
            items[0].PageName = "Home";

            // Only the edited first item is reported, and the untouched second one is not, so
            // tracking is on without any call to UseTraceDataChanges.
            Assert.Equal(new[] { items[0] }, items.GetChanges());
        }
    }
}
