/*
 * Creates a progress visualizer, choosing whether the user may cancel it.
 */
namespace InternetOrder
{
    public interface IProgressService
    {
        IProgressVisualizer CreateVisualizer( bool allowCancel );
    }
}
