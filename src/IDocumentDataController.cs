/*
 * Extends the data controller lifecycle with the document being edited and the list of orders.
 */
namespace InternetOrder
{
    using InternetOrder.ru.lannovan_omsk.server1c;
    using System.Collections.Generic;

    public interface IDocumentDataController : IDataController
    {
        Заявка EditDocument { get; }
        IList<Заявка> Orders { get; }
    }
}
