/*
 * Joins a trackable model collection and connection paging data, so one object is both the item
 * list and its page metadata. Every constructor records the element type in Type. The full
 * constructor also stores the paging values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talletro.Shared.Graphql;
using Talletro.Shared.Models;
using Newtonsoft.Json;
namespace Talletro.Shared.Graphql
{
    /// <summary>
    /// Newtonsoft.Json handles this type through PaginationConverter instead of as a plain list.
    /// </summary>
    [JsonConverter(typeof(PaginationConverter))]
    public class PaginationModelCollection<TModel> : ModelCollection<TModel>, IPaginationConnection<TModel> where TModel : IModelBase
    {
        public PaginationModelCollection()
        {
            Type = typeof(TModel);
        }
        public PaginationModelCollection(IEnumerable<TModel> items) : base(items)
        {
            Type = typeof(TModel);
        }
        /// <summary>
        /// base(items) copies the items into this collection, while Nodes keeps a reference to the
        /// passed collection. Later adds or removes here therefore do not show up in Nodes.
        /// </summary>
        public PaginationModelCollection(ModelCollection<TModel> items, IEnumerable<PaginationEdge<TModel>> edges, PageInfo pageInfo, int totalCount) : base(items)
        {
            Type = typeof(TModel);
            Nodes = items;
            Edges = edges;
            PageInfo = pageInfo;
            TotalCount = totalCount;
        }
        /// <summary>
        /// Nodes (model)
        /// </summary>
        public ModelCollection<TModel> Nodes { get; set; }
        /// <summary>
        /// Edges
        /// </summary>
        public IEnumerable<PaginationEdge<TModel>> Edges { get; set; }
        public Type Type { get; set; }
        public PageInfo PageInfo { get; set; }
        public int TotalCount { get; set; }
    }
}
