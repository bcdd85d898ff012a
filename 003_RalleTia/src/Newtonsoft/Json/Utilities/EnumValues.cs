/*
 * Keyed collection of enum values in which each item's name is its lookup key, so names must be
 * unique.
 */
using System.Collections.ObjectModel;

namespace Newtonsoft.Json.Utilities
{
    internal class EnumValues<T> : KeyedCollection<string, EnumValue<T>> where T : struct
    {
        protected override string GetKeyForItem(EnumValue<T> item)
        {
            return item.Name;
        }
    }
}
