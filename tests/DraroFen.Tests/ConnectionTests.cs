using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TALRORELLink;
using Xunit;
using static DraroFen.Tests.Kit;

namespace DraroFen.Tests
{
    // Connecting, disconnecting and the device poll, through FrmMain against the
    // in-process device stand-in; hid-standin.txt beside the tests says what is plugged in.
    public class ConnectionTests
    {
        private static readonly string PlugFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hid-standin.txt");

        /// <summary>
        /// Entries are (English text, English text, Chinese text, connected flag, model path).
        /// Index 0 is Pro Link and index 1 is ESC, as Main builds them.
        /// </summary>
        private static List<(string t1, string t2, string t3, int n, string path)> Items(FrmMain main) => Field<List<(string t1, string t2, string t3, int n, string path)>>(main, "sb_items");

        // FrmMain as its Load leaves it, with device ("ESC" or "Pro Link") chosen, plugged as plug says.
        private static FrmMain Main(string device, string plug)
        {
            // The plug file is written before the form exists, so anything the form probes at
            // construction already sees this state.
            File.WriteAllText(PlugFile, plug);
            // Constructed but never shown, so Load does not run and only the fields set below
            // frame the test.
            var main = new FrmMain();
            // Reading Handle creates the native window without showing the form.
            var handle = main.Handle;
            // Replaces the form's device list so that both entries start unconnected (n = 0) with
            // no model path, whatever the form loaded itself.
            SetField(main, "sb_items", new List<(string t1, string t2, string t3, int n, string path)> { ("Pro Link", "Pro Link", "编程盒", 0, ""), ("ESC", "ESC", "车类电调", 0, "") });
            // The device drop-down's Tag holds the chosen device name, and that Tag is what
            // OpenClick acts on.
            Field<Control>(main, "sbtn_cmb_sb").Tag = device;
            return main;
        }

