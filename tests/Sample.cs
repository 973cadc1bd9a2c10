using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRAROTRO.HumanResources.ComunicaSegSocial.Entities;
using DRAROTRO.HumanResources.ComunicaSegSocial.Pages;
using Xunit;

// The install folders are named by environment variables, which the whole process shares.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Tests
{
    /// <summary>
    /// The ERP stand-in's sample install folders, and the Installation page joined as the wizard
    /// joins it. The sample links the Windows account root to the user demo.
    /// </summary>
    static class Sample
    {
        public static readonly string Executive = Folder("Executive");
        public static readonly string Professional = Folder("Professional");

        static string Folder(string line) =>
            Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Erp/Dados", line));

        public static void UseFolders(string executive, string professional)
        {
            Environment.SetEnvironmentVariable("PERCURSOSGE100", executive);
            Environment.SetEnvironmentVariable("PERCURSOSGP100", professional);
        }

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>The page shown, with the product line at that index and the instance picked.</summary>
        public static Installation Page(Context context, int product = 0, string instance = "DEFAULT")
        {
            UseFolders(Executive, Professional);
            var page = new Installation(context, null) { BindingContext = new BindingContext() };
            page.ShowPage();
            Find<ComboBox>(page, "cmbProduct").SelectedIndex = product;
            Find<ComboBox>(page, "cmbInstance").SelectedItem = instance;
            return page;
        }

        /// <summary>Types the login and password and asks the page to go on.</summary>
        public static bool SignIn(Installation page, string user, string password)
        {
            Find<TextBox>(page, "txtUserName").Text = user;
            Find<TextBox>(page, "txtPassword").Text = password;
            return page.CanGoNext();
        }

        /// <summary>Signed in as demo, by default on the Executive DEFAULT instance.</summary>
        public static Context SignedIn(int product = 0, string instance = "DEFAULT")
        {
            var context = new Context(null);
            SignIn(Page(context, product, instance), "demo", "demo");
            return context;
        }

        /// <summary>Runs the action and closes the message box that it shows; gives the box's caption.</summary>
        public static string CloseMessageBox(Action action)
        {
            string caption = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box != null)
                {
                    timer.Stop();
                    caption = box.Text;
                    box.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return caption;
        }
    }
}
