/*
 * Pairs a complaint line with an integer identifier; the constructor just stores both in public
 * fields.
 */
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public class ComplaintRow
    {
        public СтрокаПретензии Row;
        public int Identy;

        public ComplaintRow(СтрокаПретензии row, int identy)
        {
            Row = row;
            Identy = identy;
        }
    }
}
