// SHELL: temporary, to be replaced by the real implementation.
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;
namespace InternetOrder
{
    public class RegistrySertForm : Form
    {
        public RegistrySertForm() { }
        public RegistrySertForm(ДанныеНакладной bill) { }
    }
}
