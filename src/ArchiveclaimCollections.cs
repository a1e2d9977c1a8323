/*
 * Keeps archived claims as a bindable list that XmlSerializer writes under the root element
 * ArchiveClaimCollections. Entries are added and removed by the claim they wrap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
	[XmlRootAttribute("ArchiveClaimCollections")]
	public class ArchiveClaimCollections : BindingList<ArchiveClaim>
	{
		public ArchiveClaimCollections()
		{}
		public ArchiveClaimCollections(IList<ArchiveClaim> list) : base(list)
		{}

		// Удаляет заявку из архивных
		public bool DeleteClaim(Заявка claim)
		{
			// Any exception, including the one First throws when no entry matches, ends in false.
			try
			{
				ArchiveClaim archiveClaim = Items.First(a => a.Claim.Equals(claim));
				return Remove(archiveClaim);
			}
			catch (Exception)
			{
				return false;
			}
		}

		public ArchiveClaim Add(Заявка claim)
		{
			var archiveClaim = new ArchiveClaim(claim);
			Add(archiveClaim);
			return archiveClaim;
		}
	}
}
