/*
 * Eager versions of Where and Select, plus key builders that turn bill rows and claim rows into
 * comparable CompaintKey values.
 */
using System;
using System.Collections.Generic;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public static class LinqHelper
    {
        /// <summary>
        /// Runs the predicate on every item at call time and returns a new List, so nothing is
        /// deferred and later changes to the source are not seen.
        /// </summary>
        public static IEnumerable<TInput> Where<TInput>(this IEnumerable<TInput> list, Func<TInput, bool> whereFunc)
        {
            var newList = new List<TInput>();
            foreach (var item in list)
            {
                if (whereFunc.Invoke(item))
                {
                    newList.Add(item);
                }
            }
            return newList;
        }
        public static IEnumerable<TOutput> Select<TInput, TOutput>(this IEnumerable<TInput> list, Func<TInput, TOutput> selection)
        {
            var newList = new List<TOutput>();
            foreach (var item in list)
            {
                newList.Add(selection(item));
            }
            return newList;
        }
        
        /// <summary>
        /// Bill rows use Артикул and СерийныйНомер, claim rows use КодТовара and Серия; mapping
        /// both to CompaintKey lets them be compared or used as dictionary keys.
        /// </summary>
        public static CompaintKey GetCompaintKey(this СтрокаТаблицыДанныхНакладной item)
        {
            return new CompaintKey()
            {
                Article = item.Артикул,
                Serial  = item.СерийныйНомер
            };
        }
        public static CompaintKey GetCompaintKey(this СтрокаПретензии item) {
            return new CompaintKey() {
                Article = item.КодТовара,
                Serial  = item.Серия
            };
        }
    }
}
