/*
 * Lists the document kinds that PrintDocument takes as its argument.
 */
namespace InternetOrder
{
    public enum DocElement
    {
        Bill,
        Rejection,
        Claim,
        Sertificete,
        RegestrySertificate
    }
}
