/*
 * Generic list holder plus a bool flag; the list is null until assigned.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser
{
  public class CappedCollectionDto<T> : ICappedCollection<T>
  {
    public List<T> Data { get; set; }

    public bool HasAdditionalResult { get; set; }
  }
}
