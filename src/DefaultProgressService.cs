/*
 * Hands out progress visualizers that all come from the single ProgressForm created when the
 * service is constructed.
 */
using System.Windows.Forms;

namespace InternetOrder
{
	public class DefaultProgressService : IProgressService
	{
		private ProgressForm _progressForm;

		public DefaultProgressService()
		{
            _progressForm = new ProgressForm();
		}

		public IProgressVisualizer CreateVisualizer(bool allowCancel)
		{
            return _progressForm.CreateVisualizer(allowCancel);
		}
	}
}
