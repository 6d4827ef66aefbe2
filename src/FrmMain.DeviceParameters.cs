/*
 * Keeps the main form in step with a HID device found by uVID and uPID, and with the sysConfig
 * table in SQLite. A timer polls the connection. When the device is gone, it puts the link button,
 * the menus and the selected sb_items entry back into a disconnected state; backgroundWorker3 does
 * the same when the device sends one particular report. The link button's text is the shared
 * connection flag: its change handler copies it into Item4 of the selected sb_items entry, and the
 * read, save and reset paths all return early unless Item4 is 1. backgroundWorker1 reads each
 * coded parameter from the device into V_R and V_L. Save sends rows whose V_L differs from V_R and
 * then copies V_L into V_R, while reset copies V_D into V_L.
 */
using DevExpress.XtraEditors;
using HidLibrary;
using DraroFen.Properties;
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;
using System.Text.RegularExpressions;

namespace DraroFen
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Each tick does one of two jobs. If IsUpdateModelOK was raised, it shows the model stored
        /// in ModelNo. Otherwise it probes the device and, on the first failed probe after a
        /// successful one, returns the form to its disconnected layout.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                if (IsUpdateModelOK)
                {
                    // The flag is cleared before the UI update, so each raising of the flag
                    // refreshes the model button once.
                    IsUpdateModelOK = false;
                    this.Invoke(new EventHandler((a,c) =>
                    {
                        // Tag holds the chosen index 0–2, and the text is that tb_modelitems label
                        // with "/0" removed; any other ModelNo leaves the button untouched.
                        if (ModelNo == 0)
                        {
                            sbtn_cmb_model.Text = tb_modelitems[0].Item1.Replace("/0", "");
                            sbtn_cmb_model.Tag = 0;
                        }
                        else if (ModelNo == 1)
                        {
                            sbtn_cmb_model.Text = tb_modelitems[1].Item1.Replace("/0", "");
                            sbtn_cmb_model.Tag = 1;
                        }
                        else if (ModelNo == 2)
                        {
                            sbtn_cmb_model.Text = tb_modelitems[2].Item1.Replace("/0", "");
                            sbtn_cmb_model.Tag = 2;
                        }
                    }));
                }
                else
                {
                    // A new HidCommunication is built on each tick, and only whether Connect
                    // succeeds is used here.
                    HidCommunication hid = new HidCommunication(uVID, uPID);
                    if (!hid.Connect())
                    {
                        sbtn_save.BackgroundImage = Resources.btn_border2_long;
                        // IsReset makes the reset run once per lost connection: a successful probe
                        // sets it and this block clears it at once. The link-text check skips
                        // forms that already show the Open label in any of the three languages.
                        if ((IsReset) && !((sbtn_link.Text.Trim() == "Open") || (sbtn_link.Text.Trim() == "连接") || (sbtn_link.Text.Trim() == "Ouvrir")))
                        {
                            IsReset = false;
                            // The button label's language comes from sbtn_language.Text here,
                            // while the mode text below follows the language field.
                            sbtn_link.Text = sbtn_language.Text.Contains("中文") ? "连接" : sbtn_language.Text == "Français" ? "Ouvrir" : "Open";
                            string sb_s = sbtn_cmb_sb.Tag.ToString().Trim();
                            int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                            if (index != -1)
                            {
                                // Item4 becomes 0 and Item5 is cleared, so
                                // backgroundWorker1_DoWork, save and reset all return early for
                                // this entry until a new connection fills them again.
                                sb_items[index] = (sb_items[index].Item1, sb_items[index].Item2, sb_items[index].Item3, 0, "");
                            }
                            sbtn_menu2.Visible = false;
                            sbtn_menu3.Visible = false;
                            sbtn_menu4.Visible = false;
                            sbtn_menu5.Visible = false;
                            sbtn_menu6.Visible = false;
                            sbtn_menu7.Visible = false;
                            sbtn_cmb_model.Enabled = false;
                            sbtn_save.Enabled = false;
                            sbtn_reset.Enabled = false;
                            sbtn_cmb_tb.Enabled = false;
                            // xinghao and ModelNo are cleared together with the menus, so no model
                            // from the previous connection carries over.
                            xinghao = "";
                            ModelNo = 0;
                            if (language.Contains("中文"))
                            {
                                // Tag -1 marks that no mode is chosen; sbtn_cmb_model_TextChanged
                                // sets the same marker for the placeholder text.
                                sbtn_cmb_model.Text = "模式选择";
                                sbtn_cmb_model.Tag = -1;
                            }
                            else if (language == "Français")
                            {
                                sbtn_cmb_model.Text = "Mode Selection";
                                sbtn_cmb_model.Tag = -1;
                            }
                            else
                            {
                                sbtn_cmb_model.Text = "Mode Selection";
                                sbtn_cmb_model.Tag = -1;
                            }
                            setsbtnColor_menu(1);
                            if ((sbtn_link.Text == "断开") || (sbtn_link.Text == "Close") || (sbtn_link.Text == "Fermer"))
                            {
                                FrmHome frmhome = new FrmHome(language, "ON");
                                MdiChildShow(frmhome);
                            }
                            else
                            {
                                FrmHome frmhome = new FrmHome(language, "OFF");
                                MdiChildShow(frmhome);
                            }
                            p_group_lang.Visible = false;
                            p_group_sb.Visible = false;
                            p_group_tb.Visible = false;
                        }
                    }
                    else
                    {
                        // A successful probe re-arms the reset for the next time the device
                        // disappears.
                        IsReset = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Only the first device matching uVID and uPID is used; with none present, the
                // worker ends without touching the UI.
                HidDevice hidDevice = HidDevices.Enumerate(uVID, uPID).FirstOrDefault();
                if (hidDevice != null)
                {
                    hidDevice.OpenDevice();
                    HidReport dataOut = hidDevice.ReadReport();
                    hidDevice.CloseDevice();
                    hidDevice.Dispose();
                    if (dataOut != null)
                    {
                        Byte[] _buf = dataOut.Data;
                        // A report whose first three bytes are 0x05, 0x35 and 0x02 triggers the
                        // same disconnected layout as timer2_Tick; any other report is dropped.
                        if ((_buf[0] == 0x05) && (_buf[1] == 0x35) && (_buf[2] == 0x02))
                        {
                            // The worker runs off the UI thread, so control changes are marshalled
                            // through Invoke.
                            this.Invoke(new EventHandler((a, c) =>
                            {
                                if (!((sbtn_link.Text.Trim() == "Open") || (sbtn_link.Text.Trim() == "Ouvrir") || (sbtn_link.Text.Trim() == "连接")))
                                {
                                    sbtn_link.Text = sbtn_language.Text.Contains("中文") ? "连接" : sbtn_language.Text == "Français" ? "Ouvrir" : "Open";
                                    string sb_s = sbtn_cmb_sb.Tag.ToString().Trim();
                                    int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                                    if (index != -1)
                                    {
                                        sb_items[index] = (sb_items[index].Item1, sb_items[index].Item2, sb_items[index].Item3, 0, "");
                                    }
                                    sbtn_menu2.Visible = false;
                                    sbtn_menu3.Visible = false;
                                    sbtn_menu4.Visible = false;
                                    sbtn_menu5.Visible = false;
                                    sbtn_menu6.Visible = false;
                                    sbtn_menu7.Visible = false;
                                    sbtn_cmb_model.Enabled = false;
                                    sbtn_save.Enabled = false;
                                    sbtn_reset.Enabled = false;
                                    sbtn_cmb_tb.Enabled = false;
                                    xinghao = "";
                                    ModelNo = 0;
                                    if (language.Contains("中文"))
                                    {
                                        // Unlike the timer path, a chosen mode text is kept. Only
                                        // a placeholder in any language is replaced by the current
                                        // language's placeholder, e.g. "Sélection du mode" becomes
                                        // "模式选择" when language contains 中文.
                                        sbtn_cmb_model.Text = (sbtn_cmb_model.Text.Trim().Contains("模式选择") || sbtn_cmb_model.Text.Trim().Contains("Mode Selection") || sbtn_cmb_model.Text.Trim().Contains("Sélection du mode")) ? "模式选择" : sbtn_cmb_model.Text.Trim();
                                    }
                                    else if (language == "Français")
                                    {
                                        sbtn_cmb_model.Text = (sbtn_cmb_model.Text.Trim().Contains("模式选择") || sbtn_cmb_model.Text.Trim().Contains("Mode Selection") || sbtn_cmb_model.Text.Trim().Contains("Sélection du mode")) ? "Mode Selection" : sbtn_cmb_model.Text.Trim();
                                    }
                                    else
                                    {
                                        sbtn_cmb_model.Text = (sbtn_cmb_model.Text.Trim().Contains("模式选择") || sbtn_cmb_model.Text.Trim().Contains("Mode Selection") || sbtn_cmb_model.Text.Trim().Contains("Sélection du mode")) ? "Mode Selection" : sbtn_cmb_model.Text.Trim();
                                    }
                                }
                            }));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void sbtn_cmb_model_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // All three placeholder texts set Tag to -1, so code reading the Tag sees no mode
                // selected whichever language produced the text.
                if ((sbtn_cmb_model.Text == "Mode Selection") || (sbtn_cmb_model.Text == "模式选择") || (sbtn_cmb_model.Text == "Sélection du mode"))
                {
                    sbtn_cmb_model.Tag = -1;
                }
            }
            catch (Exception ex)
            {                
                throw;
            }
        }

        private void sbtn_language_TextChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Derives the connection state from the link button text. One of the Open labels means
        /// disconnected (LED off, Item4 0); any other text means connected (LED on, Item4 1).
        /// Either way, Item5 takes the current xinghao.
        /// </summary>
        private void sbtn_link_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // sbtn_cmb_sb.Tag holds the key compared with Item2; when nothing matches,
                // sb_items stays unchanged and only the LED changes.
                string sb_s = sbtn_cmb_sb.Tag.ToString().Trim();
                int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                if ((sbtn_link.Text == "连接") || (sbtn_link.Text == "Open") || (sbtn_link.Text == "Ouvrir"))
                {
                    sbtn_status.ImageOptions.Image = Resources.led_off;
                    if (index != -1)
                    {
                        sb_items[index] = (sb_items[index].Item1, sb_items[index].Item2, sb_items[index].Item3, 0, xinghao);
                    }
                }
                else
                {
                    sbtn_status.ImageOptions.Image = Resources.led_on;
                    if (index != -1)
                    {
                        sb_items[index] = (sb_items[index].Item1, sb_items[index].Item2, sb_items[index].Item3, 1, xinghao);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Turns a displayed value with units into a plain decimal string: spaces, the listed unit
        /// words and every s or S are removed, and commas become dots. Null or empty input is
        /// returned unchanged.
        /// </summary>
        private string ReplaceText(string OldText)
        {
            if (string.IsNullOrEmpty(OldText)) return OldText;
            string newText = OldText.Replace(" ", "")
                                   .Replace("/0.S", "")
                                   .Replace("/0.s", "")
                                   .Replace("%", "")
                                   .Replace("deg", "")
                                   .Replace("V", "")
                                   .Replace("K", "")
                                   .Replace("RPM", "")
                                   .Replace("s", "")
                                   .Replace("S", "")
                                   .Replace("Level", "");
            // After unit removal, "12,5 V" is "12,5" and becomes "12.5"; "3000 RPM" gives "3000".
            // The regex then drops anything that is not a digit or a dot, including a minus sign.
            newText = newText.Replace(",", ".");
            return Regex.Replace(newText, @"[^\d.]", "");
        }

        /// <summary>
        /// 连接后的下一步：从设备读出当前型号每个参数（有 code 的行）写入 V_R、V_L，然后显示菜单
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Returns when the selected entry is missing, not connected (Item4 not 1) or has
                // no model in Item5. The Invoke below is then skipped too, so the menus stay
                // hidden.
                string sb_s = sbtn_cmb_sb.Tag.ToString().Trim();
                int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                if (index == -1 || sb_items[index].Item4 != 1 || sb_items[index].Item5.Trim() == "")
                {
                    return;
                }
                var sb = sb_items[index];
                // Single quotes are doubled so the names stay inside the SQL string literals; rows
                // without a code are left out.
                System.Data.DataTable dt = ConSQLite.oneTable("SELECT id,inType,decimal,code FROM sysConfig where shebei='" + sb.Item2.Replace("'", "''") + "' and xinghao='" + sb.Item5.Replace("'", "''") + "' and code is not null order by section_index,code;");
                HidDevice device = HidDevices.Enumerate(uVID, uPID).FirstOrDefault();
                if (device != null)
                {
                    device.OpenDevice();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each code must fit 0–255, or Convert.ToByte throws.
                        byte code = Convert.ToByte(dt.Rows[i]["code"]);
                        // Read request: byte 1 matches the frame's length (5 here, 7 in save),
                        // byte 2 is 0x31, byte 3 is the parameter code, and the last byte is
                        // filled by CalculateChecksum over the frame while it still holds 0.
                        byte[] data = { 0x01, 0x05, 0x31, code, 0x00 };
                        data[4] = CalculateChecksum(data);
                        HidReport report = new HidReport(data.Length, new HidDeviceData(data, HidDeviceData.ReadStatus.Success));
                        device.WriteReport(report);
                        // Waits up to 1000 ms for the reply. A timeout, or a reply that does not
                        // echo 0x05, 0x31 and the same code, leaves that row's V_R and V_L as they
                        // were and moves to the next row.
                        HidReport inputReport = device.ReadReport(1000);
                        if (inputReport != null && inputReport.Data.Length >= 5 && inputReport.Data[0] == 0x05 && inputReport.Data[1] == 0x31 && inputReport.Data[2] == code)
                        {
                            // Bytes 3 and 4 form a big-endian value from 0 to 65535: 0x01, 0x2C
                            // gives 300.
                            int raw = (inputReport.Data[3] << 8) | inputReport.Data[4];
                            int dec = Convert.ToInt32(dt.Rows[i]["decimal"]);
                            //下拉框存 values_i 代码，滑轨存数值/10^decimal
                            string value = dt.Rows[i]["inType"].ToString() == "下拉框" ? raw.ToString() : (raw / Math.Pow(10, dec)).ToString("F" + dec, System.Globalization.CultureInfo.InvariantCulture);
                            // With raw 300, a slider row with decimal 1 stores "30.0" and a
                            // dropdown row stores "300". V_R and V_L get the same value, so save
                            // finds no pending change for a freshly read row.
                            ConSQLite.exeBoolean("update sysConfig set V_R='" + value + "',V_L='" + value + "',UP_T='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id=" + dt.Rows[i]["id"].ToString() + ";");
                        }
                    }
                    device.CloseDevice();
                    device.Dispose();
                }
                // Runs even when no device was found, so the menus appear showing whatever values
                // the table already holds.
                this.Invoke(new EventHandler((a, c) =>
                {
                    // The six menu buttons are stacked 66 pixels apart, starting at y 72.
                    sbtn_menu2.Location = new System.Drawing.Point(11, 72);
                    sbtn_menu3.Location = new System.Drawing.Point(11, 138);
                    sbtn_menu4.Location = new System.Drawing.Point(11, 204);
                    sbtn_menu5.Location = new System.Drawing.Point(11, 270);
                    sbtn_menu6.Location = new System.Drawing.Point(11, 336);
                    sbtn_menu7.Location = new System.Drawing.Point(11, 402);
                    sbtn_menu2.Visible = true;
                    sbtn_menu3.Visible = true;
                    sbtn_menu4.Visible = true;
                    sbtn_menu5.Visible = true;
                    sbtn_menu6.Visible = true;
                    sbtn_menu7.Visible = true;
                    sbtn_link.Enabled = true;
                    SetSaveButtonText();
                }));
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 保存：把 V_L 与 V_R 不同的参数写入设备，应答后 V_R = V_L
        /// </summary>
        private void sbtn_save_Click(object sender, EventArgs e)
        {
            try
            {
                string sb_s = sbtn_cmb_sb.Tag.ToString().Trim();
                int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                // Unlike the read path, only Item4 is checked; an empty Item5 simply selects no
                // rows.
                if (index == -1 || sb_items[index].Item4 != 1)
                {
                    return;
                }
                var sb = sb_items[index];
                // ifnull treats a null on either side as an empty string: a row with V_L set and
                // V_R null counts as changed, while null against "" does not.
                System.Data.DataTable dt = ConSQLite.oneTable("SELECT id,inType,decimal,V_L,code FROM sysConfig where shebei='" + sb.Item2.Replace("'", "''") + "' and xinghao='" + sb.Item5.Replace("'", "''") + "' and code is not null and ifnull(V_L,'')<>ifnull(V_R,'') order by section_index,code;");
                HidDevice device = HidDevices.Enumerate(uVID, uPID).FirstOrDefault();
                // With no device, nothing is written and V_R stays behind V_L, so the next save
                // picks these rows up again.
                if (device == null)
                {
                    if (language.Contains("中文"))
                    {
                        ConSQLite.ShowMessage("中文", "无法打开USB设备", 0);
                    }
                    else if (language == "Français")
                    {
                        ConSQLite.ShowMessage("Français", "Impossible d'ouvrir le périphérique USB !", 0);
                    }
                    else
                    {
                        ConSQLite.ShowMessage("英文", "Can't Open The USB Device", 0);
                    }
                    return;
                }
                device.OpenDevice();
                int failed = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    byte code = Convert.ToByte(dt.Rows[i]["code"]);
                    int dec = Convert.ToInt32(dt.Rows[i]["decimal"]);
                    double number;
                    // V_L is parsed under the invariant culture after commas become dots, so
                    // "12,35" and "12.35" both give 12.35. Unparsable text counts as a failure and
                    // nothing is sent for that row.
                    if (!double.TryParse(dt.Rows[i]["V_L"].ToString().Replace(",", "."), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                    {
                        failed++;
                        continue;
                    }
                    //下拉框写 values_i 代码，滑轨写数值×10^decimal
                    int raw = dt.Rows[i]["inType"].ToString() == "下拉框" ? (int)number : (int)Math.Round(number * Math.Pow(10, dec));
                    // A slider value of 12.35 with decimal 2 rounds to 1235 and is sent as 0x04,
                    // 0xD3; a dropdown value of 3 is sent as 0x00, 0x03. The byte casts keep only
                    // the low 16 bits of raw.
                    byte[] data = { 0x01, 0x07, 0x30, code, (byte)(raw >> 8), (byte)(raw & 0xFF), 0x00 };
                    data[6] = CalculateChecksum(data);
                    HidReport report = new HidReport(data.Length, new HidDeviceData(data, HidDeviceData.ReadStatus.Success));
                    device.WriteReport(report);
                    HidReport inputReport = device.ReadReport(1000);
                    // Success needs a reply echoing 0x05, 0x30 and the code, with byte 3 equal to
                    // 0x01. Only then is V_R set to V_L, so failed rows still differ and the next
                    // save sends them again.
                    if (inputReport != null && inputReport.Data.Length >= 4 && inputReport.Data[0] == 0x05 && inputReport.Data[1] == 0x30 && inputReport.Data[2] == code && inputReport.Data[3] == 0x01)
                    {
                        ConSQLite.exeBoolean("update sysConfig set V_R=V_L,UP_T='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id=" + dt.Rows[i]["id"].ToString() + ";");
                    }
                    else
                    {
                        failed++;
                    }
                }
                device.CloseDevice();
                device.Dispose();
                SetSaveButtonText();
                // failed counts both parse failures and device failures; an empty selection leaves
                // it at 0 and reports success.
                if (failed == 0)
                {
                    if (language.Contains("中文"))
                    {
                        ConSQLite.ShowMessage("中文", "保存成功！", 5);
                    }
                    else if (language == "Français")
                    {
                        ConSQLite.ShowMessage("Français", "Enregistré avec succès !", 5);
                    }
                    else
                    {
                        ConSQLite.ShowMessage("英文", "Saved Successfully !", 5);
                    }
                }
                else
                {
                    if (language.Contains("中文"))
                    {
                        ConSQLite.ShowMessage("中文", "保存失败！", 0);
                    }
                    else if (language == "Français")
                    {
                        ConSQLite.ShowMessage("Français", "Échec de l'enregistrement !", 0);
                    }
                    else
                    {
                        ConSQLite.ShowMessage("英文", "Save Failed !", 0);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 恢复默认：确认后参数行 V_L = V_D，重新打开当前页
        /// </summary>
        private void sbtn_reset_Click(object sender, EventArgs e)
        {
            try
            {
                string sb_s = sbtn_cmb_sb.Tag.ToString().Trim();
                int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                // Only a connected entry can be reset, and the confirmation dialog must return
                // "Yes" before anything changes.
                if (index == -1 || sb_items[index].Item4 != 1)
                {
                    return;
                }
                string result;
                if (language.Contains("中文"))
                {
                    result = ConSQLite.ShowMessage2("中文", "确定要恢复默认参数吗？");
                }
                else if (language == "Français")
                {
                    result = ConSQLite.ShowMessage2("Français", "Voulez-vous vraiment rétablir les paramètres par défaut ?");
                }
                else
                {
                    result = ConSQLite.ShowMessage2("英文", "Are you sure you want to restore the default parameters ?");
                }
                if (result != "Yes")
                {
                    return;
                }
                var sb = sb_items[index];
                // Only V_L takes V_D, and rows whose section_e is 'Data Record' are excluded. V_R
                // keeps the device value, so these rows now differ from it and reach the device
                // only when save runs.
                ConSQLite.exeBoolean("update sysConfig set V_L=V_D,editTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where shebei='" + sb.Item2.Replace("'", "''") + "' and xinghao='" + sb.Item5.Replace("'", "''") + "' and code is not null and section_e!='Data Record';");
                //重新打开当前页
                Form page = this.ActiveMdiChild ?? this.MdiChildren.FirstOrDefault();
                // Maps the open page's type to its menu button and replays that button's click to
                // reopen the page. ActiveMdiChild falls back to the first MDI child; any other
                // page type, such as FrmHome, gives null and nothing is reopened.
                SimpleButton menu = page is FrmGeneralSettings ? sbtn_menu2 : page is HeronCayoteLink.FrmThrottleControl ? sbtn_menu3 : page is FrmBrakeControl ? sbtn_menu4 : page is FrmTimingAngle ? sbtn_menu5 : page is FrmDataInfo ? sbtn_menu6 : null;
                if (menu != null)
                {
                    sbtn_menu_Click(menu, EventArgs.Empty);
                }
                SetSaveButtonText();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
