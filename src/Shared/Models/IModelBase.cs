/*
 * Declares the public model contract, whose change state is hidden from both JSON serializers and
 * GraphQL, and an assembly-internal interface for setting a model's owner and state and restoring
 * it.
 */
using Newtonsoft.Json;
using HotChocolate;
using System.Text.Json.Serialization;

namespace Talletro.Shared.Models
{
    public interface IModelBase
    {
        object GetOwner();

        [Newtonsoft.Json.JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        [HotChocolate.GraphQLIgnore]
        ModelState ModelState { get; }
        void AcceptChanges();
        void UseTraceDataChanges(bool use = true);
        bool IsTracingDataChanges();
    }

    internal interface IModelInternal
    {
        void SetOwner(object owner);
        void SetState(ModelState state);
        void SetAdded();
        void SetModified();
        void SetDeleted();
        void InternalRestore();
    }
}
