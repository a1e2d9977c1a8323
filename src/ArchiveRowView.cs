/*
 * Presents one read-only archived order line for data binding. The constructor requires both a
 * catalog entry and a table row. Each getter reads straight from one of them, and the DisplayName
 * attributes supply the column captions.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace InternetOrder
{
	public class ArchiveRowView : IArchiveRowView
	{
		private readonly ru.lannovan_omsk.server1c.СтрокаТаблицы _claimItem;
		private readonly ru.lannovan_omsk.server1c.СтрокаСправочника _glossaryItem;
		/// <summary>
		/// This is filled on the first StatusImage read and reused after that.
		/// </summary>
		private Image _statusImage;

		public ArchiveRowView(ru.lannovan_omsk.server1c.СтрокаСправочника glossaryItem,
			ru.lannovan_omsk.server1c.СтрокаТаблицы claimItem)
		{
			if (glossaryItem == null){ 
				throw new ArgumentNullException("glossaryItem");
			}
			if (claimItem == null) {
				throw new ArgumentNullException("claimItem");
			}
			_glossaryItem = glossaryItem;
			_claimItem = claimItem;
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
				if(_glossaryItem == null)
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
		public int Quantity
		{
			get { return _claimItem.Количество; }
		}

		[DisplayName("Цена")]
		public decimal Price
		{
			get { return _claimItem.Цена; }
		}

		[DisplayName("Статус")]
		public Image StatusImage
		{
			// The image is built from the catalog entry once per row, and later reads return the
			// cached instance.
			get { return _statusImage ?? (_statusImage = ImageHelper.CreateImage(_glossaryItem)); }
		}

		/// <summary>
		/// This always reads false and ignores assignments, so a bound check column stays cleared.
		/// </summary>
		public bool Select
		{
			get { return false; }
			set { }
		}
	}
}
