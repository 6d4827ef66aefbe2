using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HidLibrary;
using TALRORELLink;
using Xunit;
using static DraroFen.Tests.Kit;

namespace DraroFen.Tests
{
    // Parameter pages, Save/Reset, data record, export/import, and the read after connecting.
    // Each test puts back the sysConfig values and device values it changed.
    public class ParameterTests : IDisposable
    {
        private const string Model = "CAR_C100_20";
        /// <summary>
        /// The page-constructor tuple for a connected ESC of this model.
        /// </summary>
        private static readonly (string, string, string, int, string) Esc = ("ESC", "ESC", "车类电调", 1, Model);
        /// <summary>
        /// Columns the tests can change, keyed by id, for Dispose to write back.
        /// </summary>
        private readonly DataTable saved;
        /// <summary>
        /// The original device value of each code the test changed, recorded before its first write
        /// only.
        /// </summary>
        private readonly Dictionary<byte, int> device = new Dictionary<byte, int>();
        private readonly List<string> said = new List<string>();
        /// <summary>
        /// Checks for open dialogs every 200 ms.
        /// </summary>
        private readonly Timer user = new Timer { Interval = 200 };
        /// <summary>
        /// The button text to click in FrmMessageBoxButtons ("Non" in the reset-no test), and the
        /// path typed into file dialogs.
        /// </summary>
        private string answer = "Oui", file;

        public ParameterTests()
        {
            saved = Sql("SELECT id,V_D,V_R,V_L,UP_T,editTime FROM sysConfig");
            // Plays the user at the program's modal dialogs: notes and closes messages,
            // answers Yes/No questions, and types `file` into the file dialogs.
            user.Tick += (s, e) =>
            {
                // The list is copied, because closing a form changes OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is FrmMessageBox)
                    {
                        said.Add(f.Controls.OfType<Label>().Single().Text);
                        f.Close();
                    }
                    else if (f is FrmMessageBoxButtons)
                    {
                        // Single throws if the question box has no button with this text.
                        f.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick();
                    }
                    else if (f.GetType().Assembly == typeof(Form).Assembly && f.Modal)
                    {
                        // The visible editable combo box is the file-name field.
                        All(f).OfType<ComboBox>().First(c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        // Mnemonic ampersands are stripped, so "&Save" and "&Open" match too.
                        All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
                    }
                }
            };
            user.Start();
        }

        public void Dispose()
        {
            user.Stop();
            foreach (DataRow r in saved.Rows)
            {
                // Writes each saved column back as a quoted literal, with embedded quotes doubled,
                // or as NULL where the snapshot held DBNull.
                Exec("update sysConfig set " + string.Join(",", new[] { "V_D", "V_R", "V_L", "UP_T", "editTime" }.Select(c => c + "=" + (r[c] is DBNull ? "NULL" : "'" + r[c].ToString().Replace("'", "''") + "'"))) + " where id=" + r["id"]);
            }
            foreach (var d in device)
            {
                // Sends the original value back as a high and low byte. This reaches whichever
                // mode the ESC is in at that moment.
                Frame(0x30, d.Key, (byte)(d.Value >> 8), (byte)d.Value);
            }
        }

        /// <summary>
        /// The type is looked up by name in the program assembly.
        /// </summary>
        private static Type ConSQLite => typeof(FrmMain).Assembly.GetType("DraroFen.ConSQLite");

        internal static DataTable Sql(string sql)
        {
            // Internal, because FirmwareTests also reads sysConfig through it.
            return (DataTable)ConSQLite.GetMethod("oneTable").Invoke(null, new object[] { sql });
        }

        private static void Exec(string sql)
        {
            // The statement counts as done only when exeBoolean returns true.
            Assert.True((bool)ConSQLite.GetMethod("exeBoolean", new[] { typeof(string) }).Invoke(null, new object[] { sql }));
        }

        private static string Value(int code, string column = "V_L")
        {
            // Reads the first matching row. A NULL comes back as "", because DBNull's ToString is
            // empty.
            return Sql($"SELECT {column} FROM sysConfig where xinghao='{Model}' and code={code}").Rows[0][0].ToString();
        }

        private static void Set(int code, string vr, string vl)
        {
            Exec($"update sysConfig set V_R='{vr}',V_L='{vl}' where xinghao='{Model}' and code={code}");
        }

