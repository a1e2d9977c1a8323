/*
 * Contract for turning some input into one Заявка object through Parse.
 */
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public interface IClaimParser
    {
        Заявка Parse();
    }
}
