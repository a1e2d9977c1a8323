/*
 * Row view of one complaint line where comment, count and type are settable, while article and
 * name are read-only.
 */
using System.Collections.Generic;

namespace InternetOrder
{
    public interface IComplaintRowView
    {
        List<string> ModifyProperty { get; set; }
        int Arcticle { get; }
        string Comment { get; set; }
        int? Count { get; set; }
        string Name { get; }
        string TypesOfComplaint { get; set; }
    }
}
