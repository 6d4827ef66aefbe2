/*
 * Checks FrmMain's visible shell after Show: its start state, window dragging, language switching
 * and the device drop-down. Each test shows a real FrmMain, pumps messages so that Load and the
 * MDI home page can run, and then clicks buttons or calls private handlers by reflection. The
 * texts asserted are the French defaults, or the English ones after a switch.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;
using static DraroFen.Tests.Kit;

namespace DraroFen.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// All the main window's buttons are DevExpress SimpleButtons held in private fields.
        /// </summary>
        private static SimpleButton Button(FrmMain main, string name) => Field<SimpleButton>(main, name);

        /// <summary>
        /// Item texts in the panel's Controls order, which is the order the asserts expect.
        /// </summary>
        private static string[] Items(Control panel) => panel.Controls.Cast<Control>().Select(c => c.Text).ToArray();

        [Fact]
        public void StartShowsTheDisconnectedWindowWithHomeAndTheHeadBarMovesIt()
        {
            using (var main = new FrmMain())
            {
                main.Show();
                // Gives Load and the opening of the home MDI child time to run before the form is
                // inspected.
                Pump(200);
                Assert.Contains(All(main.MdiChildren.OfType<FrmHome>().Single()), c => c.Text == "Aucun appareil connecté");
                // Only the first of the seven menu buttons shows while disconnected.
                Assert.Equal(new[] { true, false, false, false, false, false, false }, Enumerable.Range(1, 7).Select(i => Button(main, "sbtn_menu" + i).Visible));
                Assert.Equal(("Pro Link", "Ouvrir"), (Button(main, "sbtn_cmb_sb").Text, Button(main, "sbtn_link").Text));
                // A pixel well inside the status button image is sampled.
                var led = ((Bitmap)Button(main, "sbtn_status").ImageOptions.Image).GetPixel(10, 10);
                // A red LED would have R different from G.
                Assert.Equal(led.R, led.G); // grey LED: off
                Assert.All(new[] { "sbtn_cmb_model", "sbtn_cmb_tb", "sbtn_save", "sbtn_reset" }, b => Assert.False(Button(main, b).Enabled));

                var before = main.PointToScreen(Point.Empty);
                // The drag starts at (10, 10) in the head bar and moves to (60, 30), so the window
                // must move by (50, 20).
                Call(main, "p_Head_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Call(main, "p_Head_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 60, 30, 0));
                Call(main, "p_Head_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 60, 30, 0));
                Assert.Equal(new Point(before.X + 50, before.Y + 20), main.Location);
            }
        }

        [Fact]
        public void PickingALanguageSetsTheWindowTextsAndReopensHomeInIt()
        {
            using (var main = new FrmMain())
            {
                main.Show();
                Pump(200);
                Button(main, "sbtn_language").PerformClick();
                var languages = Field<PanelControl>(main, "p_group_lang");
                // Controls[1] below is therefore English(UK).
                Assert.Equal(new[] { "Français", "English(UK)" }, Items(languages));
                // Kept so that the test can check that a new home page replaces it.
                var home = main.MdiChildren.Single();

                Call(main, "sbtn_lang_item_Click", languages.Controls[1], EventArgs.Empty);

                Assert.Equal("English(UK)", main.language);
                Assert.Equal(new[] { "Home", "General Settings", "Throttle Control", "Brake Control", "Timing Angle", "Data Record", "Firmware Update" },
                    Enumerable.Range(1, 7).Select(i => Button(main, "sbtn_menu" + i).Text));
                Assert.Equal(("Open", "Mode Selection", "Save", "Reset"), (Button(main, "sbtn_link").Text, Button(main, "sbtn_cmb_model").Text, Button(main, "sbtn_save").Text, Button(main, "sbtn_reset").Text));
                Assert.Equal("Official website", Field<LinkLabel>(main, "linkLabel1").Text);
                // Switching the language replaces the home child instead of re-labelling it.
                Assert.NotSame(home, main.MdiChildren.Single());
                Assert.Contains(All(main.MdiChildren.Single()), c => c.Text == "No device connected");
                // The tool drop-down is disabled while disconnected, as the start test asserts, so
                // it is enabled by hand before it can be clicked.
                Button(main, "sbtn_cmb_tb").Enabled = true;
                Button(main, "sbtn_cmb_tb").PerformClick();
                Assert.Equal(new[] { "Export params", "Import params" }, Items(Field<PanelControl>(main, "p_group_tb")));
            }
        }

        [Fact]
        public void DeviceDropDownOpensUnderItsButtonSwitchesTheDeviceAndHidesWhenTheMouseLeaves()
        {
            using (var main = new FrmMain())
            {
                main.Show();
                Pump(200);
                var button = Button(main, "sbtn_cmb_sb");
                var panel = Field<PanelControl>(main, "p_group_sb");
                button.PerformClick();
                Assert.True(panel.Visible);
                // The panel's top must lie within 20 px of the button's bottom, measured in the
                // panel's parent coordinates, which is why the button's parent offset is added.
                Assert.InRange(panel.Top, button.Parent.Top + button.Bottom - 20, button.Parent.Top + button.Bottom + 20);
                Assert.Equal(new[] { "Pro Link", "ESC" }, Items(panel));

                // Controls[1] is "ESC" per the assert above. Picking it stores the name in the
                // button's Tag and closes the panel.
                Call(main, "sbtn_sb_item_Click", panel.Controls[1], EventArgs.Empty);
                Assert.Equal("ESC", button.Tag);
                Assert.False(panel.Visible);

                button.PerformClick();
                // The cursor is moved near the window's bottom-right corner, well away from the
                // panel, so the leave handler sees the mouse outside it.
                Cursor.Position = main.PointToScreen(new Point(main.ClientSize.Width - 5, main.ClientSize.Height - 5));
                Call(main, "Container_MouseLeave", panel, EventArgs.Empty);
                // The test allows up to a second for the panel to hide after the leave.
                Pump(1000);
                Assert.False(panel.Visible);
            }
        }
    }
}
