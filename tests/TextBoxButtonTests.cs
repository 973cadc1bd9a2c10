/*
 * Checks that the button inside a TextBoxButton and the F4 key raise its OnButtonClick event while
 * F3 does not, and that the button keeps to the right edge as the box widens.
 */
using System;
using System.Windows.Forms;
using DRAROTRO.HumanResources.ComunicaSegSocial.Controls;
using Xunit;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Tests
{
    public class TextBoxButtonTests
    {
        class Probe : TextBoxButton
        {
            /// <summary>
            /// OnKeyDown is protected, so this subclass lets the test send keys.
            /// </summary>
            public void Press(Keys key) => OnKeyDown(new KeyEventArgs(key));
        }

        [Fact]
        public void ButtonAndF4RaiseOnButtonClick()
        {
            using (var form = new Form())
            {
                var box = new Probe();
                form.Controls.Add(box);
                // PerformClick raises Click only when the button can be selected, which needs the
                // form shown.
                form.Show();
                var clicks = 0;
                box.OnButtonClick += (s, e) => clicks++;

                ((Button)box.Controls["btn"]).PerformClick();
                box.Press(Keys.F4);
                box.Press(Keys.F3);
                // F3 adds nothing, leaving the button click and F4.
                Assert.Equal(2, clicks);
            }
        }

        [Fact]
        public void ButtonFollowsTheRightEdge()
        {
            var box = new TextBoxButton();
            var button = box.Controls["btn"];
            box.Width = 200;
            // With a client height of 20, the button sits at left 173 and is 24 wide.
            Assert.Equal(200 - box.ClientSize.Height - 7, button.Left);
            Assert.Equal(box.ClientSize.Height + 4, button.Width);
        }
    }
}
