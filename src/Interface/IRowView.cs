namespace InternetOrder.Interface
{
    /// <summary>
    /// A row of a document, found by its line number.
    /// </summary>
    public interface IRowView
    {
        int LineNumber { get; }
    }
}
