/*
 * Copies a list of objects into a DataTable named "vTable", with one column per property
 * descriptor of T and one row per item.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace InternetOrder.Utils
{
    public static class IListExtencion
        {
            public static DataTable ToDataTable<T>(this IList<T> data)
            {
                // Properties come from the static type T, so properties that only derived item
                // types have are not copied.
                PropertyDescriptorCollection props =
                    TypeDescriptor.GetProperties(typeof(T));

                DataTable table = new DataTable("vTable");
                
                for (int i = 0; i < props.Count; i++)
                {
                    // Columns are added by name only and so take DataColumn's default string type;
                    // each value is converted when its row is added.
                    table.Columns.Add(props[i].Name);                                                     
                }

                // One buffer is reused for every row because Rows.Add copies the values into the
                // new row.
                object[] values = new object[props.Count];
                foreach (T item in data)
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = props[i].GetValue(item);
                    }
                    table.Rows.Add(values);
                }

                return table;
            }
        }
}
