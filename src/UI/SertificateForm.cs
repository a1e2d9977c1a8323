/*
 * Shows a list of bitmaps, one per tab, each inside a SertificateFeatureControl. When any control
 * raises its print-all event, a print dialog opens and the whole list is printed through
 * DocPrinterFactory with the chosen settings. ShowForm shows the form modally and disposes it when
 * it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using InternetOrder.UI.Tabs;

namespace InternetOrder.UI
{
    public class SertificateForm : Form
    {
        private readonly IList<Bitmap> _images;

        public SertificateForm()
        {
            InitializeComponent();
        }
        public SertificateForm(IList<Bitmap> images)
        {
            InitializeComponent();
            _images = images;
            Text = "Сертификаты по товарам";

            var i = 0;
            foreach (var bitmap in images)
            {

                // Tab captions are zero-based indexes: the first image is on tab "0".
                var tp = new TabPage(i++.ToString());
                var sfc = new SertificateFeatureControl(bitmap) {Dock = DockStyle.Fill};
                // Every tab's control triggers printing of all images, not only its own.
                sfc.OnAllPrint += (s, e) => PrintAll();
                tp.Controls.Add(sfc);
                tabControl1.TabPages.Add(tp);
            }
        }



        public static void ShowForm(IWin32Window owner,IList<Bitmap> images)
        {
            // The using block disposes the form once the modal dialog returns.
            using (var sf = new SertificateForm(images))
            {
                sf.ShowDialog(owner);
            }
        }
        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PrintAll()
        {
            
                // Nothing is printed if the dialog is cancelled.
                if(printDialog1.ShowDialog() == DialogResult.OK)
                {
                    var printer = DocPrinterFactory.Create(_images, printDialog1.PrinterSettings);
                    printer.Print();
                }
        
            
        }
       
        private void printAllButton_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Designer code
        private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        private PrintDialog printDialog1;

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(498, 520);
            this.tabControl1.TabIndex = 0;
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // SertificateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 520);
            this.Controls.Add(this.tabControl1);
            this.Name = "SertificateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SertificateForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
