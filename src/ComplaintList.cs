/*
 * Holds complaint views as a list type that DataStorage saves and loads.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

#region Using...


#endregion

namespace InternetOrder
{
	public class ComplaintList : List<ComplaintView>
	{
		public ComplaintList() { }
	}
}
