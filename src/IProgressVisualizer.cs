/*
 * Progress sink for long operations: text, total and current counts, a cancel flag to poll, and
 * Complete.
 */
namespace InternetOrder
{
    public interface IProgressVisualizer
    {
        bool CancelReqested { get; }
        void SetProgressText( string text );
        void ReportProgress( int total, int current );
        void SetAmountProcessingData( int count );
        void Complete();
    }
}
