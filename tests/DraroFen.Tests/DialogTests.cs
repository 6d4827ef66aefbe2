/*
 * Exercises the message, yes/no and rename-mode dialogs modally. Each test drives the dialog from
 * its own Shown handler or a UI timer, clicks buttons through PerformClick, and reads the outcome
 * back from the dialog or from the FrmMain it edits. Guard timers close a dialog that fails to
 * close itself, so a wrong result shows up as a failed assert rather than a hung test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using TALRORELLink;
using Xunit;

namespace DraroFen.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Gives FrmMain a known three-mode list of (English, English, Chinese) names.
        /// FrmUpdateModel edits this list by index.
        /// </summary>
        private static FrmMain MainWithModes()
        {
            var main = new FrmMain();
            main.tb_modelitems = new List<(string t1, string t2, string t3)> { ("Mode 1", "Mode 1", "模式1"), ("Mode 2", "Mode 2", "模式2"), ("Mode 3", "Mode 3", "模式3") };
            return main;
        }

        [Fact]
        public void MessageBoxShowsOkOfItsLanguageAndClosesItselfAfterItsTime()
        {
            // The last argument is the display time. With 1 the test expects the box to close
            // itself after roughly a second.
            var frm = new FrmMessageBox("中文", "文件保存成功！", 1);
            string caption = null;
            // The OK caption is read on Shown, while the box is still open and shows its
            // language's text.
            frm.Shown += (s, e) => caption = frm.Controls.OfType<Button>().Single().Text;
            // This guard closes the box after 6 seconds if it never closes itself, so that
            // ShowDialog always returns.
            var guard = new Timer { Interval = 6000 };
            guard.Tick += (s, e) => { guard.Stop(); frm.Close(); };
            guard.Start();
            var sw = Stopwatch.StartNew();
            frm.ShowDialog();
            guard.Stop();
            Assert.Equal("确定", caption);
            // With a self-close time of 1, the elapsed time must lie between 0.8 and 4 seconds. A
            // box closed only by the 6-second guard fails this check.
            Assert.InRange(sw.ElapsedMilliseconds, 800, 4000);
        }

        [Fact]
        public void MessageBoxButtonsGivesYesOnlyWhenYesIsClicked()
        {
            var yes = new FrmMessageBoxButtons("Français", "Vous êtes sûr de vouloir importer ?");
            // Clicks the "Oui" button as soon as the box is shown.
            yes.Shown += (s, e) => yes.Controls.OfType<Button>().Single(b => b.Text == "Oui").PerformClick();
            yes.ShowDialog();
            Assert.Equal("Yes", yes.dialogResult);

            var closed = new FrmMessageBoxButtons("Français", "Vous êtes sûr de vouloir importer ?");
            closed.Shown += (s, e) => closed.Close();
            closed.ShowDialog();
            // Closing the box without clicking a button leaves dialogResult as "No".
            Assert.Equal("No", closed.dialogResult);
        }

        [Fact]
        public void UpdateModelOkRenamesAllThreeSlotsOfItsMode()
        {
            var main = MainWithModes();
            // The "1" is the index into tb_modelitems, so this dialog edits "Mode 2".
            var frm = new FrmUpdateModel("English(UK)", "1", main);
            string shown = null;
            frm.Shown += (s, e) =>
            {
                var box = frm.Controls.OfType<TextBox>().Single();
                shown = box.Text;
                // Surrounding spaces are put in on purpose. The asserts below expect them trimmed
                // away.
                box.Text = "  Qualif  ";
                frm.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            };
            frm.ShowDialog();
            Assert.Equal("Mode 2", shown);
            // The one trimmed name replaces all three slots, Chinese slot included.
            Assert.Equal(("Qualif", "Qualif", "Qualif"), main.tb_modelitems[1]);
            // The other modes are untouched.
            Assert.Equal(("Mode 1", "Mode 1", "模式1"), main.tb_modelitems[0]);
            Assert.True(main.IsUpdateModelOK);
        }

        [Fact]
        public void UpdateModelRefusesAnEmptyNameAndStaysOpen()
        {
            var main = MainWithModes();
            var frm = new FrmUpdateModel("Français", "0", main);
            string message = null;
            bool openAfter = false;
            int ticks = 0;
            // The timer is needed because clicking OK opens a modal message box, and PerformClick
            // does not return until that box closes.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.OfType<FrmMessageBox>().FirstOrDefault();
                // On the first tick that finds the box, the test notes its text and closes it.
                if (box != null)
                {
                    message = box.Controls.OfType<Label>().Single().Text;
                    box.Close();
                }
                else if (message != null || ++ticks > 20)
                {
                    timer.Stop();
                    openAfter = frm.Visible;
                    frm.Close();
                }
            };
            frm.Shown += (s, e) =>
            {
                // A lone space counts as empty, so the name check trims before it tests.
                frm.Controls.OfType<TextBox>().Single().Text = " ";
                // The timer is started before the click, because the click blocks until the
                // message box is dealt with.
                timer.Start();
                frm.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            };
            frm.ShowDialog();
            timer.Stop();
            Assert.Equal("Le nom ne peut pas être vide !", message);
            Assert.True(openAfter);
            Assert.Equal(("Mode 1", "Mode 1", "模式1"), main.tb_modelitems[0]);
            Assert.False(main.IsUpdateModelOK);
        }
    }
}
