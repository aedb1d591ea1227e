/*
 * Carries the paging flags and the first and last cursors for one page of results.
 */
namespace Talletro.Shared.Graphql
{
    public class PageInfo
    {
        public bool HasNextPage { get; set; }
        public bool HasPreviousPage { get; set; }
        public string StartCursor { get; set; }
        public string EndCursor { get; set; }
    }
}
