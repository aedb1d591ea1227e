/*
 * Wraps one page of models as nodes plus edges, paging info and a total count, and records the
 * element type when constructed. Callers read the items through GetItems.
 */
using System;
using System.Collections.Generic;
using Talletro.Shared.Models;

namespace Talletro.Shared.Graphql
{
    /// <summary>
    /// Connection
    /// </summary>
    public class PaginationConnection<T> : IPaginationConnection<T> where T : IModelBase
    {
        public PaginationConnection() : base()
        {
            Type = typeof(T);
        }
        public Type Type { get; set; }
        /// <summary>
        /// Nodes (model)
        /// </summary>
        public ModelCollection<T> Nodes { get; set; }
        public int TotalCount { get; set; }

        public PageInfo PageInfo { get; set; }
        /// <summary>
        /// Edges
        /// </summary>
        public IEnumerable<PaginationEdge<T>> Edges { get; set; }
        public ModelCollection<T> GetItems()
        {
            // Turning tracking on also passes the setting to each node and makes the node
            // collection their owner. A null Nodes is returned as null.
            Nodes?.UseTraceDataChanges(true);
            return Nodes;
        }
    }
}
