/*
 * Edits the complaint lines that are tied to bill lines within one complaint. Each setter creates
 * and adds a line for the bill item's article and serial when none is passed in, then applies the
 * value or removes the line. It then raises ComplateChanged with the line and whether it was
 * changed or deleted. Callers keep the returned line and pass it to the next call.
 */
using System;
using InternetOrder.Utils;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder.DomainObject
{
	/// <summary>
	/// Класс связки строки претензии со строкой накладной.
	/// </summary>
	public class ComplaintRelation
	{
		private Претензия _complaint;
		
		public ComplaintRelation(Претензия complaint)
		{
			if (complaint == null) throw new ArgumentNullException("complaint");
			this._complaint = complaint;
		}
		
		public СтрокаПретензии SetReason(СтрокаПретензии complaintItem, СтрокаТаблицыДанныхНакладной billItem, string typeComplaint)
		{
			if (complaintItem == null) {
				complaintItem = new СтрокаПретензии() { КодТовара = billItem.Артикул, Серия = billItem.СерийныйНомер};
				this._complaint.СтрокиПретензии.Add(complaintItem);
			}
			// A null type or "Нет" removes the line; otherwise the reason is stored as the type's
			// position in ComplaintHelper.ComplaintTypes, which GetReason indexes back.
			if ((typeComplaint != null) && (typeComplaint != "Нет")) {
				complaintItem.Причина = ComplaintHelper.ComplaintTypes.IndexOf(typeComplaint);
				NotifyComplateChanged(complaintItem, ComplaintChangedType.Change);
			} else {
				this._complaint.СтрокиПретензии.Remove(complaintItem);
				NotifyComplateChanged(complaintItem, ComplaintChangedType.Delete);
			}
			return complaintItem;
		}
		
		public СтрокаПретензии SetQuantity(СтрокаПретензии complaintItem, СтрокаТаблицыДанныхНакладной billItem, int? count)
		{
			if (complaintItem == null) {
				complaintItem = new СтрокаПретензии() { КодТовара = billItem.Артикул, Серия = billItem.СерийныйНомер};
				this._complaint.СтрокиПретензии.Add(complaintItem);
			}
			// A count of zero removes the line. A negative count is made positive and then capped
			// at the bill quantity, so -7 against a bill quantity of 5 stores 5. A null count
			// leaves the quantity unchanged but still reports a change.
			if ((count == 0) && count.HasValue) {
				this._complaint.СтрокиПретензии.Remove(complaintItem);
				NotifyComplateChanged(complaintItem, ComplaintChangedType.Delete);
			} else {
				if (count.HasValue) {
					if (count < 0) {
						count = count * -1;
					}
					
					if (count > billItem.Количество) {
						complaintItem.Количество = billItem.Количество;
					} else {
						complaintItem.Количество = count.Value;
					}
				}
				NotifyComplateChanged(complaintItem, ComplaintChangedType.Change);
			}
			return complaintItem;
		}
		
		public string GetReason(СтрокаПретензии complaintItem)
		{
			if (complaintItem != null) {
				// Reason 0 reads as no reason and returns null rather than the first type name.
				if (complaintItem.Причина == 0) return null;
				return ComplaintHelper.ComplaintTypes[complaintItem.Причина];
			}
			return null;
		}
		
		public СтрокаПретензии SetComment(СтрокаПретензии complaintItem, СтрокаТаблицыДанныхНакладной billItem, string comment)
		{
			// Unlike the other setters, this one never removes the line, even for an empty
			// comment.
			if (complaintItem != null) {
				complaintItem.Коментарий = comment;
				NotifyComplateChanged(complaintItem, ComplaintChangedType.Change);
			} else {
				complaintItem = new СтрокаПретензии(){ КодТовара = billItem.Артикул, Серия = billItem.СерийныйНомер};
				complaintItem.Коментарий = comment;
				this._complaint.СтрокиПретензии.Add(complaintItem);
				NotifyComplateChanged(complaintItem, ComplaintChangedType.Change);
			}
			return complaintItem;
		}

		public string GetComment(СтрокаПретензии complaintItem)
		{
			if (complaintItem != null) {
				return complaintItem.Коментарий;
			}
			return null;
		}

		public event ComplaintChangedEventHandler ComplateChanged;
		
		private void NotifyComplateChanged(СтрокаПретензии item, ComplaintChangedType type)
		{
			if (ComplateChanged != null) {
				ComplateChanged(this, new ComplaintChangedEventArgs(item, type));
			}
		}
	}
}
