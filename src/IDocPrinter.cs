/*
 * Internal contract for an object that prints a document through Print.
 */
namespace InternetOrder
{
    interface IDocPrinter
    {
        void Print();
    }
}
