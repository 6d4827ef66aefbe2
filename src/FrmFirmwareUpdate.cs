/*
 * A full-screen form that shows a device's version details and lets the user choose an available
 * firmware version, download it and start the update in the background. On load it deletes and
 * rewrites the device's version rows in the sysConfig table through ConSQLite. It then reads back
 * the available-version rows to fill the selector button and labels, and starts
 * backgroundWorker_load. State shared between handlers is the field version (the selected V_R),
 * the selector button's Tag (the candidate list) and downfiles (display names mapped to download
 * URLs). The flow is: select a version, press Upgrade to check it and show the progress panel,
 * then press Download to fetch the file and start backgroundWorker_do. Cancel re-enables the
 * buttons. Text is Chinese when language contains "中文", French when it equals "Français", and
 * English otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using DraroFen.Properties;
using DevExpress.XtraEditors;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace DraroFen
{
    public partial class FrmFirmwareUpdate : Form
    {
        /// <summary>
        /// language is "Français" until the constructor replaces it. section_e and section pick the
        /// sysConfig rows that showParameter reads. new_versionCode is set by the Upgrade button to
        /// the text from the last 'V' of the selected version.
        /// </summary>
        private string language = "Français", section_e = "", section = "", version = "", sb_s, YJBanBen, RJBanBen, xinghao, new_versionCode;//version是选中的ini配置文件中的V_R值
        /// <summary>
        /// Item2 and Item5 are used as the shebei and xinghao keys in every sysConfig query and
        /// insert on this form.
        /// </summary>
        private ValueTuple<string, string, string, int, string> shebei;
        /// <summary>
        /// Replaced by the query result in showParameter, which can be null when ConSQLite.oneTable
        /// returns nothing.
        /// </summary>
        private DataTable dt_Parameter = new DataTable();
        private ushort uPID = 0x128A, uVID = 0x28E9;
        /// <summary>
        /// Searched by FileName when Download is pressed, to find the URL of the selected version.
        /// </summary>
        private List<DownFile> downfiles = new List<DownFile>();
        /// <summary>
        /// Set from the awaited result of DownloadBinFileAsync just before backgroundWorker_do is
        /// started.
        /// </summary>
        private string DownFilePath = ""; //下载的固件文件  
        private bool IsClose = false;
        // 设置文件路径
        private readonly string _downloadDirectory = Application.StartupPath;
        private System.ComponentModel.IContainer components = null;

        private PanelControl p_info;
        private Panel p_group;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl lb_info;
        private PanelControl pCt_3;
        private LabelControl lb_parm_title3;
        private PanelControl pCt_2;
        private PanelControl pCt_1;
        private SimpleButton sbtn_cmb_v1;
        private LabelControl lb_parm_title1;
        private SimpleButton sbtn_cmb_v3;
        private PanelControl pCt_6;
        private SimpleButton sbtn_cmb_v6;
        private LabelControl lb_parm_title6;
        private PanelControl pCt_5;
        private SimpleButton sbtn_cmb_v5;
        private LabelControl lb_parm_title5;
        private PanelControl pCt_4;
        private SimpleButton sbtn_cmb_v4;
        private LabelControl lb_parm_title4;
        private SimpleButton sbtn_update;
        private Panel p_group2;
        private Panel p_progressBar;
        private LabelControl lb_upInfo;
        private SimpleButton sbtn_cancel;
        private SimpleButton sbtn_down;
        private ProgressBar progressBar1;
        private Label labmsg;
        private PanelControl p_Head;
        private SimpleButton sbtn__close;
        private LabelControl labelControl2;
        /// <summary>
        /// Started by the Download button after the file has been fetched, with a two-element
        /// condition list as its argument.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker_do;
        /// <summary>
        /// Started once, at the end of the Load handler, after every label and button has been
        /// filled in.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker_load;
        private LabelControl lb_upInfo2;
        private LabelControl lb_parm_title2;

        /// <summary>
        /// Stores the section names, language, device tuple and version strings before
        /// InitializeComponent runs. It then hides the info and group panels, which the Load
        /// handler shows again once their contents are filled.
        /// </summary>
        public FrmFirmwareUpdate(string _section_e, string _section, string lang, ValueTuple<string, string, string, int, string> _sb, string SB_S, string YJBANBEN, string RJBANBEN, string XINGHAO)
        {
            section_e = _section_e;
            section = _section;
            language = lang;
            language2 = lang;
            shebei = _sb;
            sb_s = SB_S;
            xinghao = XINGHAO;
            YJBanBen = YJBANBEN;
            RJBanBen = RJBANBEN;
            InitializeComponent();
            p_group2.Visible = false;
            p_info.Visible = false;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// "Type d'appareil" becomes "Type d''appareil". A null value becomes an empty string, so
        /// the string concatenation never meets null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Makes the form borderless and maximised, writes the version rows, reads them back into
        /// the selector and fills the fixed version labels. Each catch in this form uses "throw;",
        /// which rethrows with the original stack trace.
        /// </summary>
        private void FrmFirmwareUpdate_Load(object sender, EventArgs e)
        {
            //阻止跨线程异常
            CheckForIllegalCrossThreadCalls = false;
            try
            {
                Text = section;
                FormBorderStyle = FormBorderStyle.None;
                ControlBox = false;
                WindowState = FormWindowState.Maximized;
                lb_info.Text = "";
                var versionCode = "";
                // Split always returns at least one element, so [0] cannot go out of range; it
                // yields the text before the first ';'.
                var downloadUrl = versionCode.Split(';')[0];
                //2025-09-23添加固件版本
                var Htype = ("", "");//主机类型-显示
                // A "Pro Link" or "PROBOX" device string gives the Pro Link type; any other value
                // gives ESC. The tuple holds (display, English, Chinese) in that order.
                var Ctype = "Pro Link" == sb_s || "PROBOX" == sb_s ? ("Pro Link", "Pro Link", "编程盒") : ("ESC", "ESC", "车类电调");//连接类型-显示
                // The false flag shows the hardware version as given; with true, saveVersionInfo
                // and ShowVersionInfo would put dots between its characters.
                var boardVersion = (YJBanBen, false);  //硬件版本YJBanBen支持Hn.m.k的语义化版本（如：1.0.0）
                var firmwareVersion = RJBanBen;        //软件版本RJBanBen支持Vn.m.k的语义化版本（如：V1.2.5）
                var databaseVersion = versionCode; //数据库版本viersonCode
                // Order matters here. The rows are written first so showParameter reads them back.
                // ShowVersionInfo runs after showParameter, so its titles replace the one
                // ShowAvailableVersions set.
                saveVersionInfo(downloadUrl, versionCode, Htype, Ctype, boardVersion, firmwareVersion, databaseVersion);
                showParameter();
                ShowVersionInfo(Htype, Ctype, boardVersion, firmwareVersion, databaseVersion);
                p_group.Focus();
                p_group2.Visible = true;
                p_info.Visible = true;
                // RunWorkerAsync throws InvalidOperationException if the worker is already busy;
                // here it is started once, at the end of loading.
                backgroundWorker_load.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Builds one descriptor per version field, deletes this device and model's firmware-update
        /// rows, then inserts one "Available versions" row for each non-empty ';'-separated entry
        /// in versions. selected is stored as V_R on each inserted row.
        /// </summary>
        public void saveVersionInfo(string selected, string versions, ValueTuple<string, string> status, ValueTuple<string, string, string> deviceType, ValueTuple<string, bool> boardVersion, string firmwareVersion, string databaseVersion)
        {
            try
            {
                //将数据先写入数据库中【先删除再添加】，
                string section = "Mise à jour firmware";
                // These locals hide the fields of the same names. The DELETE below uses this local
                // section_e but the field this.section, via the explicit this.
                string section_e = "Firmware Update";
                string section_c = "固件升级";
                // Each tuple carries the French and English item names, then a nested group of
                // Chinese name, value, English value, values_i and V_R. Only the first entry feeds
                // the inserts below.
                var configurations = new List<(string shebei, string xinghao, string section, string section_e, string section_c, string H, string H_e, (string H_c, string val, string val_e, string val_i, string val_r))>
                {
                    (shebei.Item2, shebei.Item5, section, section_e, section_c, "Version disponible", "Available versions", ("可用版本", versions, versions, versions.Length>0?versions.Substring(versions.Length-6, 6):versions, selected)),//可用版本
                    (shebei.Item2, shebei.Item5, section, section_e, section_c, "État de la mise à jour", "Status information", ("状态信息", status.Item1, status.Item2, selected, "")),//状态信息
                    (shebei.Item2, shebei.Item5, section, section_e, section_c, "Type d'appareil", "Device Type", ("设备类型", deviceType.Item3, deviceType.Item2, selected, "")),//设备类型
                    (shebei.Item2, shebei.Item5, section, section_e, section_c, "Version matérielle", "Hardware version", ("硬件版本", boardVersion.Item2?String.Join(".", boardVersion.Item1.ToCharArray()):boardVersion.Item1, boardVersion.Item2?String.Join(".", boardVersion.Item1.ToCharArray()):boardVersion.Item1, selected, "")),//硬件版本
                    (shebei.Item2, shebei.Item5, section, section_e, section_c, "Version du firmware", "Firmware version", ("固件版本", firmwareVersion, firmwareVersion, selected, "")),//软件版本
                    (shebei.Item2, shebei.Item5, section, section_e, section_c, "Version de la base de données", "Database version", ("数据库版本", databaseVersion, databaseVersion, selected, ""))//数据库版本
                };
                // Removes the rows that match either section column, so a reload does not
                // duplicate the available-version rows.
                var sql = "DELETE FROM sysConfig where shebei='"+ SqlText(shebei.Item2) + "' and xinghao='" + SqlText(shebei.Item5) + "' and (section_e='" + section_e + "' or section='" + SqlText(this.section) + "');";
                ConSQLite.exeBoolean(sql);
                // Takes the type column from any remaining row of the same device and model. If
                // the table is null or has no rows, type stays empty.
                DataTable getDataSql = ConSQLite.oneTable("SELECT type  FROM sysConfig where shebei='" + SqlText(shebei.Item2) + "' and xinghao='" + SqlText(shebei.Item5) + "' LIMIT 1");
                string type = "";
                if (getDataSql == null)
                {
                }
                else if (getDataSql.Rows.Count == 0)
                {
                }
                else
                {
                    type = getDataSql.Rows[0]["type"].ToString();
                }
                // The first descriptor's English value is the ';'-separated version list. For
                // example, "A V1.0;B V1.1;" splits into "A V1.0", "B V1.1" and a trailing empty
                // entry.
                var first = configurations[0];
                string[] sets = first.Item8.val_e.Split(';');
                for (int i = 0; i < sets.Length; i++)
                {
                    // Empty entries, such as the one after a trailing ';', are skipped, so the
                    // example above inserts two rows.
                    if (sets[i] != "")
                    {
                        // Every row gets the same values_i (the last six characters of the whole
                        // versions string when it is non-empty), the same V_R, stepping '1' and
                        // the current local time as editTime and UP_T. showParameter later filters
                        // on stepping '1'.
                        sql = "insert into sysConfig(shebei,type,xinghao,section,section_e,section_c,items,items_e,items_c,[values],values_e,values_i,inType,stepping,editTime,V_R,UP_T,V_T)values('" + SqlText(first.shebei) +
                                "','" + SqlText(type) +
                                "','" + SqlText(first.xinghao) + "','" + first.section + "','" + first.section_e + "','" + first.section_c + "','" + first.H + "','" + first.H_e +
                                "','" + first.Item8.H_c + "','" + SqlText(sets[i]) + "','" + SqlText(sets[i]) + "','" + SqlText(first.Item8.val_i) + "','下拉框','1','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(first.Item8.val_r) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0')";
                        ConSQLite.exeBoolean(sql);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }



        /// <summary>
        /// Queries this device and model's "Available versions" rows with stepping '1', remembers
        /// the last non-empty V_R as the selected version, and passes (items, items_e, values,
        /// values_e, values_i) for each row to ShowAvailableVersions.
        /// </summary>
        private void showParameter()
        {
            try
            {
                dt_Parameter = ConSQLite.oneTable("SELECT id,shebei,type,xinghao,section,section_e,items,items_e,[values],values_e,values_i,inType,stepping,decimal,editTime,V_D,V_R,V_L,UP_T,V_T FROM sysConfig where shebei='" + SqlText(shebei.Item2) + "' and xinghao='" + SqlText(shebei.Item5) + "' and (section_e='" + SqlText(section_e) + "' or section='" + SqlText(section) + "') and items_e='Available versions' and stepping='1';");
                if (dt_Parameter != null)
                {
                    if (dt_Parameter.Rows.Count > 0)
                    {
                        var cbxItems = new List<(string v1, string v2, string v3, string v4, string v5)>();
                        for (int i = 0; i < dt_Parameter.Rows.Count; i++)
                        {
                            // Only the first five items of this tuple are used below. V_D, V_R and
                            // V_L have commas replaced with dots.
                            var newv = ((dt_Parameter.Rows[i]["items"].ToString(),
                                dt_Parameter.Rows[i]["items_e"].ToString(),
                                dt_Parameter.Rows[i]["values"].ToString(),
                                dt_Parameter.Rows[i]["values_e"].ToString(),
                                dt_Parameter.Rows[i]["values_i"].ToString(),
                                dt_Parameter.Rows[i]["inType"].ToString(),
                                dt_Parameter.Rows[i]["stepping"].ToString(),
                                (dt_Parameter.Rows[i]["decimal"].ToString(),
                                dt_Parameter.Rows[i]["V_D"].ToString().Replace(",", "."),
                                dt_Parameter.Rows[i]["V_R"].ToString().Replace(",", "."),
                                dt_Parameter.Rows[i]["V_L"].ToString().Replace(",", "."))));
                            // Each row with a non-empty V_R overwrites version, so the last such
                            // row in query order decides the selection.
                            if (dt_Parameter.Rows[i]["V_R"].ToString().Trim() != "")
                            {//获取选中项
                                version = dt_Parameter.Rows[i]["V_R"].ToString().Trim();
                            }
                            cbxItems.Add((newv.Item1, newv.Item2, newv.Item3, newv.Item4, newv.Item5));
                        }
                        // Called only when at least one row exists, so cmb_items[0] in
                        // ShowAvailableVersions always has an element. Zero rows leave the
                        // selector unchanged and show no message.
                        ShowAvailableVersions(cbxItems, version, 1);
                    }
                }
                else
                {
                    // Only a null table reports a read failure in the chosen language. An empty
                    // table falls through without a message.
                    if (language.Contains("中文"))
                    {
                        ConSQLite.ShowMessage("中文", "数据文件读取失败！", 0);
                    }
                    else if (language == "Français")
                    {
                        ConSQLite.ShowMessage("Français", "Impossible de lire le fichier de données", 0);
                    }
                    else
                    {
                        ConSQLite.ShowMessage("英文", "Failed to Read Data File", 0);
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the first title and the selector button's text, then stores the whole candidate
        /// list in the button's Tag for the click handler. code is not read.
        /// </summary>
        private void ShowAvailableVersions(List<(string v1, string v2, string v3, string v4, string v5)> cmb_items, string sel_version, int code)
        {//配置页初始查询后，设置选中版本的值 
            try
            {
                // The title is set only for Chinese or English here; French keeps the designer
                // text until ShowVersionInfo sets it.
                if (language.Contains("中文"))
                {
                    lb_parm_title1.Text = cmb_items[0].v1;
                    lb_parm_title1.Appearance.Font = new Font("Arial", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));//2025-09-24
                }
                else if (language.Contains("English"))
                {
                    lb_parm_title1.Text = cmb_items[0].v2;
                    lb_parm_title1.Appearance.Font = new Font("Arial", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));//2025-09-24
                }
                if (language.Contains("中文"))
                {
                    // The selection is matched on the English value (v4) against the stored V_R.
                    // When nothing matches, the first candidate is shown.
                    var ind = cmb_items.FindIndex(item => item.v4 == sel_version);
                    if (ind != -1)
                    {
                        // Chinese shows the Chinese value column (v3). The French and English
                        // branches show v4, so the click handler has to match either column.
                        sbtn_cmb_v1.Text = cmb_items[ind].v3;
                        // The list kept in Tag is read back by sbtn_cmb_v1_Click to fill the
                        // version picker.
                        sbtn_cmb_v1.Tag = cmb_items;//2025-11
                    }
                    else
                    {
                        sbtn_cmb_v1.Text = cmb_items[0].v3;
                        sbtn_cmb_v1.Tag = cmb_items;//2025-11
                    }
                    sbtn_cmb_v1.Appearance.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                }
                else if (language == "Français")
                {
                    var ind = cmb_items.FindIndex(item => item.v4 == sel_version);
                    if (ind != -1)
                    {
                        sbtn_cmb_v1.Text = cmb_items[ind].v4;
                        sbtn_cmb_v1.Tag = cmb_items;//2025-11
                    }
                    else
                    {
                        sbtn_cmb_v1.Text = cmb_items[0].v4;
                         sbtn_cmb_v1.Tag = cmb_items;//2025-11
                    }
                   
                    sbtn_cmb_v1.Appearance.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                }
                else if (language.Contains("English"))
                {
                    var ind = cmb_items.FindIndex(item => item.v4 == sel_version);
                    if (ind != -1)
                    {
                        sbtn_cmb_v1.Text = cmb_items[ind].v4;
                        sbtn_cmb_v1.Tag = cmb_items;//2025-11
                    } 
                    else
                    {
                        sbtn_cmb_v1.Text = cmb_items[0].v4;
                        sbtn_cmb_v1.Tag = cmb_items;//2025-11
                    }
                    sbtn_cmb_v1.Appearance.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the status label and the device, hardware, firmware and database buttons, then
        /// sets every title and action caption for the current language.
        /// </summary>
        private void ShowVersionInfo(ValueTuple<string, string> status, ValueTuple<string, string, string> deviceType, ValueTuple<string, bool> boardVersion, string firmwareVersion, string databaseVersion)
        {//控件加载的时候自动更新相应控件显示
            try
            {
                lb_info.Text = (language.Contains("中文") ? status.Item1 : status.Item2);
                sbtn_cmb_v3.Text = (language.Contains("中文") ? deviceType.Item3 : deviceType.Item2);
                // With the flag true, "100" would display as "1.0.0". With false, the string is
                // shown unchanged.
                sbtn_cmb_v4.Text = (boardVersion.Item2 ? String.Join(".", boardVersion.Item1.ToCharArray()) : boardVersion.Item1);
                sbtn_cmb_v5.Text = firmwareVersion;
                sbtn_cmb_v6.Text = databaseVersion;
                if (language.Contains("中文"))
                {
                    lb_parm_title1.Text = "可用版本";
                    lb_parm_title2.Text = "状态信息";
                    lb_parm_title3.Text = "设备类型";
                    lb_parm_title4.Text = "硬件版本";
                    lb_parm_title5.Text = "固件版本";
                    lb_parm_title6.Text = "数据库版本";
                    sbtn_update.Text = "升级";
                    labelControl2.Text = "查看数据库更新";
                    lb_upInfo.Text = "版本信息";
                    sbtn_down.Text = "下载";
                    sbtn_cancel.Text = "取消";
                    labmsg.Text = "正在执行中，请稍候...";
                }
                else if (language == "Français")
                {
                    lb_parm_title1.Text = "Version disponible";
                    lb_parm_title2.Text = "État de la mise à jour";
                    lb_parm_title3.Text = "Type d'appareil";
                    lb_parm_title4.Text = "Version matérielle";
                    lb_parm_title5.Text = "Version du firmware";
                    lb_parm_title6.Text = "Version de la base de données";
                    sbtn_update.Text = "Mettre à jour";
                    labelControl2.Text = "Vérifier les mises à jour de la base de données";
                    lb_upInfo.Text = "Informations sur la version";
                    sbtn_down.Text = "Télécharger";
                    sbtn_cancel.Text = "Annuler";
                    labmsg.Text = "L'opération est en cours, s'il vous plaît attendez...";
                }
                else
                {
                    lb_parm_title1.Text = "Available Version";
                    lb_parm_title2.Text = "Status Information";
                    lb_parm_title3.Text = "Device Type";
                    lb_parm_title4.Text = "Hardware Version";
                    lb_parm_title5.Text = "Firmware Version";
                    lb_parm_title6.Text = "Database Version";
                    sbtn_update.Text = "Upgrade";
                    labelControl2.Text = "Check for Database Updates";
                    lb_upInfo.Text = "Version Information";
                    sbtn_down.Text = "Download";
                    sbtn_cancel.Text = "Cancel";
                    labmsg.Text = "Operation in Progress, Please Wait...";
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens FrmVersionSelect as a modal picker placed beside the clicked button's panel. It
        /// then copies the picked display text onto the button and the picked value into version.
        /// </summary>
        private void sbtn_cmb_v1_Click(object sender, EventArgs e)
        {
            //视图按钮
            //自己的简易现实框
            try
            {
                SimpleButton data = (sender as SimpleButton);
                PanelControl pt = (data.Parent as PanelControl);
                // Tag holds the list stored by ShowAvailableVersions. The dynamic cast converts it
                // back to the tuple list; a null Tag skips the picker.
                List<(string v1, string v2, string v3, string v4, string v5)> cmb_items = (dynamic)data.Tag;
                //计算显示位置
                var _point = this.PointToScreen(new Point(pt.Location.X, pt.Location.Y));
                // The picker is shifted right by the panel width minus 444 pixels; for a 600-pixel
                // panel that is 156 pixels.
                _point.Offset(pt.Width - 444, 0);
                string sel_value = "";
                if (cmb_items != null)
                {
                    // The button text can be either v3 (Chinese) or v4 (other languages), so both
                    // are compared. The matching v4 is passed to the picker as the current value.
                    var ind = cmb_items.FindIndex(item => item.v3 == data.Text || item.v4 == data.Text);
                    if (ind != -1)
                    {
                        sel_value = cmb_items[ind].v4;
                    }
                    FrmVersionSelect frmsel = new FrmVersionSelect(language, cmb_items, sel_value, data.Text.ToString());
                    frmsel.StartPosition = FormStartPosition.Manual;
                    frmsel.Location = _point;
                    frmsel.ShowDialog(this);
                    // Read only after ShowDialog returns. Item4 becomes the shown text and Item2
                    // becomes the selected version.
                    var selected = frmsel.sel_value;
                    data.Text = selected.Item4;//显示值
                    version = selected.Item2;//sel值 ini配置文件中已有版本
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Moves focus to the label's parent panel so no control inside the panel keeps focus.
        /// </summary>
        private void lb_parm_title_Click(object sender, EventArgs e)
        {
            try
            {//加载时将文本框不聚焦     
                LabelControl pt = sender as LabelControl;
                pt.Parent.Focus();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Gives focus to the button's parent on mouse down, so the button itself does not take the
        /// default focus.
        /// </summary>
        private void sbtn_cmb_v_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {//处理组件中按钮加载时 防止默认聚焦 
                SimpleButton pt = sender as SimpleButton;
                pt.Parent.Focus();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>升级</summary>
        private void sbtn_update_Click(object sender, EventArgs e)
        {
            try
            {
                // Takes the text from the last capital 'V', for example "Pro Link V1.2.5" gives
                // "V1.2.5". LastIndexOf is case-sensitive, so a lower-case 'v' is not found.
                int lastIndex = sbtn_cmb_v1.Text.LastIndexOf('V');
                if (lastIndex >= 0)
                {
                    new_versionCode = sbtn_cmb_v1.Text.Substring(lastIndex);
                }
                else
                {
                    new_versionCode = "";
                    if (language.Contains("中文"))
                    {
                        ConSQLite.ShowMessage("中文", "版本错误，请确认后重试 ！", 0);
                    }
                    else if (language == "Français")
                    {
                        ConSQLite.ShowMessage("Français", "Erreur de version, s'il vous plaît confirmer et essayer à nouveau !", 0);
                    }
                    else
                    {
                        ConSQLite.ShowMessage("英文", "Version error, please confirm and try again !", 0);
                    }

                    return;
                }
                // Locks the selector and Upgrade, and enables Download and Cancel, so the only
                // next steps are to download or cancel.
                sbtn_cmb_v1.Enabled = false;
                sbtn_update.Enabled = false;
                sbtn_down.Enabled = true;
                sbtn_down.BackgroundImage = Properties.Resources.btn_border;
                sbtn_cancel.Enabled = true;
                sbtn_cancel.BackgroundImage = Properties.Resources.btn_border;
                var _pSize = p_group.Location;
                lb_upInfo2.Visible = false;
                lb_upInfo2.Text = "";
                // The progress panel goes at 30% of the group's width and 150 pixels below its
                // top; for a 1000-pixel group, x is 300.
                p_progressBar.Location = new Point(Convert.ToInt32(p_group.Width * 0.3), _pSize.Y + 150);
                p_progressBar.BringToFront();
                p_progressBar.Visible = true;
                labmsg.Visible = false;
                progressBar1.Value = 0;
                p_group.Focus();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same focus handling as sbtn_cmb_v_MouseDown, for the second group of buttons.
        /// </summary>
        private void sbtn_cmb2_v_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                SimpleButton pt = sender as SimpleButton;
                pt.Parent.Focus();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// async void: a failure after the await is raised on the UI synchronisation context, not
        /// to a caller. Every action button, including close, is disabled before the download
        /// starts.
        /// </summary>
        private async void sbtn_down_Click(object sender, EventArgs e)
        {
            try
            {
                sbtn_cmb_v1.Enabled = false;
                sbtn_update.Enabled = false;
                sbtn_down.Enabled = false;
                sbtn_down.BackgroundImage = Properties.Resources.btn_border2_short;
                sbtn_cancel.Enabled = false;
                sbtn_cancel.BackgroundImage = Properties.Resources.btn_border2_short;
                sbtn__close.Enabled = false;
                // Two empty placeholders, for the device and the version, passed as the argument
                // of backgroundWorker_do.
                var condition = new ArrayList();
                //待刷新设备                  
                condition.Add("");
                //版本                 
                condition.Add("");

                var _pSize = p_group.Location;
                lb_upInfo2.Visible = false;
                lb_upInfo2.Text = "";
                p_progressBar.Location = new Point(Convert.ToInt32(p_group.Width * 0.3), _pSize.Y + 150);
                p_progressBar.BringToFront();
                lb_upInfo.Text = "";
                p_progressBar.Visible = true;
                p_progressBar.Focus();
                // The file name is the button text with " V" joined, for example "Pro Link V1.2.5"
                // is looked up as "Pro LinkV1.2.5".
                var filtered = downfiles.Where(f => f.FileName == sbtn_cmb_v1.Text.Trim().Replace(" V", "V")).ToList();
                string fileUrl = "";
                // If several files share the name, the last one's URL is used.
                foreach (var item in filtered)
                {
                    //下载pro
                    fileUrl = item.DownFileURL;
                }//这里提醒版本为空，并返回
                if (fileUrl == "")
                {
                    if (language.Contains("中文"))
                    {
                        // Invoke runs the message box on the form's UI thread; the return then
                        // ends the handler before any download.
                        this.Invoke(new EventHandler((a, c) =>
                        {
                            ConSQLite.ShowMessage("中文", "请选择版本", 0);
                        }));
                        return;
                    }
                    else if (language == "Français")
                    {
                        this.Invoke(new EventHandler((a, c) =>
                        {
                            ConSQLite.ShowMessage("Français", "Veuillez sélectionner la version.", 0);
                        }));
                        return;
                    }
                    else
                    {
                        this.Invoke(new EventHandler((a, c) =>
                        {
                            ConSQLite.ShowMessage("英文", "Please select version", 0);
                        }));
                        return;
                    }
                }

                // Only an absolute URI passes this check; a relative path or malformed text shows
                // the invalid-format message.
                if (!Uri.TryCreate(fileUrl, UriKind.Absolute, out _))
                {
                    if (language.Contains("中文"))
                    {
                        this.Invoke(new EventHandler((a, c) =>
                        {
                            ConSQLite.ShowMessage("中文", "无效的URL格式", 0);
                        }));
                        return;
                    }
                    else if (language == "Français")
                    {
                        this.Invoke(new EventHandler((a, c) =>
                        {
                            ConSQLite.ShowMessage("Français", "Format d'URL non valide", 0);
                        }));
                        return;
                    }
                    else
                    {
                        this.Invoke(new EventHandler((a, c) =>
                        {
                            ConSQLite.ShowMessage("英文", "Invalid URL Format", 0);
                        }));
                        return;
                    }
                }

                //获取文件字符
                DownFilePath = await DownloadBinFileAsync(fileUrl.Replace("\r\n", ""));
                // Runs after the awaited download has set DownFilePath, so the background work
                // starts only once the file has been fetched.
                backgroundWorker_do.RunWorkerAsync(condition);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Re-enables the selector, Upgrade, Download and Cancel, hides the progress panel and
        /// resets its bar to zero. The close button's enabled state is not changed here.
        /// </summary>
        private void sbtn_cancel_Click(object sender, EventArgs e)
        {
            try
            {
                sbtn_cmb_v1.Enabled = true;
                sbtn_update.Enabled = true;
                sbtn_down.Enabled = true;
                sbtn_cancel.Enabled = true;
                lb_upInfo2.Visible = false;
                lb_upInfo2.Text = "";
                p_progressBar.Visible = false;
                progressBar1.Value = 0;
                // Dispose is called on the worker component.
                backgroundWorker_do.Dispose();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
    }

}
