/*
 * Wizard form that holds an ordered list of pages and an index to the current one. ShowCurrentPage
 * puts that page into the panel and refreshes the header, the side image and the Back button from
 * it. GoNext and GoBack change the index; they run from the buttons and are also reachable by the
 * pages through INavigator. The form is passed to the pages as their navigator, and the Context is
 * built around it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRAROTRO.HumanResources.ComunicaSegSocial.Entities;
using DRAROTRO.HumanResources.ComunicaSegSocial.Pages;

namespace DRAROTRO.HumanResources.ComunicaSegSocial
{
    /// <summary>
    /// The wizard window: shows one page at a time and moves between them.
    /// </summary>
    internal partial class Wizard : Form, INavigator
    {
        private readonly List<PageBase> _pages;
        private int _current;

        public Wizard()
        {
            InitializeComponent();
            var context = new Context(this);
            // The Context is built from this form first, so the page gets both. With Installation
            // as the only page, a successful Next on it closes the wizard.
            _pages = new List<PageBase> { new Installation(context, this) };
        }

        /// <summary>
        /// Valid only while _current stays between 0 and Count-1, which GoNext and GoBack keep.
        /// </summary>
        public PageBase CurrentPage => _pages[_current];

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowCurrentPage();
        }

        private void ShowCurrentPage()
        {
            // Clearing the panel does not dispose the old page, and the list still holds it, so
            // returning to a page shows the same instance with its entered values.
            panelPage.Controls.Clear();
            CurrentPage.Dock = DockStyle.Fill;
            panelPage.Controls.Add(CurrentPage);
            CurrentPage.ShowPage();
            lblTop.Text = CurrentPage.TopText();
            picSide.Image = CurrentPage.GetBackGroundImage();
            picSide.BackColor = CurrentPage.GetBackGroundColor();
            btnBack.Enabled = _current > 0;
        }

        /// <summary>
        /// Moves on only when the page allows it; past the last page the wizard closes with OK. An
        /// error from the page is shown and the page stays.
        /// </summary>
        public void GoNext()
        {
            try
            {
                if (!CurrentPage.CanGoNext())
                {
                    return;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, @"Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // With one page, _current 0 equals Count-1 (0), so the first successful Next sets OK
            // and closes.
            if (_current == _pages.Count - 1)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            _current++;
            ShowCurrentPage();
        }

        public void GoBack()
        {
            if (_current > 0)
            {
                _current--;
                ShowCurrentPage();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            GoNext();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            GoBack();
        }
    }
}
