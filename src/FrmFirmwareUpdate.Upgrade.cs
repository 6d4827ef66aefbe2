/*
 * Drives a firmware upgrade of a USB HID device on a BackgroundWorker thread and mirrors its
 * progress on the form. DoWork finds the device by uVID/uPID, sends a 5-byte request that must be
 * answered with 0x55, then sends an 11-byte header giving the packet count and image length. It
 * then streams the file read from DownFilePath in numbered 60-byte frames. Devices other than the
 * "PROBOX"/"Pro Link"/"编程盒" variants are opened a second time and sent a further request whose
 * reply decides success or failure. Every user message goes through Invoke to the UI thread;
 * ProgressChanged updates the labels and the bar from a two-item UserState.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HidLibrary;
using System.Text;
using Aspose.Cells;
using Newtonsoft.Json.Linq;

namespace DraroFen
{
    public partial class FrmFirmwareUpdate : Form
    {
        //升级程序UP
        private void backgroundWorker_do_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // _hidDevice1 is set only in the branch for non-box devices. It stays null otherwise,
            // which the null-conditional calls in finally allow for.
            HidDevice _hidDevice = null, _hidDevice1 = null;
            try
            {
                // FirstOrDefault takes the first matching device, so with several attached only
                // one is upgraded.
                _hidDevice = HidDevices.Enumerate(uVID, uPID).FirstOrDefault();
                if (_hidDevice == null)
                {
                    // Each message picks its language the same way: any language string containing
                    // "中文" gives Chinese, an exact "Français" gives French, and anything else
                    // gives English.
                    if (language.Contains("中文"))
                    {
                        // DoWork runs off the UI thread, so message boxes are raised through
                        // Invoke on the form.
                        this.Invoke((EventHandler)delegate
                        {
                            ConSQLite.ShowMessage("中文", "无法打开USB设备", 0);
                        });
                    }
                    else if (language == "Français")
                    {
                        this.Invoke((EventHandler)delegate
                        {
                            ConSQLite.ShowMessage("Français", "Impossible d'ouvrir le périphérique USB !", 0);
                        });
                    }
                    else
                    {
                        this.Invoke((EventHandler)delegate
                        {
                            ConSQLite.ShowMessage("英文", "Can't Open The USB Device", 0);
                        });
                    }
                    return;
                }
                //搜索
                _hidDevice.OpenDevice();
                if (!_hidDevice.IsConnected)
                {
                    if (language.Contains("中文"))
                    {
                        this.Invoke((EventHandler)delegate
                        {
                            ConSQLite.ShowMessage("中文", "设备连接失败!", 0);
                        });
                    }
                    else if (language == "Français")
                    {
                        this.Invoke((EventHandler)delegate
                        {
                            ConSQLite.ShowMessage("Français", "Connexion périphérique échouée !", 0);
                        });
                    }
                    else
                    {
                        this.Invoke((EventHandler)delegate
                        {
                            ConSQLite.ShowMessage("英文", "Device Connection Failed !", 0);
                        });
                    }
                    return;
                }
                //进入升级模式
                byte[] data = new byte[] { 0x01, 0x05, 0x20, 0x00, 0x00 };
                // Byte 3 tells the two device variants apart: 0x00 for the box names, 0x01 for all
                // others. The same three names are tested again at 110 and 213.
                data[3] = sb_s == "PROBOX" || sb_s == "Pro Link" || sb_s == "编程盒" ? (byte)0x00 : (byte)0x01;
                // The checksum is taken while data[4] is still zero, so it covers the first four
                // bytes plus a zero.
                data[4] = CalculateChecksum(data);
                HidReport report = new HidReport(data.Length, new HidDeviceData(data, HidDeviceData.ReadStatus.Success));
                //发送数据
                _hidDevice.WriteReport(report);
                //接收数据
                HidReport reply = _hidDevice.ReadReport(10000);
                // From here to 93, a bad reply, an empty reply or no file path each ends the work
                // with no message shown. ReadReport waits up to 10 000 ms.
                if (reply.Data.Length == 0)
                {
                    return;
                }
                else
                {
                    if (reply.Data[2] != 0x55) return;
                }
                if (string.IsNullOrEmpty(DownFilePath)) return;
                //当前可执行文件程序
                byte[] bytes = ReadBinFile(DownFilePath);
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // The image is already held in bytes, so deleting every .bin file in the program
                // folder does not change what is sent. Files that cannot be deleted are skipped
                // without error.
                foreach (string param in Directory.GetFiles(dir, "*.bin"))
                {
                    try
                    {
                        System.IO.File.Delete(param);
                    }
                    catch (Exception) { }
                }
                //发给USB升级模式的数据
                double packetCount = Math.Ceiling(bytes.Length / 60d);
                // Header layout: [0]=1, [1]=11 (the header length), [2]=variant code 0x10 or 0x11,
                // [3]=1, [4..5]=packet count as Int16, [6..9]=image length as Int32,
                // [10]=checksum. Both numbers are written in machine byte order.
                byte[] content = new byte[11];
                content[0] = 1;
                content[1] = 11;
                content[2] = sb_s == "PROBOX" || sb_s == "Pro Link" || sb_s == "编程盒" ? (byte)0x10 : (byte)0x11;
                content[3] = 1;

                // Example: a 130-byte image gives Ceiling(130/60)=3 packets. Convert.ToInt16
                // throws if the count passes 32767, so an image can be at most 32767×60 bytes.
                byte[] total = BitConverter.GetBytes(Convert.ToInt16(packetCount));
                Array.Copy(total, 0, content, 4, total.Length);
                byte[] length = BitConverter.GetBytes(bytes.Length);
                Array.Copy(length, 0, content, 6, length.Length);

                // As with the first request, the checksum is taken while content[10] is still
                // zero.
                content[10] = CalculateChecksum(content);
                //发送指令
                HidReport headerReport = new HidReport(content.Length, new HidDeviceData(content, HidDeviceData.ReadStatus.Success));
                _hidDevice.WriteReport(headerReport);

                //获取返回数据
                HidReport reportRet = _hidDevice.ReadReport(10000);
                byte[] msgRet = reportRet.Data;
                if (msgRet.Length != 0)
                {
                    // A reply whose second byte is not zero is dropped and replaced by a second
                    // read. The one kept, whichever it is, must then start with 0x01.
                    if (msgRet[1] != 0x00)
                    {
                        HidReport reportRet2 = _hidDevice.ReadReport(10000);
                        msgRet = reportRet2.Data;
                    }
                }
                if (msgRet.Length == 0) return;
                if (msgRet[0] != 0x01) return;

                //开始传输数据
                int packetLength = 60;
                List<byte[]> packets = SplitArray(bytes, packetLength);

                // The worker is needed for CancellationPending. The cancel flag is set through
                // e.Cancel.
                var worker = (System.ComponentModel.BackgroundWorker)sender;
                bool otherErr = false;//异常事件
                // Packets are sent strictly in order. Losing the connection or a failed Write sets
                // otherErr and stops the loop, while IsClose stops it with no error.
                for (int index = 0; index < packets.Count; index++)
                {
                    //发送数据
                    if (!_hidDevice.IsConnected)
                    {
                        otherErr = true;
                        break;
                    }
                    if (IsClose) break;
                    // Frame layout: [0]=1, [1]=3, [2..3]=1-based packet number as Int16, then the
                    // packet's data. Frames are 64 bytes when a packet is a full 60 bytes.
                    byte[] frame = new byte[packets[index].Length + 4];
                    frame[0] = 1;
                    frame[1] = 3;
                    //2个字节表示当前包序号
                    byte[] seq = BitConverter.GetBytes(Convert.ToInt16(index + 1));
                    Array.Copy(seq, 0, frame, 2, seq.Length);
                    Array.Copy(packets[index], 0, frame, 4, packets[index].Length);
                    // Data frames go out through Write, not WriteReport as the requests do. A
                    // false result counts as a failed upgrade.
                    bool written = _hidDevice.Write(frame);
                    if (!written)
                    {
                        otherErr = true;
                        break;
                    }
                    //返回发送状态
                    int percentage = ((index + 1) * 100 / packets.Count);

                    //获取取消操作标记
                    if (worker.CancellationPending)
                    {
                        //终止操作
                        e.Cancel = true;
                        return;
                    }
                    //反馈进度
                    if (language.Contains("中文"))
                    {
                        showProgressBar(percentage, "版本升级", "数据加载中.......");
                    }
                    else if (language == "Français")
                    {
                        showProgressBar(percentage, "Mise à jour de version", "Chargement des données en cours...");
                    }
                    else
                    {
                        showProgressBar(percentage, "Version Upgrade", "Data Loading In Progress.......");
                    }
                }
                _hidDevice.CloseDevice();
                _hidDevice.Dispose();
                // A run stopped by IsClose ends quietly here, after the device is closed.
                if (IsClose) return;
                if (otherErr)
                {
                    this.Invoke((EventHandler)delegate
                    {
                        if (language.Contains("中文"))
                        {
                            ConSQLite.ShowMessage("中文", "升级失败", 0);
                        }
                        else if (language == "Français")
                        {
                            ConSQLite.ShowMessage("Français", "La mise à niveau a échoué !", 0);
                        }
                        else
                        {
                            ConSQLite.ShowMessage("英文", "Upgrade Failed", 0);
                        }
                    });
                    return;
                }
                else
                {
                    // Box variants are done once every frame has been written. The version box
                    // shows new_versionCode, unless that is empty, in which case its text is kept.
                    if (sb_s == "PROBOX" || sb_s == "Pro Link" || sb_s == "编程盒")
                    {
                        this.Invoke((EventHandler)delegate
                        {
                            //升级版本号
                            sbtn_cmb_v5.Text = new_versionCode == "" ? sbtn_cmb_v5.Text : new_versionCode;
                            if (language.Contains("中文"))
                            {
                                ConSQLite.ShowMessage("中文", "升级完毕", 0);
                            }
                            else if (language == "Français")
                            {
                                ConSQLite.ShowMessage("Français", "Mise à niveau terminée", 0);
                            }
                            else
                            {
                                ConSQLite.ShowMessage("英文", "Upgrade Completed", 0);
                            }
                        });
                    }
                    else
                    {
                        //重新搜索设备
                        _hidDevice1 = HidDevices.Enumerate(uVID, uPID).FirstOrDefault();
                        if (_hidDevice1 == null)
                        {
                            if (language.Contains("中文"))
                            {
                                this.Invoke((EventHandler)delegate
                                {
                                    ConSQLite.ShowMessage("中文", "无法打开USB设备", 0);
                                });
                            }
                            else if (language == "Français")
                            {
                                this.Invoke((EventHandler)delegate
                                {
                                    ConSQLite.ShowMessage("Français", "Impossible d'ouvrir le périphérique USB !", 0);
                                });
                            }
                            else
                            {
                                this.Invoke((EventHandler)delegate
                                {
                                    ConSQLite.ShowMessage("英文", "Can't Open The USB Device", 0);
                                });
                            }
                            return;
                        }
                        _hidDevice1.OpenDevice();
                        if (!_hidDevice1.IsConnected)
                        {
                            if (language.Contains("中文"))
                            {
                                this.Invoke((EventHandler)delegate
                                {
                                    ConSQLite.ShowMessage("中文", "设备连接失败！", 0);
                                });
                            }
                            else if (language == "Français")
                            {
                                this.Invoke((EventHandler)delegate
                                {
                                    ConSQLite.ShowMessage("Français", "Connexion périphérique échouée !", 0);
                                });
                            }
                            else
                            {
                                this.Invoke((EventHandler)delegate
                                {
                                    ConSQLite.ShowMessage("英文", "Device Connection Failed !", 0);
                                });

                            }
                            return;
                        }
                        //进入app模式
                        var data2 = new byte[] { 0x01, 0x05, 0xDE, 0x01, 0x00 };
                        // As before, the checksum is taken while data2[4] is still zero.
                        data2[4] = CalculateChecksum(data2);
                        var isUpload = false;
                        HidReport sendReq1 = new HidReport(data2.Length, new HidDeviceData(data2, HidDeviceData.ReadStatus.Success)); _hidDevice1.WriteReport(sendReq1);
                        //升级成功（10 秒内无结果按失败处理）
                        DateTime waitEnd = DateTime.Now.AddMilliseconds(10000);
                        while (DateTime.Now < waitEnd)
                        {
                            var rept = _hidDevice1.ReadReport(10000);
                            var replyData = rept.Data;
                            if (replyData.Length > 2 && replyData[2] == 0x11)
                            {
                                isUpload = true;
                                break;
                            }
                            else if (replyData.Length <= 2 || replyData[2] == 0x00)
                            {
                                isUpload = false;
                                break;
                            }
                        }
                        _hidDevice1.CloseDevice();
                        _hidDevice1.Dispose();
                        if (isUpload)
                        {
                            this.Invoke((EventHandler)delegate
                            {
                                if (language.Contains("中文"))
                                {
                                    ConSQLite.ShowMessage("中文", "升级成功！", 0);
                                }
                                else if (language == "Français")
                                {
                                    ConSQLite.ShowMessage("Français", "Mise à niveau réussie !", 0);
                                }
                                else
                                {
                                    ConSQLite.ShowMessage("英文", "Upgrade Successful !", 0);
                                }
                                // After success the "do not power off" warning shown at 100% is
                                // hidden and cleared.
                                lb_upInfo2.Visible = false;
                                lb_upInfo2.Text = "";
                            });
                        }
                        else
                        {
                            this.Invoke((EventHandler)delegate
                            {
                                if (language.Contains("中文"))
                                {
                                    ConSQLite.ShowMessage("中文", "升级失败！", 0);
                                }
                                else if (language == "Français")
                                {
                                    ConSQLite.ShowMessage("Français", "La mise à niveau a échoué !", 0);
                                }
                                else
                                {
                                    ConSQLite.ShowMessage("英文", "Upgrade Failed !", 0);
                                }
                            });
                        }

                    }
                }
                // This closes the first handle on the success paths. finally covers the early
                // returns and the exceptions that catch rethrows.
                _hidDevice.CloseDevice();
                _hidDevice.Dispose();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {//提前返回时也关闭设备
                _hidDevice?.CloseDevice();
                _hidDevice?.Dispose();
                _hidDevice1?.CloseDevice();
                _hidDevice1?.Dispose();
            }
        }

        //升级程序petp
        private void backgroundWorker_do_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            try
            {
                
                // BackgroundWorker raises ProgressChanged on the UI thread, so controls are set
                // directly. UserState must expose Item1 (the main message) and Item2 (the detail
                // line) as strings; if it does not, the dynamic access throws.
                if (e.UserState != null)//如果有进度输出信息就更新执行信息
                {
                    dynamic data = e.UserState;
                    string msg = data.Item1;
                    string msg2 = data.Item2;
                    // For example, 66% with "Version Upgrade" shows "【66%】Version Upgrade".
                    labmsg.Text = "【" + Convert.ToString(e.ProgressPercentage) + "%】" + msg;
                    labmsg.Visible = true;
                    lb_upInfo.Text = msg2;
                    // Value must lie within progressBar1's range, and the 0–100 percent produced
                    // by DoWork fits inside it.
                    progressBar1.Value = e.ProgressPercentage;
                    // At 100% every frame has been sent, and the warning label stays visible until
                    // a successful second-stage reply hides it.
                    if (e.ProgressPercentage == 100)
                    {
                        lb_upInfo2.Visible = true;
                        this.Invoke((EventHandler)delegate
                        {
                            if (language.Contains("中文"))
                            {
                                lb_upInfo2.Text = "正在烧录请勿断电！";
                            }
                            else if (language == "Français")
                            {
                                lb_upInfo2.Text = "Ne pas éteindre pendant l'écriture de données !";
                            }
                            else
                            {
                                lb_upInfo2.Text = "Do not power off while writing data!";
                            }
                        });
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
        }

    }

}
