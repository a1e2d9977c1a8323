/*
 * A tab page that carries a change flag: SetNotice raises it and asks the parent control to
 * repaint, while entering or leaving the page clears it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace InternetOrder
{
    public class NoticeTabPage : TabPage
    {
        /// <summary>
        /// Backing value for HaveChange; writes through the property repaint the parent, direct
        /// writes do not.
        /// </summary>
        private bool _haveChange;

        private IContainer components;

        public event EventHandler OnHaveChangeOnTab;

        public NoticeTabPage()
        {
            InitializeComponent();
        }

        public NoticeTabPage(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Sets only the caption and skips InitializeComponent, so components stays null; the null
        /// check in Dispose covers that.
        /// </summary>
        public NoticeTabPage(string name)
        {
            Text = name;
        }

        public bool HaveChange
        {
            get
            {
                return _haveChange;
            }
            set
            {
                _haveChange = value;

                // A page not yet added to a control has no parent to repaint.
                if (Parent != null)
                {
                    Parent.Refresh();
                }
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            // Cleared on the field, not the property, so no parent refresh is requested here.
            _haveChange = false;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            _haveChange = false;
            base.OnLeave(e);
        }

        public void SetNotice()
        {
            HaveChange = true;
        }

        private void NotifyOnHaveChangeOnTab()
        {
            if (OnHaveChangeOnTab != null)
            {
                OnHaveChangeOnTab.Invoke(this, new EventArgs());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
