/*
 * Pairs one model node with the cursor string that locates it.
 */
using Talletro.Shared.Models;

namespace Talletro.Shared.Graphql
{
    public class PaginationEdge<T> where T : IModelBase
    {
        public string Cursor { get; set; }
        public T Node { get; set; }
    }
}
