/*
 * Links one claim to the price list it was built from and keeps the claim's item quantities in
 * step with edits made on price rows. GetQuantity reads an item from the claim by article.
 * SetQuantity rounds a requested amount to whole packs, caps it by stock and adds it through
 * ClaimHelper, or removes the item when the amount is null or zero. Each change raises
 * ClaimChanged with the article and whether an item was added or deleted.
 */
using System;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public delegate void ClaimChangedEventHandler(object sender, ClaimChangedEventArgs e);

    public class OrderRelation
    {
        private readonly Заявка _claim;
        private readonly Прайс _price;

        public event ClaimChangedEventHandler ClaimChanged;

        /// <summary>
        /// Both the claim and the price list are required; a null for either throws
        /// ArgumentNullException before any field is set.
        /// </summary>
        public OrderRelation(Заявка claim, Прайс price)
        {
            if (claim == null)
            {
                throw new ArgumentNullException("claim");
            }
            if (price == null)
            {
                throw new ArgumentNullException("price");
            }
            _claim = claim;
            _price = price;
        }

        /// <summary>
        /// Returns the quantity in the claim row for the article, or null when ClaimHelper finds no
        /// such row.
        /// </summary>
        public int? GetQuantity(int article)
        {
            var claimRow = ClaimHelper.FindClaimItem(_claim, article);
            if (claimRow != null)
            {
                return claimRow.Количество;
            }
            return null;
        }

        public void SetQuantity(int article, СтрокаСправочника _glassaryItem, int? value)
        {
            // Looks up the price row by article; an article absent from the price list throws
            // InvalidOperationException with a message naming it.
            var priceItem = _price.СтрокиПрайса.Find(pi => pi.КодТовара == article);
            if (priceItem == null)
            {
                throw new InvalidOperationException(
                    StringUtils.FormatStr("Товар с артикулом {0} не найден в прайс листе", article));
            }
            SetQuantity(priceItem, _glassaryItem, value);
        }

        public void SetQuantity(СтрокаПрайса _priceItem, СтрокаСправочника _glassaryItem, int? value)
        {
            // A null or zero value means removal; any other value, negative included, is used as
            // its absolute value.
            if (value.HasValue && value.Value != 0)
            {
                // заказывается кратно фасовке
                int quantity = value.Value;
                if (quantity < 0)
                    quantity *= -1;
                if (_priceItem == null)
                {
                    throw new InvalidOperationException("_priceItem");
                }
                if (_glassaryItem == null)
                {
                    throw new InvalidOperationException("_glassaryItem");
                }
                // вычисляем заказываемое кол-во с учетом фасовки
                if (_glassaryItem.Фасовка>0 && quantity%_glassaryItem.Фасовка!=0)
                {
                    // Example with a pack of 6: a request for 14 gives about 2.33 packs, rounded
                    // to 2, so 12 is ordered; a request for 2 gives 0.33, which rounds to 0 and is
                    // raised to one pack of 6.
                    double packs = (double) (quantity)/(_glassaryItem.Фасовка);
                    // Math.Round rounds exact halves to the even count: 15 with a pack of 6 is 2.5
                    // packs and becomes 2 packs, that is 12.
                    double roundedPacks = Math.Round(packs);
                    if (roundedPacks == 0d)
                        roundedPacks = 1;

                    double calculatedQnt = roundedPacks*_glassaryItem.Фасовка;

                    // если заказанное количество с учетом фасовки больше имеющегося, то заказываем по остаткам
                    if (calculatedQnt>_priceItem.Количество)
                    {
                        quantity = _priceItem.Количество;
                    }
                    else
                    {
                        quantity = Convert.ToInt32(calculatedQnt);
                    }
                }
                // whole packs and products without a pack are capped by stock too
                if (quantity > _priceItem.Количество)
                    quantity = _priceItem.Количество;
                ClaimHelper.AddClaimItem(_claim, _priceItem, quantity);
                NotifyClaimChanged(_priceItem.КодТовара, ClaimChangedType.ClaimItemAdd);
            }
            else
            {
                // On the removal path _priceItem is read directly, so it must not be null; the
                // null checks above run only when adding.
                ClaimHelper.RemoveClaimItem(_claim, _priceItem.КодТовара);
                NotifyClaimChanged(_priceItem.КодТовара, ClaimChangedType.ClaimItemDelete);
            }
        }

        /// <summary>
        /// Copies the handler to a local before the null check so a subscriber removed in between
        /// does not leave a null delegate to call.
        /// </summary>
        private void NotifyClaimChanged(int article, ClaimChangedType type)
        {
            ClaimChangedEventHandler claimChanged = ClaimChanged;
            if (claimChanged != null)
            {
                claimChanged(this, new ClaimChangedEventArgs(article, type));
            }
        }
    }
}
