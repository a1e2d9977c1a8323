namespace InternetOrder.Interface
{
    /// <summary>
    /// A claim as a document with numbered rows.
    /// </summary>
    public interface IClaimView
    {
    }
}
