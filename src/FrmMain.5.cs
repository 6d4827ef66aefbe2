using DevExpress.XtraEditors;
using HidLibrary;
using DraroFen.Properties;
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.Http;
using DevExpress.Data;
using Newtonsoft.Json;
using DevExpress.XtraCharts.Native;
using System.Text.RegularExpressions;

namespace DraroFen
{
    public partial class FrmMain : Form
    {
        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                if (IsUpdateModelOK)
                {
                    IsUpdateModelOK = false;
                    this.Invoke(new EventHandler((a,c) =>
                    {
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
                    HidCommunication idcard = new HidCommunication(uVID, uPID);
                    if (!idcard.Connect())
                    {
                        sbtn_save.BackgroundImage = Resources.btn_border2_long;
                        if ((IsRset) && !((sbtn_link.Text.Trim() == "Open") || (sbtn_link.Text.Trim() == "连接") || (sbtn_link.Text.Trim() == "Ouvrir")))
                        {
                            IsRset = false;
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
                        IsRset = true;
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
                HidDevice hidDevice = HidDevices.Enumerate(uVID, uPID).FirstOrDefault();
                if (hidDevice != null)
                {
                    hidDevice.OpenDevice();
                    HidReport dataOut = hidDevice.ReadReport();
                    if (dataOut != null)
                    {
                        Byte[] _buf = dataOut.Data;
                        if ((_buf[0] == 0x05) && (_buf[1] == 0x35) && (_buf[2] == 0x02))
                        {
                            if ((sbtn_link.Text.Trim() == "Open") || (sbtn_link.Text.Trim() == "Ouvrir") || (sbtn_link.Text.Trim() == "连接"))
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

        private void sbtn_link_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string sb_s = sbtn_cmb_sb.Tag.ToString().Trim();
                int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                if ((sbtn_link.Text == "连接") || (sbtn_link.Text == "Open") || (sbtn_link.Text == "Ouvrir"))
                {
                    sbtn_status.ImageOptions.Image = Resources.led_off;
                    sb_items[index] = (sb_items[index].Item1, sb_items[index].Item2, sb_items[index].Item3, 0, xinghao);
                }
                else
                {
                    sbtn_status.ImageOptions.Image = Resources.led_on;
                    sb_items[index] = (sb_items[index].Item1, sb_items[index].Item2, sb_items[index].Item3, 1, xinghao);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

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
            newText = newText.Replace(",", ".");
            return Regex.Replace(newText, @"[^\d.]", "");
        }
    }
}