        // Runs act, noting and closing each message box it shows.
        internal static List<string> Said(Action act)
        {
            // Stays empty when act raises no message box.
            var said = new List<string>();
            // A Windows Forms timer ticks on the UI thread, inside whichever message loop is
            // running, including a modal box's own ShowDialog loop. It can therefore close the box
            // that act is blocked on.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.OfType<FrmMessageBox>().ToList())
                    {
                        // Each box is expected to hold exactly one Label. Single throws if there
                        // are none or several.
                        said.Add(box.Controls.OfType<Label>().Single().Text);
                        // Closing the box ends its ShowDialog, so act can carry on.
                        box.Close();
                    }
                };
                timer.Start();
                act();
            }
            return said;
        }

        [Fact]
        public void EscConnectTakesModelAndVersionsFromTheEscAndReadsItsParameters()
        {
            try
            {
                var main = Main("ESC", "ESC");
                // OpenClick only starts the read on backgroundWorker1, so an empty message list
                // here only shows that the connect itself raised nothing.
                Assert.Empty(Said(() => Call(main, "OpenClick")));
                var worker = Field<BackgroundWorker>(main, "backgroundWorker1");
                // Waits up to 20 seconds, pumping messages in 10 ms steps so that the worker's
                // completion can run on the UI thread.
                var end = DateTime.Now.AddSeconds(20);
                while (worker.IsBusy && DateTime.Now < end) Pump(10);
                Assert.False(worker.IsBusy);
                Assert.Equal("Fermer", Field<Control>(main, "sbtn_link").Text);
                Assert.True(Field<Control>(main, "sbtn_link").Enabled);
                Assert.Equal(("20", "125", "CAR_C100_20"), (Field<string>(main, "YJBanBen"), Field<string>(main, "RJBanBen"), Field<string>(main, "xinghao")));
                // A successful connect marks the ESC entry as connected and stores the model in
                // its path slot.
                Assert.Equal((1, "CAR_C100_20"), (Items(main)[1].n, Items(main)[1].path));
            }
            finally { File.Delete(PlugFile); }
        }

        [Fact]
        public void EscConnectWithNoEscOnTheBoxSaysItCannotOpenAndStaysOpenable()
        {
            try
            {
                var main = Main("ESC", "BOX");
                Assert.Equal(new[] { "Impossible d'ouvrir le périphérique USB !" }, Said(() => Call(main, "OpenClick")));
                Assert.Equal("Ouvrir", Field<Control>(main, "sbtn_link").Text);
                // The ESC entry stays unconnected after the failure.
                Assert.Equal(0, Items(main)[1].n);
            }
            finally { File.Delete(PlugFile); }
        }

        [Fact]
        public void ProLinkConnectNeedsNoEsc()
        {
            try
            {
                // The same "BOX" state that made the ESC connect fail is enough for Pro Link.
                var main = Main("Pro Link", "BOX");
                Assert.Empty(Said(() => Call(main, "OpenClick")));
                Assert.Equal("Fermer", Field<Control>(main, "sbtn_link").Text);
                // The model lands on entry 0 here, because that is the entry of the chosen device.
                Assert.Equal((1, "CAR_C100_20"), (Items(main)[0].n, Items(main)[0].path));
            }
            finally { File.Delete(PlugFile); }
        }

        [Fact]
        public void CloseDisconnectsAndForgetsTheModel()
        {
            try
            {
                var main = Main("Pro Link", "ESC");
                // The first call connects and the second, on a connected form, disconnects. No
                // wait is needed between them, unlike the ESC path, which starts a worker.
                Call(main, "OpenClick");
                Call(main, "OpenClick");
                Assert.Equal("Ouvrir", Field<Control>(main, "sbtn_link").Text);
                // Disconnecting clears the model to an empty string and marks the entry as
                // unconnected.
                Assert.Equal("", Field<string>(main, "xinghao"));
                Assert.Equal(0, Items(main)[0].n);
            }
            finally { File.Delete(PlugFile); }
        }

        [Fact]
        public void DevicePollKeepsTheConnectionWhilePluggedAndDropsItWhenUnplugged()
        {
            try
            {
                var main = Main("ESC", "ESC");
                // Sets the connected caption directly instead of connecting, so only timer2_Tick's
                // own check of the device is under test.
                Field<Control>(main, "sbtn_link").Text = "Fermer";
                Call(main, "timer2_Tick", null, EventArgs.Empty);
                Assert.Equal("Fermer", Field<Control>(main, "sbtn_link").Text);
                // Unplugging between ticks. The next poll must notice the missing device and go
                // back to the "Ouvrir" caption.
                File.WriteAllText(PlugFile, "NONE");
                Call(main, "timer2_Tick", null, EventArgs.Empty);
                Assert.Equal("Ouvrir", Field<Control>(main, "sbtn_link").Text);
            }
            finally { File.Delete(PlugFile); }
        }

        [Fact]
        public void LinkWritesToABoxPluggedInAfterAFailedConnect()
        {
            try
            {
                File.WriteAllText(PlugFile, "NONE");
                // The two numbers are the USB vendor and product ids passed on to the HID layer,
                // as Frame in ParameterTests also passes them.
                var hid = new HidCommunication(0x28E9, 0x128A);
                // Connect fails while nothing is plugged.
                Assert.False(hid.Connect());
                File.WriteAllText(PlugFile, "ESC");
                // Write must find the newly plugged device by itself, with no second Connect. The
                // frame follows the layout Frame builds: 0x01, length 4, command 0xC0, then the
                // byte sum 0x01+0x04+0xC0 = 0xC5.
                Assert.True(hid.Write(new byte[] { 0x01, 0x04, 0xC0, 0xC5 }));
                // The reply is expected as exactly these three bytes.
                Assert.Equal(new byte[] { 0x05, 0xC0, 0x01 }, hid.Read());
            }
            finally { File.Delete(PlugFile); }
        }

        [Fact]
        public void MouseStillForFiveMinutesWhileConnectedRemindsToDisconnectTheBattery()
        {
            var main = Main("ESC", "ESC");
            Field<Control>(main, "sbtn_link").Text = "Fermer";
            // Setting the remembered point to the current cursor position makes the tick see an
            // unmoved mouse.
            main.mousePoint = Control.MousePosition;
            // Five minutes in milliseconds divided by the tick interval gives the tick count that
            // stands for five minutes. With a 1000 ms interval this would be 300. Setting
            // Timecycle to that count means a single tick reaches the limit.
            main.Timecycle = 300000 / Field<System.Windows.Forms.Timer>(main, "checkMouseTimer").Interval;
            // The reminder shows only while the link caption reads "Fermer", which is set just
            // above.
            Assert.Equal(new[] { "S'il vous plaît déconnecter la batterie ou éteindre l'ESC !" }, Said(() => Call(main, "checkMouseTimer_Tick", null, EventArgs.Empty)));
            File.Delete(PlugFile);
        }
    }
}
