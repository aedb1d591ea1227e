/*
 * Describes a paged query result by its item type, total item count and page information.
 */
using System;
using System.Text.Json.Serialization;
using Talletro.Shared;
using Talletro.Shared.Models;
using Newtonsoft.Json;

namespace Talletro.Shared.Graphql
{
    public interface IPaginationConnection
    {
        Type Type { get; set; }
        int TotalCount { get; set; }
        PageInfo PageInfo { get; set; }
    }

}
