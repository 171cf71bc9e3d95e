/*
 * List of items with a flag marking that further results were left out.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser
{
    public interface ICappedCollection<T>
    {
        List<T> Data { get; set; }
        bool HasAdditionalResult { get; set; }
    }
}
