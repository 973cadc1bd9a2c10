/*
 * Tests for the Installation page and the wizard around it. They cover which product lines appear
 * for the configured folders, instances per product, sign-in success and each failure message,
 * Windows sign-in, and the wizard staying open on an error. Sample helpers set the product
 * folders, build pages, find controls by name and close message boxes, returning their caption.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DRAROTRO.HumanResources.ComunicaSegSocial.Entities;
using DRAROTRO.HumanResources.ComunicaSegSocial.Pages;
using Xunit;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Tests
{
    public class InstallationTests
    {
        [Fact]
        public void WizardOpensOnInstallationAndStaysOnAnError()
        {
            Sample.UseFolders(Sample.Executive, Sample.Professional);
            using (var wizard = new Wizard())
            {
                wizard.Show();
                var page = Assert.IsType<Installation>(wizard.CurrentPage);
                Assert.NotNull(Sample.Find<PictureBox>(wizard, "picSide").Image);
                Sample.Find<TextBox>(page, "txtUserName").Text = "demo";
                Sample.Find<TextBox>(page, "txtPassword").Text = "errada";

                // With the wrong password, GoNext catches the page's exception and shows a box
                // captioned "Erro", and the wizard stays open.
                Assert.Equal("Erro", Sample.CloseMessageBox(wizard.GoNext));
                Assert.True(wizard.Visible);

                Sample.Find<TextBox>(page, "txtPassword").Text = "demo";
                // With the right password, Installation is the last page, so Next closes the
                // wizard with OK.
                wizard.GoNext();
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }
        }

        [Fact]
        public void ProductLinesAreThoseWhoseFolderExists()
        {
            // A Context with no wizard is enough for tests that never navigate.
            var engine = new Context(null).Engine;
            Sample.UseFolders(Sample.Executive, Sample.Professional);
            Assert.Equal(new[] { "Drarotro Executive 10.10", "Drarotro Professional 10.10" },
                engine.GetSupportedProducts().Select(p => p.DescricaoVersao));

            // When the Executive folder does not exist, only the Professional product is listed.
            Sample.UseFolders(Sample.Executive + "-nenhuma", Sample.Professional);
            Assert.Equal(Sample.Professional, engine.GetSupportedProducts().Single().Location);
        }

        [Theory]
        [InlineData(0, new[] { "DEFAULT", "SETAP" })]
        [InlineData(1, new[] { "DEFAULT" })]
        public void InstancesOfTheChosenProduct(int product, string[] instances)
        {
            // The Executive line (0) lists DEFAULT and SETAP, while the Professional line (1)
            // lists only DEFAULT.
            var page = Sample.Page(new Context(null), product);
            Assert.Equal(instances, Sample.Find<ComboBox>(page, "cmbInstance").Items.Cast<string>());
        }

        [Fact]
        public void SignInKeepsTheErpUser()
        {
            var context = new Context(null);
            Assert.True(Sample.SignIn(Sample.Page(context, 1), "demo", "demo"));
            // The signed-in user name goes to Parameters, while the password stays on the engine.
            Assert.Equal("demo", context.Parameters.UserName);
            Assert.Equal("demo", context.Engine.Password);
        }

        /// <summary>
        /// Each failing login result surfaces as an Exception with its own Portuguese message:
        /// inactive user, wrong password or unknown user.
        /// </summary>
        [Theory]
        [InlineData("inativo", "inativo", "Utilizador desativado.")]
        [InlineData("demo", "errada", "Password inválida.")]
        [InlineData("ninguem", "demo", "Utilizador inexistente.")]
        public void SignInFailures(string user, string password, string message)
        {
            var page = Sample.Page(new Context(null));
            Assert.Equal(message, Assert.Throws<Exception>(() => Sample.SignIn(page, user, password)).Message);
        }

        [Fact]
        public void SignInToAMissingInstance()
        {
            var context = new Context(null);
            var page = Sample.Page(context);
            // An instance without its administration data leaves the platform uninitialized, and
            // sign-in reports that.
            context.Parameters.SelectedInstance = "NENHUMA";
            Assert.Equal("Plataforma não inicializada.", Assert.Throws<Exception>(() => Sample.SignIn(page, "demo", "demo")).Message);
        }

        [Fact]
        public void WindowsSignInUsesTheLinkedUserAndLocksTheFields()
        {
            var context = new Context(null);
            var page = Sample.Page(context);
            var check = Sample.Find<CheckBox>(page, "chkWinAuth");
            // Checking Windows authentication fills the user field with the Windows account name
            // and disables both fields. CanGoNext then signs in as the ERP user linked to that
            // account, demo here.
            check.Checked = true;
            Assert.Equal(Environment.UserName, Sample.Find<TextBox>(page, "txtUserName").Text);
            Assert.False(Sample.Find<TextBox>(page, "txtUserName").Enabled || Sample.Find<TextBox>(page, "txtPassword").Enabled);
            Assert.True(page.CanGoNext());
            Assert.Equal("demo", context.Parameters.UserName);

            // Unchecking restores both fields for typed credentials.
            check.Checked = false;
            Assert.True(Sample.Find<TextBox>(page, "txtUserName").Enabled && Sample.Find<TextBox>(page, "txtPassword").Enabled);
        }

        [Fact]
        public void NoLoginWarns()
        {
            var page = Sample.Page(new Context(null));
            var result = true;
            // A blank login shows an "Aviso" warning and SignIn returns false rather than
            // throwing.
            Assert.Equal("Aviso", Sample.CloseMessageBox(() => result = Sample.SignIn(page, " ", "demo")));
            Assert.False(result);
        }
    }
}
