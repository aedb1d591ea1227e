/*
 * Extends the paged result contract with typed nodes and optional edges for model types that
 * implement IModelBase.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Talletro.Shared;
using Talletro.Shared.Models;
using Newtonsoft.Json;

namespace Talletro.Shared.Graphql
{
    public interface IPaginationConnection<T> : IPaginationConnection where T : IModelBase
    {
        ModelCollection<T> Nodes { get; set; }
        IEnumerable<PaginationEdge<T>>? Edges { get; set; }

    }
}
