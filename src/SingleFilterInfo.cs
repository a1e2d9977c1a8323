/*
 * One filter condition: a property name and its descriptor, a value to compare with, and an
 * operator.
 */
using System.ComponentModel;

namespace InternetOrder
{
    public struct SingleFilterInfo
    {
        internal string PropName;
        internal PropertyDescriptor PropDesc;
        internal object CompareValue;
        internal FilterOperator OperatorValue;
    }
}
