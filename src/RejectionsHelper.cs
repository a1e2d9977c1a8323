using System.Linq;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public static class RejectionsHelper
    {
        /// <summary>
        /// True when every row of obj1 has a row in obj2 with the same КодТовара and Количество.
        /// Extra rows in obj2 are ignored. A null obj2 gives false.
        /// </summary>
        public static bool EqualRejections(this Дефектура obj1, Дефектура obj2)
        {
            if (obj2 != null)
                return obj1.СтрокиДокумента.Join(obj2.СтрокиДокумента, item => item.КодТовара, item2  => item2.КодТовара, (item, item2) => new { item, item2}).Where(a => a.item.Количество == a.item2.Количество).Select(a => a.item).Distinct().Count() == obj1.СтрокиДокумента.Count();
            return false;
        }
    }
}
