/*
 * Presents one editable order line for data binding. Name, producer and status come from the
 * catalog entry, and code and price come from the table row. Quantity is read from and written to
 * the shared OrderRelation under the row's КодТовара, so edits land there and not in the row.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace InternetOrder
{
	public class ClaimRowView : IClaimRowView
	{
		private readonly ru.lannovan_omsk.server1c.СтрокаТаблицы _claimItem;
		private readonly ru.lannovan_omsk.server1c.СтрокаСправочника _glossaryItem;
		private readonly OrderRelation _orderRelation;
		/// <summary>
		/// This is fixed at construction and passed to the status image, so a row must be rebuilt
		/// to show a different state.
		/// </summary>
		private readonly bool _changed;
		private Image _statusImage;

		public ClaimRowView(OrderRelation orderRelation, ru.lannovan_omsk.server1c.СтрокаСправочника glossaryItem,
			ru.lannovan_omsk.server1c.СтрокаТаблицы claimItem, bool changed)
		{
			if (orderRelation == null) {
				throw new ArgumentNullException("orderRelation");
			}
			if (glossaryItem == null) {
				throw new ArgumentNullException("glossaryItem");
			}
			if (claimItem == null) {
				throw new ArgumentNullException("claimItem");
			}
			_orderRelation = orderRelation;
			_glossaryItem = glossaryItem;
			_claimItem = claimItem;
			_changed = changed;
		}

		public bool Changed
		{
			get { return _changed; }
		}

		public ru.lannovan_omsk.server1c.СтрокаТаблицы ClaimItem
		{
			get { return _claimItem; }
		}

		[DisplayName("Код")]
		public int Article
		{
			get { return _claimItem.КодТовара; } 
		}

		[DisplayName("Наименование")]
		public string Name
		{
			get
			{
				if (_glossaryItem == null)
				{
					return string.Empty;
				}
				return _glossaryItem.Наименование;
			}
		}

		[DisplayName("Производитель")]
		public string Producer
		{
			get
			{
				if (_glossaryItem == null)
				{
					return string.Empty;
				}
				return _glossaryItem.Производитель;
			}
		}

		[DisplayName("Количество")]
		public int? Quantity
		{
			get
			{
				return _orderRelation.GetQuantity(_claimItem.КодТовара);
			}
			set
			{
				_orderRelation.SetQuantity(_claimItem.КодТовара, _glossaryItem, value);
			}
		}

		[DisplayName("Цена")]
		public decimal Price
		{
			// Adds Config.Instance.PercentSale percent to the row price: 200 with PercentSale 10
			// gives 200 + 2000/100 = 220.
			get { return _claimItem.Цена + (_claimItem.Цена*Config.Instance.PercentSale/100); }
		}

		[DisplayName("Сумма")]
		public decimal Sum
		{
			// Multiplies the marked-up Price by the row's own Количество: 220 times 3 gives 660.
			get { return Price*_claimItem.Количество; }
		}

		[DisplayName("Статус")]
		public Image StatusImage
		{
			get { return _statusImage ?? (_statusImage = ImageHelper.CreateImage(_glossaryItem, _changed)); }
		}
	}
}
