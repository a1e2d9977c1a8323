/*
 * Public counterpart of IDocPrinter with the same single Print method.
 */
namespace InternetOrder
{
    public interface IPrinter
    {
        void Print();
    }
}
