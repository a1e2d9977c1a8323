using System.Linq;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public static class RejectionsHelper
    {
        /// <summary>
        /// True when every row of rejection has a row in other with the same КодТовара and Количество.
        /// Extra rows in other are ignored. A null other gives false.
        /// </summary>
        public static bool EqualRejections(this Дефектура rejection, Дефектура other)
        {
            if (other != null)
                return rejection.СтрокиДокумента.Join(other.СтрокиДокумента, row => row.КодТовара, otherRow  => otherRow.КодТовара, (row, otherRow) => new { row, otherRow}).Where(pair => pair.row.Количество == pair.otherRow.Количество).Select(pair => pair.row).Distinct().Count() == rejection.СтрокиДокумента.Count();
            return false;
        }
    }
}
