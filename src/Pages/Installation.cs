/*
 * The first step page, where the user picks a product line and an instance and gives login
 * details, all of which are written into the shared Parameters. Choosing a product reloads the
 * instance list from that product's engine, and choosing an instance stores it. CanGoNext checks
 * the choices, then initializes the context engine and validates the login. The stored user name
 * and password are replaced only after that validation returns.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAROTRO.HumanResources.ComunicaSegSocial.Entities;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Pages
{
    internal partial class Installation : PageBase
    {
        public Installation(Context context, INavigator navigator) : base(context, navigator)
        {
            InitializeComponent();
            // This default is overwritten when ShowPage copies Parameters.UserName into the box,
            // even when that value is still null.
            txtUserName.Text = Environment.UserName;
            label1.Text = @"Selecione a linha do ERP DRAROTRO v10 e a instância a utilizar.";
        }

        public override bool CanGoNext()
        {
            if (_context.Parameters.SelectedProduct == null)
            {
                MessageBox.Show(this, @"Selecione o produto.", @"Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (string.IsNullOrWhiteSpace(_context.Parameters.SelectedInstance))
            {
                MessageBox.Show(this, @"Selecione a instância.", @"Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // With Windows authentication the name box holds Environment.UserName and is disabled,
            // so a blank name is rejected only when the box is unchecked.
            if (!chkWinAuth.Checked && string.IsNullOrWhiteSpace(txtUserName.Text))
            {
                MessageBox.Show(this, @"Indique o login do utilizador a utilizar.", @"Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The engine is set up for the chosen product and instance before the login is
            // checked. The stored credentials come from the returned user, not from the text
            // boxes.
            _context.Engine.Initialize(_context.Parameters.SelectedProduct, _context.Parameters.SelectedInstance);
            var user = _context.Engine.ValidateLogin(txtUserName.Text, txtPassword.Text, chkWinAuth.Checked);
            _context.Parameters.UserName = user.Login;
            _context.Parameters.Password = user.Pwd;
            return true;
        }

        public override void ShowPage()
        {
            // When product and instance are not shown, the product list is never loaded, so
            // SelectedProduct must already be set in Parameters or CanGoNext stops at the first
            // check. The product list is bound once, so showing the page again keeps the product
            // and instance already chosen.
            if (_context.Parameters.ShowTypeAndInstance)
            {
                cmbProduct.DisplayMember = "DescricaoVersao";
                cmbProduct.DataSource = cmbProduct.DataSource ?? _context.Engine.GetSupportedProducts().ToList();
            }
            else
            {
                groupInstallation.Hide();
                groupUser.BringToFront();
            }

            txtUserName.Text = _context.Parameters.UserName;
            txtPassword.Text = _context.Parameters.Password;
        }

        private void cmbInstance_SelectedIndexChanged(object sender, EventArgs e)
        {
            _context.Parameters.SelectedInstance = cmbInstance.SelectedItem as string;
        }

        private void cmbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            _context.Parameters.SelectedProduct = cmbProduct.SelectedItem as Helpers.DtoProduct;
            // The old instance list is cleared first, so a null product leaves the instance box
            // empty instead of showing the previous product's instances.
            cmbInstance.DataSource = null;
            cmbInstance.SelectedIndex = -1;
            if (_context.Parameters.SelectedProduct != null)
            {
                // The instances come from the selected product's own engine, not from the context
                // engine.
                cmbInstance.DataSource = _context.Parameters.SelectedProduct.Engine.GetInstances(_context.Parameters.SelectedProduct);
            }

        }

        private void chkWinAuth_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking enables both boxes again but keeps the Windows user name already filled
            // in.
            if (chkWinAuth.Checked)
            {
                txtUserName.Text = Environment.UserName;
                txtUserName.Enabled = false;
                txtPassword.Enabled = false;

            }
            else
            {
                txtUserName.Enabled = true;
                txtPassword.Enabled = true;
            }
        }

        public override Image GetBackGroundImage()
        {
            return Properties.Resources.etapa_01;
        }
    }
}
