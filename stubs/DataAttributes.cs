// Stand-in for UseFilteringAttribute and UseSortingAttribute of HotChocolate.Data, which NuGet does not serve here:
// plain attributes that mark a field for filtering and sorting.
using System;

namespace HotChocolate.Data
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public class UseFilteringAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public class UseSortingAttribute : Attribute
    {
    }
}
