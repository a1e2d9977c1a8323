/*
 * An empty Windows Forms window holding only designer setup: a component container that is
 * disposed with the form, font-based scaling and a title.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder.DomainObject
{
	public class BillRowView: Form
	{
		private IContainer components;

		public BillRowView()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "BillRowView";
		}
	}
}
