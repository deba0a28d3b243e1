/*
 * Picks the element of a sequence whose projected key is largest by folding the elements pairwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenvoVan.Revit.SmartDetails.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Ties keep the earlier element, so keys 3, 5, 5 return the first 5; Aggregate throws on
        /// an empty sequence.
        /// </summary>
        public static T GetMax<T, TCompare>(this IEnumerable<T> sequence, Func<T, TCompare> comparer) where TCompare : IComparable<TCompare> => sequence.Aggregate((i1, i2) => { if (comparer(i1).CompareTo(comparer(i2)) >= 0) return i1; else return i2; });
    }
}
