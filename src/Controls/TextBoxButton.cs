/*
 * A text box with a button docked inside its right edge, where a button click and the F4 key both
 * raise OnButtonClick. The button is placed in the constructor and placed again on every resize,
 * which also sends the edit control a message sized from the button width.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DRAROTRO.HumanResources.ComunicaSegSocial.Properties;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Controls
{
    public partial class TextBoxButton : TextBox
    {
        Button btn;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        public event EventHandler OnButtonClick;

        public TextBoxButton()
        {
            InitializeComponent();
            // The bounds follow the client height. For example, Width 100 and client height 17
            // give x 76, width 21 and height 19.
            btn.SetBounds(this.Width - this.ClientSize.Height - 7, -1, this.ClientSize.Height +4,
                this.ClientSize.Height + 2);
            btn.Click += (s, e) => { OnButtonClick?.Invoke(s, e); };
            btn.Cursor = Cursors.Arrow;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F4)
            {
                OnButtonClick?.Invoke(this, new EventArgs());
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            btn.SetBounds(this.Width - this.ClientSize.Height - 7, -1, this.ClientSize.Height +4,
                this.ClientSize.Height  + 2);
            // The last argument carries btn.Width + 2 in its high 16 bits, so a 25-pixel button
            // sends 27 << 16.
            SendMessage(Handle, 0xd3, (IntPtr)2, (IntPtr)(((btn.Width + 2) << 16)));
        }
    }
}
