/*
 * Extension methods that keep a Заявка's rows and its Сумма in step. Rows are keyed by КодТовара:
 * AddClaimItem and RemoveClaimItem look a row up by that code, change the list and then call
 * UpdateTotalAmmount so Сумма matches the rows. A null СтрокиДокумента counts as an empty claim in
 * every method here, and AddClaimItem creates the list on first use.
 */
using System.Linq;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public static class ClaimHelper
    {
        public static СтрокаТаблицы FindClaimItem(this Заявка claim, int article)
        {
            if (claim.СтрокиДокумента == null)
                return null;
            return claim.СтрокиДокумента.Find(ci => ci.КодТовара == article);
        }

        /// <summary>
        /// An existing row keeps its original Цена and has its Количество replaced, not increased:
        /// adding quantity 5 for a code whose row holds 3 leaves 5.
        /// </summary>
        public static void AddClaimItem(this Заявка claim, СтрокаПрайса priceItem, int quantity)
        {
            if (claim.СтрокиДокумента == null)
                claim.СтрокиДокумента = new System.Collections.Generic.List<СтрокаТаблицы>();
            СтрокаТаблицы find = claim.СтрокиДокумента.Find(item => priceItem.КодТовара == item.КодТовара);
            if(find == null)
            {
                var newRow = new СтрокаТаблицы
                                          {
                                              КодТовара = priceItem.КодТовара,
                                              Цена = priceItem.Цена,
                                              Количество = quantity
                                          };                
                claim.СтрокиДокумента.Add(newRow);
            }
            else
            {
                find.Количество = quantity;
            }
            UpdateTotalAmmount(claim);
        }

        public static bool RemoveClaimItem(this Заявка claim, int article)
        {
            if (claim.СтрокиДокумента == null)
                return false;
            // Find returns the first row with the code, so at most one row is removed per call.
            var find = claim.СтрокиДокумента.Find(item => article == item.КодТовара);
            if (find == null) return false;
            if(claim.СтрокиДокумента.Remove(find))
            {
                UpdateTotalAmmount(claim);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Example: rows 2 × 10.5 and 3 × 4 give Сумма 21 + 12 = 33, while a null row list gives 0.
        /// </summary>
        public static decimal UpdateTotalAmmount(this Заявка claim)
        {
            if (claim.СтрокиДокумента == null)
                claim.Сумма = 0;
            else
                claim.Сумма = claim.СтрокиДокумента.Sum(ci => ci.Количество * ci.Цена);
            return claim.Сумма;
        }

        public static string ToString(this Заявка claim)
        {
            return claim.ДатаЗаявки.ToString();
        }
    }
}
