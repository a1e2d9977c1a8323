/*
 * Filter comparison operators, each backed by a fixed numeric value; None uses the space
 * character.
 */
namespace InternetOrder
{
    public enum FilterOperator {
        EqualTo     = 61,
        LessThan    = 60,
        GreaterThan = 62,
        Like        = 126,
        None        = ' '
    }
}
