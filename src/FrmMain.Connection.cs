/*
 * Connects to and disconnects from a USB HID controller matched by uVID and uPID, and also handles
 * the main form's resizing, hover panels, idle reminder and MDI child display. OpenClick drives a
 * request and reply exchange of short byte reports, each ending in a CalculateChecksum byte.
 * Replies fill shared state that other parts of the form read: xinghao, YJBanBen, RJBanBen,
 * carType, the sb_items entry for the chosen device, and the link button's text. The link button's
 * text is also the switch between the next connect and the next disconnect. Layout scaling depends
 * on RecordControlStates having first captured every control's design rectangle into
 * _controlRects.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using HidLibrary;
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DraroFen
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 连接
        /// </summary>
        private void OpenClick()
        {
            // The catch only rethrows, so any failure inside the invoked delegate reaches the
            // caller; Control.Invoke re-raises delegate exceptions on the calling thread.
            try
            {
                // Everything below, including every Thread.Sleep and blocking read, runs on the UI
                // thread through Invoke, which lets backgroundWorker2 call OpenClick and still
                // touch the controls.
                this.Invoke(new EventHandler((a, c) =>
                {

                    // The device combo's Tag holds the selected device key, and it is matched
                    // against Item2 of each sb_items tuple. If nothing matches, FindIndex returns
                    // -1 and the whole method does nothing.
                    string sb_s = sbtn_cmb_sb.Tag.ToString().Trim();

                    var sb_index = sb_items.FindIndex(item => item.Item2 == sb_s);

                    if (sb_index != -1)
                    {
                        var sb = sb_items[sb_index];
                        // Takes the first attached HID device with the configured vendor and
                        // product IDs. It is null when none is plugged in, which leads to the
                        // reset branch below.
                        var device = HidDevices.Enumerate(uVID, uPID).FirstOrDefault();

                        if (device == null)
                        {
                            // The button label comes from sbtn_language.Text, while the message
                            // text just below is chosen from the language field.
                            sbtn_link.Text = sbtn_language.Text.Contains("中文") ? "连接" : sbtn_language.Text == "Français" ? "Ouvrir" : "Open";
                            if (language.Contains("中文"))
                            {
                                ConSQLite.ShowMessage("中文", "无法打开USB设备！", 0);
                            }
                            else if (language == "Français")
                            {
                                ConSQLite.ShowMessage("Français", "Impossible d'ouvrir le périphérique USB !", 0);
                            }
                            else
                            {
                                ConSQLite.ShowMessage("英文", "Can't Open The USB Device !", 0);
                            }
                            // Rebuilds the tuple with its first three items kept, the connection
                            // flag (Item4) set to 0 and the model string (Item5) cleared. FrmHome
                            // later reads this flag as "OFF".
                            sb_items[sb_index] = (sb_items[sb_index].Item1, sb_items[sb_index].Item2, sb_items[sb_index].Item3, 0, "");
                            sbtn_menu2.Visible = false;
                            sbtn_menu3.Visible = false;
                            sbtn_menu4.Visible = false;
                            sbtn_menu5.Visible = false;
                            sbtn_menu6.Visible = false;
                            sbtn_menu7.Visible = false;
                            xinghao = "";
                            ModelNo = 0;
                            if (language.Contains("中文"))
                            {
                                // Sets the chinese placeholder only when the box does not already
                                // show one of the three placeholder strings. Otherwise the current
                                // text is kept, trimmed.
                                sbtn_cmb_model.Text = !(sbtn_cmb_model.Text.Trim().Contains("模式选择") || sbtn_cmb_model.Text.Trim().Contains("Mode Selection") || sbtn_cmb_model.Text.Trim().Contains("Sélection du mode")) ? "模式选择" : sbtn_cmb_model.Text.Trim();
                            }
                            else if (language == "Français")
                            {
                                // In this branch and the next, the English placeholder text is
                                // used.
                                sbtn_cmb_model.Text = !(sbtn_cmb_model.Text.Trim().Contains("模式选择") || sbtn_cmb_model.Text.Trim().Contains("Mode Selection") || sbtn_cmb_model.Text.Trim().Contains("Sélection du mode")) ? "Mode Selection" : sbtn_cmb_model.Text.Trim();
                            }
                            else
                            {
                                sbtn_cmb_model.Text = !(sbtn_cmb_model.Text.Trim().Contains("模式选择") || sbtn_cmb_model.Text.Trim().Contains("Mode Selection") || sbtn_cmb_model.Text.Trim().Contains("Sélection du mode")) ? "Mode Selection" : sbtn_cmb_model.Text.Trim();
                            }
                        }
                        else
                        {
                            //断开
                            if ((sbtn_link.Text == "断开" || sbtn_link.Text == "Close" || sbtn_link.Text == "Fermer") && !IsClose)
                            {
                                // Disconnect path. The link button text reads as close only after
                                // a successful connect, at the line that sets it to
                                // "断开"/"Fermer"/"Close".
                                device.OpenDevice();
                                IsClose = false;
                                //关闭对码
                                byte[] duimaData = { 0x01, 0x05, 0x35, 0x00, 0x00 };
                                // Checksum over the first four bytes: 0x01+0x05+0x35+0x00 = 0x3B,
                                // which is stored in byte 4.
                                duimaData[4] = CalculateChecksum(duimaData);
                                HidReport duimaReport = new HidReport(duimaData.Length, new HidDeviceData(duimaData, HidDeviceData.ReadStatus.Success));
                                device.WriteReport(duimaReport);
                                // The device stays open for 100 ms after the write before it is
                                // closed.
                                Thread.Sleep(100);
                                device.CloseDevice();
                                device.Dispose();
                                timer1.Stop();
                                // Setting the open label here makes the next call take the connect
                                // branch.
                                sbtn_link.Text = sbtn_language.Text.Contains("中文") ? "连接" : sbtn_language.Text == "Français" ? "Ouvrir" : "Open";
                                sb_items[sb_index] = (sb_items[sb_index].Item1, sb_items[sb_index].Item2, sb_items[sb_index].Item3, 0, "");
                                sbtn_menu2.Visible = false;
                                sbtn_menu3.Visible = false;
                                sbtn_menu4.Visible = false;
                                sbtn_menu5.Visible = false;
                                sbtn_menu6.Visible = false;
                                sbtn_menu7.Visible = false;
                                // These controls stay disabled until a later connect re-enables
                                // them. The pairing loop below re-enables them only for the two
                                // ESC tags.
                                sbtn_cmb_model.Enabled = false;
                                sbtn_save.Enabled = false;
                                sbtn_reset.Enabled = false;
                                sbtn_cmb_tb.Enabled = false;
                                xinghao = "";
                                ModelNo = 0;
                                if (language.Contains("中文"))
                                {
                                    sbtn_cmb_model.Text = "模式选择";
                                    // A Tag of -1 marks that no mode is selected.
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
                                backgroundWorker1.Dispose();
                            }
                            else
                            {
                                //连接
                                IsClose = false;
                                // sbtype stays empty unless a reply below maps to one of the known
                                // type strings, and the check further down depends on that.
                                string sbtype = "";//设备类型
                                string dqid_lianji = sbtn_cmb_sb.Tag.ToString();

                                // The two ESC tags identify the device with a single 0xC0 query.
                                // Every other tag uses the 0x21 request and its reply loop.
                                if (sbtn_cmb_sb.Tag.ToString() == "CAR_ESC" || sbtn_cmb_sb.Tag.ToString() == "ESC")
                                {
                                    byte[] xiedata = { 0x01, 0x04, 0xC0, 0x00 };

                                    // Four-byte request, so the checksum goes in byte 3:
                                    // 0x01+0x04+0xC0 = 0xC5.
                                    xiedata[3] = CalculateChecksum(xiedata);
                                    HidReport xieReport = new HidReport(xiedata.Length, new HidDeviceData(xiedata, HidDeviceData.ReadStatus.Success));
                                    device.WriteReport(xieReport);
                                    Thread.Sleep(200);
                                    HidReport inputReport = device.ReadReport();
                                    if (inputReport != null)
                                    {
                                        // Byte 2 of the reply is a code from 0 to 5 that picks one
                                        // of six type strings. Any other code, or a null report,
                                        // leaves sbtype empty.
                                        int brandCode = inputReport.Data[2];
                                        switch (brandCode)
                                        {
                                            case 0:
                                                sbtype = "VALNERIO";
                                                break;
                                            case 1:
                                                sbtype = "LORLEDEX";
                                                break;
                                            case 2:
                                                sbtype = "TALROREL";
                                                break;
                                            case 3:
                                                sbtype = "QUALATIA";
                                                break;
                                            case 4:
                                                sbtype = "TELLARIX";
                                                break;
                                            case 5:
                                                sbtype = "Ixvoza";
                                                break;
                                        }

                                    }
                                }
                                else
                                {
                                    byte[] data = { 0x01, 0x05, 0x21, 0x00, 0x00 };
                                    // Byte 3 is 0x00 for the two tags named in the condition and
                                    // 0x01 for any other tag. With 0x01 the checksum is
                                    // 0x01+0x05+0x21+0x01 = 0x28.
                                    data[3] = (dqid_lianji== "PROBOX" || dqid_lianji == "Pro Link") ? (byte)0x00 : (byte)0x01;
                                    data[4] = CalculateChecksum(data);
                                    HidReport report = new HidReport(data.Length, new HidDeviceData(data, HidDeviceData.ReadStatus.Success));
                                    device.WriteReport(report);
                                    Thread.Sleep(200);


                                    // Keeps reading until a report arrives. A reply with byte 1
                                    // equal to 0x00 ends the loop with an error message. A reply
                                    // echoing 0x21 is parsed. Any other byte 1 ends the loop with
                                    // a timeout message.
                                    while (true)
                                    {
                                        HidReport inputReport = device.ReadReport();
                                        if (inputReport != null)
                                        {
                                            if (inputReport.Data[1] == 0x00)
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
                                                break;
                                            }
                                            else if (inputReport.Data[1] == 0x21)
                                            {
                                                // The device is closed before parsing, and the
                                                // pairing loop further down reopens it.
                                                device.CloseDevice();
                                                device.Dispose();
                                                if (inputReport != null)
                                                {
                                                    byte[] receivedData = inputReport.Data;
                                                    if (receivedData.Length > 0)
                                                    {
                                                        byte[] bytes = new byte[2];
                                                        // Bytes 4 and 5 are reversed before BitConverter
                                                        // reads them on a little-endian host, so the pair is
                                                        // read high byte first. For example, 0x03,0x8E gives
                                                        // 3*256+142 = 910.
                                                        Array.Copy(receivedData, 4, bytes, 0, 2);
                                                        Array.Reverse(bytes);
                                                        short val = BitConverter.ToInt16(bytes, 0);
                                                        String xie_id = val.ToString();
                                                        String xingshi = receivedData[3].ToString();
                                                        if (xingshi == "0")
                                                        {
                                                            xingshi = "100";
                                                        }
                                                        // IDs 910 to 915 select one of six type strings, and
                                                        // any other ID leaves sbtype empty.
                                                        switch (xie_id)
                                                        {
                                                            case "910":
                                                                sbtype = "VALNERIO";
                                                                break;
                                                            case "911":
                                                                sbtype = "LORLEDEX";
                                                                break;
                                                            case "912":
                                                                sbtype = "TALROREL";
                                                                break;
                                                            case "913":
                                                                sbtype = "QUALATIA";
                                                                break;
                                                            case "914":
                                                                sbtype = "TELLARIX";
                                                                break;
                                                            case "915":
                                                                sbtype = "Ixvoza";
                                                                break;
                                                        }
                                                        // This break leaves the read loop only when the
                                                        // reply has data.
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                }
                                            }
                                            else
                                            {
                                                if (language.Contains("中文"))
                                                {
                                                    ConSQLite.ShowMessage("中文", "连接超时！", 0);
                                                }
                                                else if (language == "Français")
                                                {
                                                    ConSQLite.ShowMessage("Français", "Délai de connexion !", 0);
                                                }
                                                else
                                                {
                                                    ConSQLite.ShowMessage("英文", "Connection timeout !", 0);
                                                }
                                                break;
                                            }
                                        }
                                        else
                                        {
                                        }
                                    }
                                }

                                // While the button still shows the open label, only the one type
                                // string named here lets the connect continue. Any other or empty
                                // sbtype resets the entry and menus, shows an error, and returns
                                // before FrmHome is shown.
                                if (sbtn_link.Text == "连接" || sbtn_link.Text == "Open" || sbtn_link.Text == "Ouvrir")
                                {
                                    if (sbtype != "LORLEDEX")
                                    {
                                        sbtn_link.Text = sbtn_language.Text.Contains("中文") ? "连接" : sbtn_language.Text == "Français" ? "Ouvrir" : "Open";
                                        if (language.Contains("中文"))
                                        {
                                            ConSQLite.ShowMessage("中文", "无法打开USB设备！", 0);
                                        }
                                        else if (language == "Français")
                                        {
                                            ConSQLite.ShowMessage("Français", "Impossible d'ouvrir le périphérique USB !", 0);
                                        }
                                        else
                                        {
                                            ConSQLite.ShowMessage("英文", "Can't Open The USB Device !", 0);
                                        }
                                        sb_items[sb_index] = (sb_items[sb_index].Item1, sb_items[sb_index].Item2, sb_items[sb_index].Item3, 0, "");
                                        sbtn_menu2.Visible = false;
                                        sbtn_menu3.Visible = false;
                                        sbtn_menu4.Visible = false;
                                        sbtn_menu5.Visible = false;
                                        sbtn_menu6.Visible = false;
                                        sbtn_menu7.Visible = false;
                                        xinghao = "";
                                        ModelNo = 0;
                                        if (language.Contains("中文"))
                                        {
                                            sbtn_cmb_model.Text = !(sbtn_cmb_model.Text.Trim().Contains("模式选择") || sbtn_cmb_model.Text.Trim().Contains("Mode Selection") || sbtn_cmb_model.Text.Trim().Contains("Sélection du mode")) ? "模式选择" : sbtn_cmb_model.Text.Trim();
                                        }
                                        else if (language == "Français")
                                        {
                                            sbtn_cmb_model.Text = !(sbtn_cmb_model.Text.Trim().Contains("模式选择") || sbtn_cmb_model.Text.Trim().Contains("Mode Selection") || sbtn_cmb_model.Text.Trim().Contains("Sélection du mode")) ? "Mode Selection" : sbtn_cmb_model.Text.Trim();
                                        }
                                        else
                                        {
                                            sbtn_cmb_model.Text = !(sbtn_cmb_model.Text.Trim().Contains("模式选择") || sbtn_cmb_model.Text.Trim().Contains("Mode Selection") || sbtn_cmb_model.Text.Trim().Contains("Sélection du mode")) ? "Mode Selection" : sbtn_cmb_model.Text.Trim();
                                        }
                                        return;
                                    }
                                }
                                xinghao = "";
                                Thread.Sleep(100);
                                //ESC 识别对码开关
                                bool duishikaiguan_jdq = false;

                                byte[] data_00 = { 0x01, 0x05, 0x35, 0x01, 0x00 };

                                // Byte 3 of the 0x35 request is 0x01 for the ESC tags and 0x02
                                // otherwise. For ESC the checksum is 0x01+0x05+0x35+0x01 = 0x3C.
                                data_00[3] = ((sbtn_cmb_sb.Tag.ToString() == "CAR_ESC" || sbtn_cmb_sb.Tag.ToString() == "ESC") ? (byte)0x01 : (byte)0x02);
                                data_00[4] = CalculateChecksum(data_00);
                                HidReport report_00 = new HidReport(data_00.Length, new HidDeviceData(data_00, HidDeviceData.ReadStatus.Success));

                                // duimaCount limits the retries below. duisaopanjiaozhun stays
                                // true unless an ESC device answers 0x11, and it later decides
                                // whether backgroundWorker1 starts.
                                int duimaCount = 0;
                                bool duisaopanjiaozhun = true;

                                Thread.Sleep(1000);

                                // Each attempt closes, disposes and reopens the device, sends the
                                // 0x35 request, waits 200 ms and reads with a 1 s limit. The loop
                                // ends on any recognized status, or once duimaCount passes 5.
                                while (true)
                                {
                                    // 关闭并释放设备
                                    device.CloseDevice();
                                    device.Dispose();
                                    // 重新打开设备
                                    device.OpenDevice();

                                    device.WriteReport(report_00);
                                    Thread.Sleep(200);
                                    // The read runs on a pool task so the loop waits at most 1 s
                                    // per attempt. A read that times out is not cancelled and
                                    // keeps running in the background.
                                    Task<HidReport> task = Task.Run(() => device.ReadReport());
                                    if (task.Wait(TimeSpan.FromMilliseconds(1000)))
                                    {
                                        HidReport inputReport = task.Result;
                                        if (inputReport != null)
                                        {
                                            //esc对码
                                            if (inputReport.Data[0] == 0x05 && inputReport.Data[1] == 0x35)
                                            {
                                                //对码成功
                                                if (inputReport.Data[2] == 0x00)
                                                {
                                                    // Status 0x00 clears duishikaiguan_jdq and counts as
                                                    // an attempt. Six such replies, or a mix with failed
                                                    // reads, end the loop with the flag false.
                                                    duimaCount++;
                                                    sbtn_cmb_model.Enabled = false;
                                                    sbtn_save.Enabled = false;
                                                    sbtn_reset.Enabled = false;
                                                    sbtn_cmb_tb.Enabled = false;
                                                    duishikaiguan_jdq = false;
                                                    if (duimaCount > 5)
                                                    {
                                                        break;
                                                    }
                                                }
                                                else if (inputReport.Data[2] == 0x11)
                                                {
                                                    //对码中
                                                    sbtn_cmb_model.Enabled = false;
                                                    sbtn_save.Enabled = false;
                                                    sbtn_reset.Enabled = false;
                                                    sbtn_cmb_tb.Enabled = false;
                                                    // Status 0x11 sets the flag and ends the loop. For
                                                    // the ESC tags it also turns off the
                                                    // backgroundWorker1 step later in this method.
                                                    duishikaiguan_jdq = true;
                                                    if (sbtn_cmb_sb.Tag.ToString() == "CAR_ESC" || sbtn_cmb_sb.Tag.ToString() == "ESC")
                                                    {
                                                        duisaopanjiaozhun = false;
                                                    }
                                                    break;


                                                }
                                                else
                                                {
                                                    // Any other status resets the counter and ends the
                                                    // loop. Only for the ESC tags does it re-enable the
                                                    // mode, save, reset and second combo controls and
                                                    // set the flag.
                                                    duimaCount = 0;
                                                    if (sbtn_cmb_sb.Tag.ToString() == "CAR_ESC" || sbtn_cmb_sb.Tag.ToString() == "ESC")
                                                    {
                                                        sbtn_cmb_model.Enabled = true;
                                                        sbtn_save.Enabled = true;
                                                        sbtn_reset.Enabled = true;
                                                        sbtn_cmb_tb.Enabled = true;
                                                        duishikaiguan_jdq = true;
                                                    }
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                duimaCount++;
                                                if (duimaCount > 5)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            duimaCount++;
                                            if (duimaCount > 5)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        duimaCount++;
                                        if (duimaCount > 5)
                                        {
                                            break;
                                        }
                                    }
                                }
                                // For the ESC tags a false flag means no usable pairing status
                                // arrived, so the device is closed and the method returns before
                                // FrmHome is shown.
                                if ((sbtn_cmb_sb.Tag.ToString() == "CAR_ESC" || sbtn_cmb_sb.Tag.ToString() == "ESC") && !duishikaiguan_jdq)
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
                                    device.CloseDevice();
                                    device.Dispose();
                                    return;
                                }

                                //重新连接
                                byte[] data1 = { 0x01, 0x05, 0x21, 0x00, 0x00, 0x00 };

                                // Six-byte reconnect request with byte 4 fixed at 0x01. For a tag
                                // outside the two in the condition the checksum is
                                // 0x01+0x05+0x21+0x01+0x01 = 0x29.
                                data1[3] = (dqid_lianji == "PROBOX" || dqid_lianji == "Pro Link") ? (byte)0x00 : (byte)0x01;
                                data1[4] = 0X01;
                                data1[5] = CalculateChecksum(data1);
                                HidReport report1 = new HidReport(data1.Length, new HidDeviceData(data1, HidDeviceData.ReadStatus.Success));

                                // timer1 runs only while the reply loop below waits. Each of its
                                // three exits stops it.
                                timer1.Start();//开启读取电压定时器

                                device.WriteReport(report1);
                                Thread.Sleep(200);

                                duimaCount = 0;
                                while (true)
                                {

                                    // ReadReport is given a 1000 ms limit, and the length check
                                    // guards the Data[1] lookup.
                                    HidReport inputReport = device.ReadReport(1000);
                                    if (inputReport != null && inputReport.Data.Length > 1)
                                    {
                                        if (inputReport.Data[1] == 0x00)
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
                                            device.CloseDevice();
                                            device.Dispose();
                                            timer1.Stop();
                                            break;
                                        }
                                        else if (inputReport.Data[1] == 0x21)
                                        {
                                            device.CloseDevice();
                                            device.Dispose();

                                            // The connect succeeded, so IsError is reset to 0.
                                            IsError = 0;
                                            timer1.Stop();
                                            if (inputReport != null)
                                            {
                                                byte[] receivedData = inputReport.Data;
                                                if (receivedData.Length > 0)
                                                {
                                                    byte[] bytes = new byte[2];
                                                    byte[] bytesRJ = new byte[2];
                                                    Array.Copy(receivedData, 4, bytes, 0, 2);
                                                    Array.Reverse(bytes);
                                                    short val = BitConverter.ToInt16(bytes, 0);
                                                    // YJBanBen comes from bytes 4–5 and RJBanBen from
                                                    // bytes 6–7, each read high byte first like the type
                                                    // ID above.
                                                    YJBanBen = val.ToString();

                                                    Array.Copy(receivedData, 6, bytesRJ, 0, 2);
                                                    Array.Reverse(bytesRJ);
                                                    short valRJ = BitConverter.ToInt16(bytesRJ, 0);
                                                    RJBanBen = valRJ.ToString();

                                                    carType = receivedData[3].ToString();
                                                    // A car type byte of 0 is reported as "100". For
                                                    // example, car type 0 and bytes 0x00,0x0A give
                                                    // xinghao "CAR_C100_10".
                                                    if (carType == "0")
                                                    {
                                                        carType = "100";
                                                    }
                                                    xinghao = "CAR_C" + carType + "_" + YJBanBen;
                                                }
                                            }
                                            // The close label makes the next OpenClick take the
                                            // disconnect branch.
                                            sbtn_link.Text = sbtn_language.Text.Contains("中文") ? "断开" : sbtn_language.Text == "Français" ? "Fermer" : "Close";

                                            // The entry is marked connected (Item4 = 1) and stores
                                            // the model string. The SQL below and FrmHome both
                                            // read these values back.
                                            sb_items[sb_index] = (sb_items[sb_index].Item1, sb_items[sb_index].Item2, sb_items[sb_index].Item3, 1, xinghao);

                                            //连接成功清平坡校准值读取平坡值
                                            ConSQLite.exeBoolean("update sysConfig set  V_L=V_R where shebei='" + sb_items[sb_index].Item2.Replace("'", "''") + "' and xinghao='" + sb_items[sb_index].Item5.Replace("'", "''") + "';");

                                            // For ESC tags the flag is always true here, because
                                            // the earlier check returned otherwise. So this branch
                                            // covers the two box tags and any other tag whose
                                            // pairing loop left the flag false. In that case only
                                            // menu7 is shown, moved to the top slot.
                                            if (sbtn_cmb_sb.Tag.ToString() == "PROBOX" || sbtn_cmb_sb.Tag.ToString() == "Pro Link" || duishikaiguan_jdq!=true)
                                            {

                                                sbtn_menu2.Visible = false;
                                                sbtn_menu3.Visible = false;
                                                sbtn_menu4.Visible = false;
                                                sbtn_menu5.Visible = false;
                                                sbtn_menu6.Visible = false;
                                                sbtn_menu7.Visible = true;
                                                sbtn_menu7.Location = new System.Drawing.Point(11, 72);
                                            }
                                            else
                                            {
                                                // The link button is disabled and backgroundWorker1
                                                // started only when no ESC device answered 0x11
                                                // during pairing.
                                                if (duisaopanjiaozhun)
                                                {
                                                    //屏蔽断开按键
                                                    sbtn_link.Enabled = false;
                                                    //下一步
                                                    Thread.Sleep(100);
                                                    backgroundWorker1.RunWorkerAsync();

                                                }
                                                else
                                                {
                                                    sbtn_menu2.Visible = false;
                                                    sbtn_menu3.Visible = false;
                                                    sbtn_menu4.Visible = false;
                                                    sbtn_menu5.Visible = false;
                                                    sbtn_menu6.Visible = false;
                                                    sbtn_menu7.Visible = true;
                                                    sbtn_menu7.Location = new System.Drawing.Point(11, 72);
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    //无应答或其他状态：重试 5 次后放弃
                                    duimaCount++;
                                    // Every pass that did not break counts, including reports with
                                    // an unrecognized byte 1. The sixth such pass closes the
                                    // device and gives up without changing the button or the
                                    // entry.
                                    if (duimaCount > 5)
                                    {
                                        device.CloseDevice();
                                        device.Dispose();
                                        timer1.Stop();
                                        break;
                                    }
                                }
                            }

                            // Reached after every disconnect and every connect that did not return
                            // early. The home page shows "ON" only when the entry's Item4 was set
                            // to 1 above.
                            setsbtnColor_menu(1);
                            FrmHome childForm = new FrmHome(language, sb_items[sb_index].Item4 == 1 ? "ON" : "OFF");
                            MdiChildShow(childForm);
                        }
                    }
                }));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs OpenClick on the worker thread. OpenClick's Invoke blocks this thread until the
        /// UI-thread work finishes.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                OpenClick();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 校验和：除最后一个字节外所有字节之和的低字节
        /// </summary>
        private static byte CalculateChecksum(byte[] data)
        {
            // For example, {0x01,0x05,0x35,0x01,0x00} sums to 0x3C. A sum of 0x1FE keeps only
            // 0xFE. The last byte is skipped because it is the slot the result is written into. An
            // array of length 0 or 1 gives 0.
            int sum = 0;
            for (int i = 0; i < data.Length - 1; i++)
            {
                sum += data[i];
            }
            return (byte)(sum & 0xFF);
        }

        private void InitializeFormSettings()
        {
            // The form opens at the design size and can't shrink below it. HandleWindowState
            // restores to this size and UpdateControlsLayout scales from it.
            ClientSize = _designSize;
            MinimumSize = _designSize;
            //set start position at center of the screen: 居于屏幕中心
            StartPosition = FormStartPosition.CenterScreen;
            //set client working area size: 设置客户端工作区域的大小
            _workingArea = Screen.PrimaryScreen.WorkingArea;
            //sets the size of the window when the window maximized: 设置窗口最大化时的大小
            MaximizedBounds = _workingArea;
        }
        /// <summary>
        /// MdiChildren returns an array, so closing and disposing each child inside the loop does
        /// not disturb the iteration. Every existing child is removed before f is shown.
        /// FormExitTag is never set false here.
        /// </summary>
        private void MdiChildShow(Form f)
        {
            bool FormExitTag = true;

            foreach (Form item in this.MdiChildren)
            {
                item.Close();
                item.Dispose();
            }
            if (FormExitTag)
            {
                f.MdiParent = this;
                f.Show();
            }
        }

        /// <summary>
        /// The Resize handler first fixes the window bounds and then rescales the controls, so the
        /// scaling uses the corrected ClientSize.
        /// </summary>
        private void FrmMain_Resize(object sender, EventArgs e)
        {
            try
            {
                // 处理窗口状态
                HandleWindowState();
                // 实时更新控件大小和位置
                UpdateControlsLayout();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Unlike MdiChildShow, this keeps other children open. If a child with the same Name
        /// exists, that child is maximized and activated instead of showing f.
        /// </summary>
        private void MdiChildShowII(Form f)
        {
            bool FormExitTag = true;
            foreach (Form item in this.MdiChildren)
            {
                if (item.Name == f.Name)
                {
                    item.WindowState = FormWindowState.Maximized;
                    item.Activate();
                    item.Focus();
                    FormExitTag = false;
                    break;
                }
            }
            if (FormExitTag)
            {
                f.MdiParent = this;
                f.Show();
            }
        }
        /// <summary>
        /// Together with InitializeFormSettings, this allows only two sizes: the cached
        /// primary-screen working area when maximized, and the design size when normal.
        /// </summary>
        private void HandleWindowState()
        {
            switch (WindowState)
            {
                case FormWindowState.Maximized:
                    this.Bounds = _workingArea;   // 窗口最大化后，窗口的大小不能超过工作区域
                    break;
                case FormWindowState.Minimized:
                    break;
                case FormWindowState.Normal:
                    // 这部分是为了处理，当从最大化或者自己调节窗口大小时还原窗口回到设计大小
                    if (Size != _designSize)
                    {
                        Size = _designSize;
                    }
                    break;
            }
        }

        private void UpdateControlsLayout()
        {
            if (WindowState == FormWindowState.Minimized)//不跳过的话，会无限循环，因为最小状态还是会调用Resize
                return;
            // Scale factors compare the current client area with the design size. For example, a
            // 1.5 width ratio moves a control recorded at X 20 to X 30 and stretches its width by
            // the same ratio.
            var scaleX = (float)ClientSize.Width / _designSize.Width;
            var scaleY = (float)ClientSize.Height / _designSize.Height;
            // Positions are always computed from the design rectangles captured by
            // RecordControlStates, so rounding errors do not build up over repeated resizes.
            foreach (var pair in _controlRects)
            {
                var ctrl = pair.Key;
                var rect = pair.Value;
                //根据窗口大小变化计算出来当前的位置和大小
                var newX = (int)(rect.X * scaleX);
                var newY = (int)(rect.Y * scaleY);
                var newWidth = (int)(rect.Width * scaleX);
                var newHeight = (int)(rect.Height * scaleY);
                // sbtn_menu_flag is never moved or resized by this scaling.
                if (ctrl.Name != "sbtn_menu_flag")
                {
                    ctrl.Location = new Point(newX, newY);
                    ctrl.Size = new Size(newWidth, newHeight);
                }
            }
        }

        /// <summary>
        /// 延迟后直接隐藏，处理鼠标直接从界面直接移除的，主动隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hideTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each delay fire once. Only visible panels that the cursor is
            // not over are hidden.
            hideTimer.Stop();
            if (p_group_model.Visible)
            {
                Point clientMousePos = p_group_model.PointToClient(Cursor.Position);
                //通过鼠标位置判断，是否鼠标在面板上，不在则隐藏
                if (!p_group_model.ClientRectangle.Contains(clientMousePos))
                {
                    p_group_model.Visible = false;
                }
            }
            if (p_group_tb.Visible)
            {
                Point clientMousePos = p_group_tb.PointToClient(Cursor.Position);
                //通过鼠标位置判断，是否鼠标在面板上，不在则隐藏
                if (!p_group_tb.ClientRectangle.Contains(clientMousePos))
                {
                    p_group_tb.Visible = false;
                }
            }
            if (p_group_sb.Visible)
            {
                Point clientMousePos = p_group_sb.PointToClient(Cursor.Position);
                //通过鼠标位置判断，是否鼠标在面板上，不在则隐藏
                if (!p_group_sb.ClientRectangle.Contains(clientMousePos))
                {
                    p_group_sb.Visible = false;
                }
            }
            if (p_group_lang.Visible)
            {
                Point clientMousePos = p_group_lang.PointToClient(Cursor.Position);
                //通过鼠标位置判断，是否鼠标在面板上，不在则隐藏
                if (!p_group_lang.ClientRectangle.Contains(clientMousePos))
                {
                    p_group_lang.Visible = false;
                }
            }
        }

        /// <summary>
        /// 鼠标滑动进来时显示对应的面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Container_MouseEnter(object sender, EventArgs e)
        {
            // Entering a button shows the panel that contains it and cancels any pending hide
            // started by Container_MouseLeave.
            SimpleButton sb = sender as SimpleButton;
            if (sb != null)
            {
                // 进入面板时停止计时器，这样从按钮进入面板或者从面板进入按钮时，面板不会隐藏
                hideTimer.Stop();
                sb.Parent.Visible = true;
            }
        }

        /// <summary>
        /// 鼠标移除控制面板时触发判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Container_MouseLeave(object sender, EventArgs e)
        {
            // Each visible panel is checked on its own, and the hide timer starts if the cursor is
            // outside any of them. The actual hiding waits for hideTimer_Tick, so moving onto a
            // button in time cancels it.
            if (p_group_model.Visible)
            {
                //页面坐标转换为控件坐标
                Point clientMousePos = p_group_model.PointToClient(Cursor.Position);
                //通过鼠标位置判断，是否鼠标在面板上，不在则隐藏
                if (!p_group_model.ClientRectangle.Contains(clientMousePos))
                {
                    hideTimer.Start();
                }
            }
            if (p_group_tb.Visible)
            {
                //页面坐标转换为控件坐标
                Point clientMousePos = p_group_tb.PointToClient(Cursor.Position);
                //通过鼠标位置判断，是否鼠标在面板上，不在则隐藏
                if (!p_group_tb.ClientRectangle.Contains(clientMousePos))
                {
                    hideTimer.Start();
                }
            }
            if (p_group_sb.Visible)
            {
                //页面坐标转换为控件坐标
                Point clientMousePos = p_group_sb.PointToClient(Cursor.Position);
                //通过鼠标位置判断，是否鼠标在面板上，不在则隐藏
                if (!p_group_sb.ClientRectangle.Contains(clientMousePos))
                {
                    hideTimer.Start();
                }
            }
            if (p_group_lang.Visible)
            {
                //页面坐标转换为控件坐标
                Point clientMousePos = p_group_lang.PointToClient(Cursor.Position);
                //通过鼠标位置判断，是否鼠标在面板上，不在则隐藏
                if (!p_group_lang.ClientRectangle.Contains(clientMousePos))
                {
                    hideTimer.Start();
                }
            }
        }

        private void btn_webUrl_Click(object sender, EventArgs e)
        {
            // The site address is passed to Process.Start, and the same address is used by
            // linkLabel1_LinkClicked.
            System.Diagnostics.Process.Start("https://www.rc-esc.example/");
        }

        private void checkMouseTimer_Tick(object sender, EventArgs e)
        {

            // Timecycle counts consecutive ticks with the mouse at the same position, and any
            // movement resets it to 0.
            if (mousePoint == Control.MousePosition)
            {
                Timecycle++;
            }
            else
            {
                Timecycle = 0;
            }
            mousePoint = Control.MousePosition;
            // The reminder fires after more than 300000 ms without movement. With a 1000 ms
            // interval that is the 301st still tick. The reminder only appears while the link
            // button shows a close label, that is, while a device is connected.
            if ((Timecycle * checkMouseTimer.Interval) > 300000)
            {
                // Resetting the counter means the next reminder needs another full idle period.
                Timecycle = 0;
                if (sbtn_link.Text == "断开" || sbtn_link.Text == "Close" || sbtn_link.Text == "Fermer")
                {
                    if (language.Contains("中文"))
                    {
                        ConSQLite.ShowMessage("中文", "请断开电池连接或关闭电调！", 0);
                    }
                    else if (language == "Français")
                    {
                        ConSQLite.ShowMessage("Français", "S'il vous plaît déconnecter la batterie ou éteindre l'ESC !", 0);
                    }
                    else
                    {
                        ConSQLite.ShowMessage("英文", "Please disconnect the batteryor turn off the ESC ！", 0);
                    }

                }
            }
            else
            {
            }
        }


        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.rc-esc.example/");
        }

        private void simpleButton11_Click(object sender, EventArgs e)
        {
        }

        private void FrmMain_SizeChanged(object sender, EventArgs e)
        {
            int windowHeight = this.Height;
            // backgroundWorker1 is started only when the window is taller than 1000 pixels, and
            // only if it is not already running.
            if (windowHeight > 1000 && !backgroundWorker1.IsBusy)
            {
                backgroundWorker1.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Walks the control tree depth-first and stores each control's current location and size
        /// under the control as key. It must run while the controls are still at their design
        /// layout, because UpdateControlsLayout scales from these rectangles.
        /// </summary>
        private void RecordControlStates(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                _controlRects.Add(c, new Rectangle(c.Location.X, c.Location.Y, c.Width, c.Height));
                if (c.HasChildren)
                {
                    // Nested children are recorded too, and their positions are relative to their
                    // own parent, so each level is scaled within its container.
                    RecordControlStates(c);
                }
            }
        }
    }
}