        private static byte[] Frame(params byte[] cmd)
        {
            // The length byte counts the whole frame: for cmd {0x31, 1} that is 2 + 3 = 5 bytes,
            // {0x01, 0x05, 0x31, 0x01, checksum}.
            var data = new byte[] { 0x01, (byte)(cmd.Length + 3) }.Concat(cmd).Concat(new byte[] { 0 }).ToArray();
            // The checksum is the low byte of the sum of all earlier bytes. For the frame above,
            // 0x01+0x05+0x31+0x01 = 0x38.
            data[data.Length - 1] = (byte)data.Take(data.Length - 1).Sum(b => b);
            var hid = HidDevices.Enumerate(0x28E9, 0x128A).First();
            hid.OpenDevice();
            hid.WriteReport(new HidReport(data.Length, new HidDeviceData(data, HidDeviceData.ReadStatus.Success)));
            // Waits up to 1000 ms for the reply.
            var reply = hid.ReadReport(1000).Data;
            hid.CloseDevice();
            return reply;
        }

        // The parameter `code` of the ESC's current mode.
        private int OnDevice(byte code)
        {
            // The value comes from reply bytes 3 (high) and 4 (low). Bytes 0x00 and 0x23 give 35.
            var r = Frame(0x31, code);
            return r[3] << 8 | r[4];
        }

        private void OnDevice(byte code, int value)
        {
            // Only the first change of a code records the original, so several writes still
            // restore the value from before the test.
            if (!device.ContainsKey(code)) device[code] = OnDevice(code);
            // Sends the value as two bytes, high then low. A value of 35 is sent as 0x00, 0x23.
            Frame(0x30, code, (byte)(value >> 8), (byte)value);
        }

        // FrmMain as OpenClick leaves it once the ESC is paired: device ESC connected with the model.
        private static FrmMain Connected(int connected = 1)
        {
            // Never shown, so it is disposed by each test's using.
            var main = new FrmMain();
            IntPtr handle = main.Handle;
            // connected = 0 keeps the ESC entry unpaired, for the no-connection test.
            SetField(main, "sb_items", new List<(string t1, string t2, string t3, int n, string path)> { ("Pro Link", "Pro Link", "编程盒", 0, ""), ("ESC", "ESC", "车类电调", connected, Model) });
            SetField(main, "xinghao", Model);
            Field<SimpleButton>(main, "sbtn_cmb_sb").Tag = "ESC";
            return main;
        }

        [Fact]
        public void ReadAfterConnectingFillsVRAndVLFromTheDeviceAndShowsTheMenus()
        {
            // Code 1 is set to 2 and code 3 to 35. The read must turn 35 into "3.5" for code 3, as
            // the asserts below show.
            OnDevice(1, 2);
            OnDevice(3, 35);
            using (var main = Connected())
            {
                Field<SimpleButton>(main, "sbtn_link").Enabled = false;
                // The worker body is run synchronously on the test thread, with null sender and
                // arguments.
                Call(main, "backgroundWorker1_DoWork", null, null);
                Assert.Equal(("2", "2"), (Value(1, "V_R"), Value(1)));
                Assert.Equal(("3.5", "3.5"), (Value(3, "V_R"), Value(3)));
                Assert.True(Field<SimpleButton>(main, "sbtn_link").Enabled);
                // The last menu button's position, which the read is expected to leave at (11,
                // 402).
                Assert.Equal(new Point(11, 402), Field<SimpleButton>(main, "sbtn_menu7").Location);
            }
        }

        [Fact]
        public void ReadAfterConnectingDoesNothingWithoutAConnection()
        {
            OnDevice(1, 2);
            // Seeds "0" in both columns, so a read that ran anyway would show up as "2".
            Set(1, "0", "0");
            using (var main = Connected(0))
            {
                Field<SimpleButton>(main, "sbtn_link").Enabled = false;
                Call(main, "backgroundWorker1_DoWork", null, null);
                Assert.Equal("0", Value(1));
                Assert.False(Field<SimpleButton>(main, "sbtn_link").Enabled);
            }
        }

