/*
 * Extension that deep-copies a list by calling Clone on each item; null items stay null and a null
 * list returns null.
 */
using System.Collections.Generic;
namespace NordeRo.GlobalBooker.Extensions
{
    public static class ListExtension
    {
        public static List<T> Clone<T>(this List<T> oldList) where T : System.ICloneable
        {
            if (oldList == null)
                return null;
            return oldList.ConvertAll(item => item == null ? default(T) : (T)item.Clone());
        }
    }
}
