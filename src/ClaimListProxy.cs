/*
 * Binds claim list items ordered newest first by ДатаЗаявки, sorting a copy of the given list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace InternetOrder
{
	public class ClaimListProxy : BindingList<ClaimListItem>
	{
		public ClaimListProxy(List<ClaimListItem> list)
			: base(list.OrderByDescending(a => a.ClaimView.Claim.ДатаЗаявки).ToList())
		{
		}
	}
}