        // Picks mode `index` in the mode drop-down and waits for the reconnect and the read.
        private static void PickMode(FrmMain main, int index)
        {
            // A fresh button stands in for the clicked item. Its Tag carries the mode index and
            // its Text the caption the handler shows.
            Call(main, "sbtn_tb_modelitem_Click", new SimpleButton { Text = "Mode " + (index + 1), Tag = index }, EventArgs.Empty);
            var end = DateTime.Now.AddSeconds(20);
            // The loop pumps at least once so that the workers can start. It then waits until both
            // workers are idle and the link button is enabled again, or until 20 seconds have
            // passed.
            do
            {
                Pump(10);
            } while ((Field<System.ComponentModel.BackgroundWorker>(main, "backgroundWorker2").IsBusy || Field<System.ComponentModel.BackgroundWorker>(main, "backgroundWorker1").IsBusy || !Field<SimpleButton>(main, "sbtn_link").Enabled) && DateTime.Now < end);
        }

        [Fact]
        public void PickingAModeSwitchesTheEscAndRereadsThatModesValues()
        {
            OnDevice(1, 2);
            using (var main = Connected())
            {
                try
                {
                    // Mode 2 holds a different code-1 value on the device, so V_R reads "0" here
                    // instead of the 2 written to the current mode.
                    PickMode(main, 1);
                    Assert.Equal(("0", "Mode 2", "Fermer"), (Value(1, "V_R"), Field<SimpleButton>(main, "sbtn_cmb_model").Text, Field<SimpleButton>(main, "sbtn_link").Text));
                }
                finally
                {
                    // Switches back to mode 1, so that the rest of the test and Dispose's device
                    // restore act on the mode the test started from.
                    PickMode(main, 0);
                }
                Assert.Equal("2", Value(1, "V_R"));
            }
        }

        [Fact]
        public void SaveWritesTheChangedRowsSliderTimesTenPowerDecimalAndSetsVR()
        {
            OnDevice(1, 0);
            OnDevice(3, 0);
            // V_L differs from V_R in both rows, so Save must write both.
            Set(1, "0", "2");
            Set(3, "0.0", "2.5");
            using (var main = Connected())
            {
                Call(main, "sbtn_save_Click", null, EventArgs.Empty);
            }
            // "2" is sent as 2 and "2.5" as 25: the value times ten to the power of the row's
            // decimal places.
            Assert.Equal((2, 25), (OnDevice(1), OnDevice(3)));
            // After writing, Save copies each V_L into V_R.
            Assert.Equal(("2", "2.5"), (Value(1, "V_R"), Value(3, "V_R")));
            Assert.Equal(new[] { "Enregistré avec succès !" }, said);
        }

        [Fact]
        public void SaveLeavesRowsWhoseVLEqualsVR()
        {
            OnDevice(2, 0);
            // V_L equals V_R, so Save must skip the row. The device's 0 proves that no write
            // happened.
            Set(2, "3", "3");
            using (var main = Connected())
            {
                Call(main, "sbtn_save_Click", null, EventArgs.Empty);
            }
            Assert.Equal(0, OnDevice(2));
        }

        [Fact]
        public void ResetYesPutsTheDefaultsInVLButNotInTheDataRecordAndReopensThePage()
        {
            Set(10, "3", "3");
            Set(40, "7", "7");
            using (var main = Connected())
            {
                // Opens the throttle page (menu 3) so that Reset has a page to reopen.
                Call(main, "sbtn_menu_Click", Field<SimpleButton>(main, "sbtn_menu3"), EventArgs.Empty);
                Form before = main.MdiChildren.Single();
                // Uses the timer's default "Oui" answer to the confirmation.
                Call(main, "sbtn_reset_Click", null, EventArgs.Empty);
                // The old page is disposed and a new one replaces it.
                Form after = main.MdiChildren.Single(f => !f.IsDisposed);
                Assert.IsType<HeronCayoteLink.FrmThrottleControl>(after);
                Assert.NotSame(before, after);
            }
            // V_L of code 10 gets its default of "10", while V_R keeps the last read value "3".
            Assert.Equal(("10", "3"), (Value(10), Value(10, "V_R")));
            // Code 40 belongs to the data record, and Reset leaves it alone.
            Assert.Equal("7", Value(40));
        }

        [Fact]
        public void ResetNoChangesNothing()
        {
            // Makes the timer answer "Non" to the reset question.
            answer = "Non";
            Set(10, "3", "3");
            using (var main = Connected())
            {
                Call(main, "sbtn_reset_Click", null, EventArgs.Empty);
            }
            Assert.Equal("3", Value(10));
        }

