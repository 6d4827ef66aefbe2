using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static DraroFen.Tests.Kit;

namespace DraroFen.Tests
{
    // Firmware update page, against stubs/FirmwareServer started on the address of the
    // FirmwareServer setting of DraroFen.Tests.dll.config and the in-process device stand-in.
    public class FirmwareTests
    {
        private const string Model = "CAR_C100_20";

        // The firmware server stand-in (FirmwareServer.exe, beside the tests) on a temp folder holding <Model>/<files>.
        private sealed class Server : IDisposable
        {
            /// <summary>
            /// The running stub server. Dispose kills it.
            /// </summary>
            private readonly Process process;
            /// <summary>
            /// A unique temp root, so that parallel runs or leftovers from earlier runs do not
            /// collide.
            /// </summary>
            private readonly string folder;
            public Server(params string[] files)
            {
                folder = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(folder, Model));
                foreach (string f in files)
                    File.WriteAllBytes(Path.Combine(folder, Model, f), Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray());
                if (files.Contains("125_LORLEDEX.bin"))
                    File.SetLastWriteTime(Path.Combine(folder, Model, "125_LORLEDEX.bin"), new DateTime(2025, 3, 14, 10, 20, 30));
                // Only the port is taken from the configured server URL. The stub listens on that
                // port, and the page itself uses the full URL.
                int port = new Uri(ConfigurationManager.AppSettings["FirmwareServer"]).Port;
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FirmwareServer.exe");
                // Standard output is redirected so that the line below can wait on it.
                process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" \"{folder}\" {port}") { UseShellExecute = false, RedirectStandardOutput = true });
                // ReadLine blocks until the server prints its first line, so the page cannot query
                // it before it is listening.
                process.StandardOutput.ReadLine(); // "Firmware server on ..." once it listens
            }
            /// <summary>
            /// Kill comes before the folder is deleted, so the server no longer holds any files in
            /// it.
            /// </summary>
            public void Dispose() { process.Kill(); process.WaitForExit(); Directory.Delete(folder, true); }
        }

        // Answers the page's modal windows as a user would: picks Pick in FrmVersionSelect, notes and closes each FrmMessageBox.
        private sealed class User : IDisposable
        {
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            /// <summary>
            /// Exceptions from UI-thread handlers. WaitUntil stops as soon as one arrives and fails
            /// on it.
            /// </summary>
            private readonly List<Exception> errors = new List<Exception>();
            public readonly List<string> Said = new List<string>();
            /// <summary>
            /// The button text to click in FrmVersionSelect. It must be set before that window
            /// opens.
            /// </summary>
            public string Pick;
            public User()
            {
                // Unhandled exceptions in UI-thread event handlers are reported through
                // ThreadException instead of escaping the pump, so they are collected here.
                Application.ThreadException += OnError;
                timer.Tick += (s, e) =>
                {
                    // The list is copied first, because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Message boxes can nest their labels, so All walks the whole control tree
                        // and the label texts are joined with spaces.
                        if (f is TALRORELLink.FrmMessageBox) { Said.Add(string.Join(" ", All(f).OfType<Label>().Select(c => c.Text))); f.Close(); }
                        else if (f is FrmVersionSelect) All(f).OfType<Button>().First(b => b.Text == Pick).PerformClick();
                    }
                };
                timer.Start();
            }
            private void OnError(object sender, ThreadExceptionEventArgs e) => errors.Add(e.Exception);
            public void WaitUntil(Func<bool> done)
            {
                // Waits up to 60 seconds, pumping messages every 10 ms. It stops early when done()
                // is true or when any UI exception has been recorded.
                var end = DateTime.Now.AddSeconds(60);
                while (!done() && errors.Count == 0 && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
                // Errors are checked before done(), so a handler exception is reported in place of
                // a plain time-out.
                Assert.Empty(errors);
                Assert.True(done(), "timed out");
            }
            public void Dispose() { timer.Dispose(); Application.ThreadException -= OnError; }
        }

        /// <summary>
        /// The button control is passed as the handler's sender, as a real click would pass it.
        /// </summary>
        private static void Click(FrmFirmwareUpdate page, string handler, string button) => Call(page, handler, Field<Control>(page, button), EventArgs.Empty);

        // Opens the page as FrmMain does for a connected device ("ESC" or "Pro Link") and waits for its version list.
        private static FrmFirmwareUpdate Open(User user, string device)
        {
            // Pass the same device name for all three text slots, connected flag 1 and the model
            // as path, with the fixed hardware and software versions.
            var page = new FrmFirmwareUpdate("Firmware Update", "固件升级", "Français", (device, device, device, 1, Model), device, "V2.0", "V1.2.5", Model);
            var load = Field<BackgroundWorker>(page, "backgroundWorker_load");
            bool loaded = false, completed = false;
            // Both flags are needed. IsBusy is already false before the worker starts, so a test
            // of IsBusy alone could pass before Load has run.
            page.Load += (s, e) => loaded = true;
            load.RunWorkerCompleted += (s, e) => completed = true; // runs only when the page's own handler did not throw
            page.Show();
            user.WaitUntil(() => loaded && !load.IsBusy);
            Assert.True(completed);
            return page;
        }

        // Picks the version in FrmVersionSelect, Upgrade, Download; waits for the upgrade worker's answer.
        private static void Upgrade(User user, FrmFirmwareUpdate page, string version)
        {
            // Set before the drop-down opens, so the User timer knows which button to click in
            // FrmVersionSelect.
            user.Pick = version;
            Click(page, "sbtn_cmb_v1_Click", "sbtn_cmb_v1");
            Click(page, "sbtn_update_Click", "sbtn_update");
            Click(page, "sbtn_down_Click", "sbtn_down");
            // Done once a message has appeared and the upgrade worker has finished. A message
            // alone may come before the worker ends.
            user.WaitUntil(() => user.Said.Count > 0 && !Field<BackgroundWorker>(page, "backgroundWorker_do").IsBusy);
        }

        [Fact]
        public void OpenListsTheServersVersionsAndTheDateOfTheCurrentFirmware()
        {
            using (new Server("125_LORLEDEX.bin", "130_LORLEDEX.bin"))
            using (var user = new User())
            using (var page = Open(user, "ESC"))
            {
                // The drop-down's Tag holds the version list. Its fourth item is the text shown.
                var items = (List<(string v1, string v2, string v3, string v4, string v5)>)Field<Control>(page, "sbtn_cmb_v1").Tag;
                // The list runs newest first. A file named 130_LORLEDEX.bin is shown as "LORLEDEX
                // V1.3.0".
                Assert.Equal(new[] { "LORLEDEX V1.3.0", "LORLEDEX V1.2.5" }, items.Select(i => i.v4));
                Assert.Equal("ESC", Field<Control>(page, "sbtn_cmb_v3").Text);
                // The current version passed to the constructor.
                Assert.Equal("V1.2.5", Field<Control>(page, "sbtn_cmb_v5").Text);
                Assert.Equal("2025-03-14", Field<Control>(page, "sbtn_cmb_v6").Text);
                // The page's labels are also expected in the sysConfig table of the shared SQLite
                // store, queried through ParameterTests.Sql.
                Assert.Equal("可用版本", ParameterTests.Sql($"SELECT items_c FROM sysConfig where shebei='ESC' and xinghao='{Model}' and items_e='Available versions'").Rows[0][0]);
            }
        }

        [Fact]
        public void EscUpgradeSendsThePickedFileAndTheEscConfirmsIt()
        {
            using (new Server("125_LORLEDEX.bin", "130_LORLEDEX.bin"))
            using (var user = new User())
            using (var page = Open(user, "ESC"))
            {
                Upgrade(user, page, "LORLEDEX V1.3.0");
                Assert.Equal(new[] { "Mise à niveau réussie !" }, user.Said);
                // A full bar means the whole file went through.
                Assert.Equal(100, Field<ProgressBar>(page, "progressBar1").Value);
            }
        }

        [Fact]
        public void ProLinkUpgradeSaysCompletedAndShowsTheNewVersion()
        {
            // Holds a third version, 131, which the test does not pick, so the result must follow
            // the pick and not the newest file.
            using (new Server("125_LORLEDEX.bin", "130_LORLEDEX.bin", "131_LORLEDEX.bin"))
            using (var user = new User())
            using (var page = Open(user, "Pro Link"))
            {
                Upgrade(user, page, "LORLEDEX V1.3.0");
                Assert.Equal(new[] { "Mise à niveau terminée" }, user.Said);
                // For Pro Link, the current-version field takes the picked version after the
                // upgrade.
                Assert.Equal("V1.3.0", Field<Control>(page, "sbtn_cmb_v5").Text);
            }
        }

        [Fact]
        public void NoFirmwareForTheModelMakesUpgradeSayVersionError()
        {
            // The model folder exists but has no files, so the version list is empty.
            using (new Server())
            using (var user = new User())
            using (var page = Open(user, "ESC"))
            {
                // Upgrade is clicked with no version picked. The page answers with this single
                // message.
                Click(page, "sbtn_update_Click", "sbtn_update");
                Assert.Equal(new[] { "Erreur de version, s'il vous plaît confirmer et essayer à nouveau !" }, user.Said);
            }
        }

        [Fact]
        public void WithoutTheServerThePageOpensWithNoVersions()
        {
            // No Server is started, so nothing listens on the configured port.
            using (var user = new User())
            using (var page = Open(user, "ESC"))
            {
                Assert.True(page.Visible);
                // A failed load leaves the version list unset and opens no message box.
                Assert.Null(Field<Control>(page, "sbtn_cmb_v1").Tag);
                Assert.Empty(user.Said);
                // GetResult itself throws WebException when the server cannot be reached, so the
                // page must absorb that error during its load.
                Assert.Throws<System.Net.WebException>(() => FrmFirmwareUpdate.GetResult(ConfigurationManager.AppSettings["FirmwareServer"] + "/app/v1/device/firmware/getDevice/history?model=" + Model, null, "Get", null));
            }
        }

        [Fact]
        public void UnpluggedBeforeDownloadSaysSoAndCancelHidesTheProgressPanel()
        {
            string plug = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hid-standin.txt");
            using (new Server("125_LORLEDEX.bin", "130_LORLEDEX.bin"))
            using (var user = new User())
            using (var page = Open(user, "ESC"))
            {
                try
                {
                    // The device is unplugged only for the upgrade. The finally below removes the
                    // file so that later tests start with the default state.
                    File.WriteAllText(plug, "NONE");
                    Upgrade(user, page, "LORLEDEX V1.3.0");
                }
                finally
                {
                    File.Delete(plug);
                }
                Assert.Equal(new[] { "Impossible d'ouvrir le périphérique USB !" }, user.Said);
                // After the failure, Cancel must hide the progress panel.
                Click(page, "sbtn_cancel_Click", "sbtn_cancel");
                Assert.False(Field<Control>(page, "p_progressBar").Visible);
            }
        }
    }
}
