/*
 * Wraps a claim view as a list entry that data binding can watch. Comment and DateDelivery write
 * through to the underlying claim and raise PropertyChanged. Price checks and price fixing are
 * passed on to the ClaimView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
	public class ClaimListItem : INotifyPropertyChanged
	{
		private ClaimView _claimView;
		/// <summary>
		/// Примечание
		/// </summary>
		public string Comment
		{
			get { return _claimView.Claim.Комментарий; }
			set
			{
				_claimView.Claim.Комментарий = value;
				NotifyPropertyChanged("Comment");
			}
		}

		/// <summary>
		/// Сумма
		/// </summary>
		public decimal Summa
		{
			get { return _claimView.Claim.Сумма; }
		}

		/// <summary>
		/// Дата доставки
		/// </summary>
		public DateTime DateDelivery
		{
			get { return _claimView.Claim.ДатаДоставки; }
			set
			{
				_claimView.Claim.ДатаДоставки = value;
				NotifyPropertyChanged("DateDelivery");
			}
		}

		public ClaimView ClaimView
		{
			get { return _claimView; }
		}

        List<СтрокаТаблицы> _changedRows = new List<СтрокаТаблицы>();
		public ClaimListItem(ClaimView claim)
		{
			_claimView = claim;
		}
		public ClaimListItem(Заявка claim)
		{
			_claimView = new ClaimView(claim);
		}

		/// <summary>
		/// Returns the claim's ДатаЗаявки as text, so the item reads as its date when turned into a
		/// string.
		/// </summary>
		public override String ToString()
		{
			return _claimView.Claim.ДатаЗаявки.ToString();
		}

		public override bool Equals(object obj)
		{
			// Two entries are equal when their claims share КодЗаявки, even when they are separate
			// wrappers, such as ones made by the explicit conversion below.
			return obj is ClaimListItem && ((ClaimListItem)obj).ClaimView.Claim.КодЗаявки == _claimView.Claim.КодЗаявки;
		}

		/// <summary>
		/// Each conversion builds a fresh wrapper and a new ClaimView around the claim.
		/// </summary>
		public static explicit operator ClaimListItem(Заявка claim)
		{
			return new ClaimListItem(claim);
		}

		public static implicit operator Заявка(ClaimListItem item)
		{
			return item.ClaimView;
		}

		public bool CheckClaimForChangePrice()
		{
			return _claimView.CheckClaimForChangePrice();
		}

		/// <summary>
		/// Зафиксировать цену для заявки в работе
		/// </summary>
		public void FixPrice()
		{
			_claimView.FixPrice();
		}

		private void NotifyPropertyChanged(String propertyName)
		{
			// With no subscribers there is nothing to raise.
			if (null != PropertyChanged)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		public event PropertyChangedEventHandler PropertyChanged;
	}
}