        [Fact]
        public void PageSliderAndDropDownWriteVLAtOnce()
        {
            Set(1, "0", "0");
            Set(3, "0.0", "0.0");
            using (var page = new FrmGeneralSettings("General Setting", "一般设置", "Français", Esc))
            {
                page.Show();
                // A slider at 5 on a one-decimal row becomes "0.5" in V_L of code 3.
                All(page).OfType<TrackBar>().Single().Value = 5;
                var dropDown = All(page).OfType<SimpleButton>().First(b => b.Name == "sbtn_cmb_v");
                Assert.Equal("Avant avec frein", dropDown.Text);
                dropDown.PerformClick();
                // Option 3 stores "2" in V_L of code 1 and sets the caption "Avant/Arrière".
                All(page).OfType<SimpleButton>().Single(b => b.Name == "sbtn_option3").PerformClick();
                Assert.Equal("Avant/Arrière", dropDown.Text);
            }
            Assert.Equal(("0.5", "2"), (Value(3), Value(1)));
        }

        [Fact]
        public void DataRecordPageShowsTheVersionsAndTheRecordValuesReadOnly()
        {
            Set(42, "12.6", "12.6");
            using (var page = new FrmDataInfo("Data Record", "数据记录", "Français", Esc, "ESC", "V2.0", "V1.2.5", Model))
            {
                page.Show();
                var texts = All(page).Select(c => c.Text).ToList();
                Assert.Contains("V2.0", texts);
                Assert.Contains("V1.2.5", texts);
                Assert.Contains("Tension batterie min (V)", texts);
                Assert.Contains("12.6", texts);
                // Read-only means the page has no sliders and no buttons at all.
                Assert.DoesNotContain(All(page), c => c is TrackBar || c is SimpleButton);
            }
        }

        [Fact]
        public void ExportedFileEditedAndImportedSetsTheEditedValueForSave()
        {
            // A unique temp file that the timer types into the Save and Open dialogs.
            file = Path.Combine(Path.GetTempPath(), "draro_params_" + Guid.NewGuid().ToString("N") + ".txt");
            Set(10, "12", "12");
            try
            {
                using (var main = Connected())
                {
                    Field<SimpleButton>(main, "sbtn_cmb_tb").Text = "Export params";
                    // The handler picks its action from the drop-down's current text.
                    Call(main, "cmb_tb_Selected");
                    string text = File.ReadAllText(file);
                    Assert.Contains("Modèle ESC:" + Model, text);
                    Assert.Contains("【Force de marche arrière】\n  25%\n  50%\n  75%\n  100%", text);
                    // Changes only the "Punch" value in the exported text, from 12 to 20, before
                    // importing it back.
                    File.WriteAllText(file, text.Replace("\"Punch\":\"12\"", "\"Punch\":\"20\""));
                    Field<SimpleButton>(main, "sbtn_cmb_tb").Text = "Import params";
                    Call(main, "cmb_tb_Selected");
                }
                // Import writes V_L and clears V_R, so the next Save sees the row as changed.
                Assert.Equal(("20", ""), (Value(10), Value(10, "V_R")));
                Assert.Equal(new[] { "Avec succès！", "Importation réussie !" }, said);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ImportOfAnotherModelIsRefused()
        {
            file = Path.Combine(Path.GetTempPath(), "draro_params_" + Guid.NewGuid().ToString("N") + ".txt");
            Set(10, "12", "12");
            // The file names model CAR_C100_21, which differs from the connected CAR_C100_20.
            File.WriteAllText(file, "*********【Informations sur l'appareil】*********\nType d'appareil:C100\nModèle ESC:CAR_C100_21\n\n*********【Valeurs de paramètre importées】*********\n{\n  \"Punch\":\"20\"\n}\n");
            try
            {
                using (var main = Connected())
                {
                    Field<SimpleButton>(main, "sbtn_cmb_tb").Text = "Import params";
                    Call(main, "cmb_tb_Selected");
                }
                // The refused import leaves the value unchanged.
                Assert.Equal("12", Value(10));
                Assert.Equal(new[] { "Le modèle ESC actuel est incompatible avec le modèle importé" }, said);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
