// SHELL: temporary, to be replaced by the real implementation.
using System;
using System.Windows.Forms;
namespace InternetOrder
{
    public class ExceptionForm : Form
    {
        public ExceptionForm(Exception exception, bool showDetails) { }
    }
}
