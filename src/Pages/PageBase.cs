/*
 * The base for step pages. It holds the shared Context and INavigator and gives defaults: any page
 * may go next, showing a page just calls Show, the top text is empty, and the background is a
 * fixed image on a dark blue colour.
 */
using System.Drawing;
using System.Windows.Forms;
using DRAROTRO.HumanResources.ComunicaSegSocial.Entities;


namespace DRAROTRO.HumanResources.ComunicaSegSocial.Pages
{
    internal class PageBase : UserControl
   {
        protected Context _context;
        protected INavigator _navigator;

        /// <summary>
        /// This constructor leaves _context and _navigator null, so overrides that use them need
        /// the other constructor.
        /// </summary>
        public PageBase()
        {
        }

        public PageBase(Context context, INavigator navigator)
        {
            _context = context;
            _navigator = navigator;
        }

        public virtual bool CanGoNext()
        {
            return true;
        }

        public virtual void ShowPage()
        {
            Show();
        }

        public virtual string TopText()
        {
            return string.Empty;
        }

        public virtual Image GetBackGroundImage()
        {
            return Properties.Resources.etapa_01;
        }

        public virtual Color GetBackGroundColor()
        {
            return Color.FromArgb(13,13,130);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "PageBase";
            Size = new Size(639, 327);
            ResumeLayout(false);
        }
    }
}
