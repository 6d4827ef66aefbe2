/*
 * Builds the main form's pop-up choice panels and top-menu navigation. Clicking the device or
 * language button rebuilds a panel with one SimpleButton per entry of sb_items or lang_items,
 * places it under that button and hooks Container_MouseEnter/Container_MouseLeave to it. Picking a
 * device stores that entry's Item2 in sbtn_cmb_sb.Tag and calls cmb_sb_Selected. That method
 * clears model state, hides menus 2 to 7, may write a command to an open HID device and shows the
 * home form. Menu clicks route on the clicked button's Tag. A settings page opens only when the
 * selected sb_items entry has Item4 equal to 1. Picking a language updates the shared language
 * field, and language_Selected rewrites the captions from sb_items, tb_items and tb_modelitems.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DraroFen
{
    public partial class FrmMain : Form
    {
        #region 设备选择逻辑
        /// <summary>
        /// 设备选择点击事件
        /// </summary>
        private void sbtn_cmb_sb_Click(object sender, EventArgs e)
        {
            try
            {
                // The old item buttons and their fonts are disposed before the panel is rebuilt,
                // so reopening it does not pile up controls. ToList takes a snapshot first,
                // because disposing a control removes it from its parent's Controls collection
                // while the loop runs.
                foreach (SimpleButton old in p_group_sb.Controls.OfType<SimpleButton>().ToList())
                {
                    old.Dispose();
                    old.Appearance.Font?.Dispose();
                }
                // Empties the panel of anything still left in it, so the loop below fills it from
                // scratch.
                p_group_sb.Controls.Clear();
                // Each sb_items entry gets a 40-pixel-high button stacked 46 pixels below the
                // previous one. The i-th button sits at y = 3 + 46·i, so the third (i = 2) sits at
                // y = 95 and ends at y = 135.
                for (int i = 0; i < sb_items.Count; i++)
                {
                    SimpleButton button = new SimpleButton();
                    button.Appearance.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    button.Appearance.Options.UseFont = true;
                    button.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
                    button.AppearanceHovered.Options.UseBackColor = true;
                    button.BackgroundImageLayout = ImageLayout.None;
                    button.Cursor = System.Windows.Forms.Cursors.Hand;
                    button.Location = new System.Drawing.Point(3, 3 + (i * 46));
                    button.Name = "sbtn_sb_item" + (i + 1).ToString();
                    button.PaintStyle = PaintStyles.Light;
                    button.Size = new System.Drawing.Size(142, 40);
                    button.TabIndex = 100 + i;
                    // The caption follows the language button's text: Item3 for Chinese, Item1 for
                    // French, Item2 for English. Any other text leaves the caption unset.
                    if (sbtn_language.Text.Contains("中文"))
                    {
                        button.Text = sb_items[i].Item3;
                    }
                    else if (sbtn_language.Text.Contains("Français"))
                    {
                        button.Text = sb_items[i].Item1;
                    }
                    else if (sbtn_language.Text.Contains("English"))
                    {
                        button.Text = sb_items[i].Item2;
                    }
                    // The Tag always holds Item2 whatever language is shown. cmb_sb_Selected,
                    // SetSaveButtonText, the menu handlers and language_Selected all find the
                    // device by comparing Item2 with this value.
                    button.Tag = sb_items[i].Item2;
                    // Every new button shares one click handler, which tells the devices apart by
                    // sender and its Tag.
                    button.Click += sbtn_sb_item_Click;
                    p_group_sb.Controls.Add(button);
                }
                var point = this.sbtn_cmb_sb.Location;
                // The panel is placed 5 pixels right of the device button and 40 pixels below its
                // bottom edge.
                p_group_sb.Location = new System.Drawing.Point(point.X + 5, point.Y + 40 + this.sbtn_cmb_sb.Height);
                // The height is 46 per entry plus 6. With three devices it is 144 pixels, which
                // covers the last button (ending at y = 135) plus a margin.
                p_group_sb.Size = new System.Drawing.Size(148, 46 * this.sb_items.Count + 6);
                p_group_sb.BringToFront();
                p_group_sb.Visible = true;
                // The panel itself is reused across openings, so each handler is removed before it
                // is added. This keeps exactly one subscription per handler. The child buttons are
                // new each time, so they only need +=.
                p_group_sb.MouseLeave -= Container_MouseLeave;
                p_group_sb.MouseEnter -= Container_MouseEnter;
                p_group_sb.MouseLeave += Container_MouseLeave;
                p_group_sb.MouseEnter += Container_MouseEnter;
                // 为子控件添加MouseLeave事件
                foreach (Control ctl in p_group_sb.Controls)
                {
                    ctl.MouseLeave += Container_MouseLeave;
                    ctl.MouseEnter += Container_MouseEnter;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 设备选择点击事件
        /// </summary>
        private void sbtn_sb_item_Click(object sender, EventArgs e)
        {
            try
            {
                // sender is one of the buttons built in sbtn_cmb_sb_Click, and its Tag is the
                // device's Item2 key. Text and Tag are copied to the device button only when a
                // different device is picked.
                SimpleButton sbt = sender as SimpleButton;
                if (this.sbtn_cmb_sb.Tag.ToString().Trim() != sbt.Tag.ToString().Trim())
                {
                    this.sbtn_cmb_sb.Text = sbt.Text;
                    this.sbtn_cmb_sb.Tag = sbt.Tag;
                }
                p_group_sb.Visible = false;

                // This runs even when the same device is picked again, so every selection resets
                // the menus and model state.
                cmb_sb_Selected();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 设备切换后事件
        /// </summary>
        private void cmb_sb_Selected()
        {
            try
            {
                // The current device key read from the Tag. Nothing happens at all when sb_items
                // is null.
                var sb_s = sbtn_cmb_sb.Tag.ToString().Trim();
                if (this.sb_items != null)
                {
                    int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                    // Resets navigation to the home state: menu 1 highlighted, menus 2 to 7
                    // hidden, and the model, save, reset and tb buttons disabled. It also clears
                    // xinghao and ModelNo, so no model state from the previous device carries
                    // over.
                    setsbtnColor_menu(1);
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
                    // Only Chinese gets a translated placeholder. French and every other language
                    // fall back to the English text.
                    if (language.Contains("中文"))
                    {
                        sbtn_cmb_model.Text = "模式选择";
                    }
                    else if (language == "Français")
                    {
                        sbtn_cmb_model.Text = "Mode Selection";
                    }
                    else
                    {
                        sbtn_cmb_model.Text = "Mode Selection";
                    }
                    // The three captions checked here are the link button's connected text in
                    // Chinese, English and French. When one matches, a HID connection is opened
                    // with uVID and uPID, and a five-byte command is written if it connects.
                    if (sbtn_link.Text == "断开" || sbtn_link.Text == "Close" || sbtn_link.Text == "Fermer")
                    {
                        var hid = new HidCommunication(uVID, uPID);
                        if (hid.Connect())
                        {
                            var commands = new byte[] { 0x01, 0x05, 0x35, 0x00, 0x00 };
                            // The last byte is filled with CalculateChecksum's result over the
                            // whole array, worked out while that byte is still zero.
                            commands[4] = CalculateChecksum(commands);
                            hid.Write(commands);
                        }
                    }
                    // The link caption is set to the not-connected text for the language shown on
                    // sbtn_language: 连接, Ouvrir or Open.
                    sbtn_link.Text = sbtn_language.Text.Contains("中文") ? "连接" : this.sbtn_language.Text == "Français" ? "Ouvrir" : "Open";
                    //断开状态-连接中 
                    if (sbtn_link.Text == "断开" || sbtn_link.Text == "Close" || sbtn_link.Text == "Fermer")
                    {
                        //断开，首页
                        var f = new FrmHome(language, "ON");
                        // The home form receives the language string and an ON/OFF state taken
                        // from the link caption's text.
                        MdiChildShow(f);
                    }
                    else
                    {
                        var f = new FrmHome(language, "OFF");
                        MdiChildShow(f);
                    }
                    xinghao = "";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region 底部按钮逻辑

        /// <summary>
        /// 连接按钮点击事件
        /// </summary>
        private void sbtn_link_Click(object sender, EventArgs e)
        {
            try
            {
                // Connecting and disconnecting run on backgroundWorker2, off the UI thread.
                // RunWorkerAsync throws InvalidOperationException while the worker is still busy,
                // and the catch passes that on.
                backgroundWorker2.RunWorkerAsync();
                return; 
            }
            catch (Exception)
            {
                throw;
            }
        }


        #endregion

        #region 顶部菜单逻辑

        /// <summary>
        /// 菜单按钮鼠标停留事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbtn_menu_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                SimpleButton sbt = sender as SimpleButton;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the save button's background image, not its text. The long border image means at
        /// least one stored setting has a cached value different from its set value; the other
        /// image means none do. It acts only when the selected device is found and its Item4 is 1.
        /// </summary>
        public void SetSaveButtonText()
        {
            // If no sb_items entry matches the device button's Tag, the save button is left
            // unchanged.
            int index = sb_items.FindIndex(item => item.Item2 == this.sbtn_cmb_sb.Tag.ToString().Trim());
            if (index != -1)
            {
                if (sb_items[index].Item4 == 1)
                {
                    // Reads the selected device's (Item2) and model's (Item5) configuration rows,
                    // leaving out the Firmware Update section. The aliases name V_L 缓存值 and V_R
                    // 设置值, and the next line compares those two.
                    var dt = ConSQLite.oneTable($"SELECT id,shebei,type,xinghao,section,section_e,items,items_e,[values],values_e,values_i,inType 调参方式,stepping 步进,decimal 小数位数,editTime 编辑时间,V_D 默认值,V_R 设置值,V_L 缓存值,UP_T 设置时间,V_T FROM sysConfig where shebei='{sb_items[index].Item2}' and xinghao='{sb_items[index].Item5}' and section_e!='Firmware Update' order by section_index,code;");
                    // The comparison is on text, so a row with V_L "5" and V_R "5.0" counts as
                    // changed. A table with no rows gives a count of 0.
                    int totalCount = dt.AsEnumerable().Where(a => a["缓存值"].ToString() != a["设置值"].ToString()).ToArray().Length;
                    if (totalCount > 0)
                    {
                        this.sbtn_save.BackgroundImage = Properties.Resources.btn_border_long;
                    }
                    else
                    {
                        this.sbtn_save.BackgroundImage = Properties.Resources.btn_border2_long;
                    }
                }
            }
        }
        /// <summary>
        /// Code 1 to 7 picks the one menu button whose SVG keeps its own colours (None). All the
        /// others are fully colorized. A code outside 1 to 7 colorizes all seven.
        /// </summary>
        public void setsbtnColor_menu(int code)
        {
            this.sbtn_menu1.ImageOptions.SvgImageColorizationMode = code == 1 ? SvgImageColorizationMode.None : SvgImageColorizationMode.Full;
            this.sbtn_menu2.ImageOptions.SvgImageColorizationMode = code == 2 ? SvgImageColorizationMode.None : SvgImageColorizationMode.Full;
            this.sbtn_menu3.ImageOptions.SvgImageColorizationMode = code == 3 ? SvgImageColorizationMode.None : SvgImageColorizationMode.Full;
            this.sbtn_menu4.ImageOptions.SvgImageColorizationMode = code == 4 ? SvgImageColorizationMode.None : SvgImageColorizationMode.Full;
            this.sbtn_menu5.ImageOptions.SvgImageColorizationMode = code == 5 ? SvgImageColorizationMode.None : SvgImageColorizationMode.Full;
            this.sbtn_menu6.ImageOptions.SvgImageColorizationMode = code == 6 ? SvgImageColorizationMode.None : SvgImageColorizationMode.Full;
            this.sbtn_menu7.ImageOptions.SvgImageColorizationMode = code == 7 ? SvgImageColorizationMode.None : SvgImageColorizationMode.Full;
            // Only the home code moves the marker flag, to y = 18. For other codes the caller
            // places it, as sbtn_menu_Click does from the clicked button's position.
            if (code == 1)
            {
                this.sbtn_menu_flag.Location = new Point(-1, 18);
            }
        }

        /// <summary>
        /// 菜单点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbtn_menu_Click(object sender, EventArgs e)

        {
            try
            {
                // The save button image is refreshed on every menu click, before the page is
                // chosen.
                SetSaveButtonText();
                int w = this.Size.Width;
                int h = this.Size.Height;
                SimpleButton sbt = sender as SimpleButton;
                // The marker is aligned 12 pixels below the top of the clicked menu button.
                this.sbtn_menu_flag.Location = new Point(-1, sbt.Location.Y + 12);
                // Routing compares the button's fixed Chinese Tag, not its caption.
                // language_Selected changes only Text, so switching language does not affect which
                // page opens.
                if (sbt.Tag.ToString().Trim() == "首页")
                {
                    setsbtnColor_menu(1);
                    if (sbtn_link.Text == "断开" || sbtn_link.Text == "Close" || sbtn_link.Text == "Fermer")
                    {
                        FrmHome fh = new FrmHome(language, "ON");
                        MdiChildShow(fh);
                    }
                    else
                    {
                        var fh = new FrmHome(language, "OFF");
                        MdiChildShow(fh);
                    }
                    // The home branch closes all three drop-down panels. The page branches below
                    // do not.
                    this.p_group_lang.Visible = false;
                    this.p_group_sb.Visible = false;
                    this.p_group_tb.Visible = false;
                }
                else if (sbt.Tag.ToString().Trim() == "一般设置")
                {
                    // Each page branch follows the same pattern: move the highlight, find the
                    // device by the Tag key, then open the page if Item4 is 1, or show a "connect
                    // first" message and return. If sb_items is null or the device is not found,
                    // only the highlight changes.
                    setsbtnColor_menu(2);
                    var sb_s = this.sbtn_cmb_sb.Tag.ToString().Trim();
                    if (this.sb_items != null)
                    {
                        int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                        if (index != -1)
                        {
                            if (sb_items[index].Item4 == 1)
                            {
                                // The page receives its English title, its Chinese key, the
                                // language and the device's whole sb_items tuple.
                                FrmGeneralSettings f1 = new FrmGeneralSettings("General Setting", "一般设置", language, sb_items[index]);
                                MdiChildShow(f1);
                            }
                            else
                            {
                                // The message language is chosen as elsewhere: Chinese when the
                                // text contains 中文, French on an exact match, English otherwise.
                                if (language.Contains("中文"))
                                {
                                    ConSQLite.ShowMessage("中文", "请先连接设备", 0);
                                }
                                else if (language == "Français")
                                {
                                    ConSQLite.ShowMessage("Français", "Connectez d'abord l'appareil !", 0);
                                }
                                else
                                {
                                    ConSQLite.ShowMessage("英文", "Please Connect The Device First", 0);
                                }
                                return;
                            }
                        }
                    }
                }
                else if (sbt.Tag.ToString().Trim() == "油门控制")
                {
                    // Same pattern as the general settings branch, opening the throttle page with
                    // highlight 3.
                    this.setsbtnColor_menu(3);
                    var sb_s = this.sbtn_cmb_sb.Tag.ToString().Trim();
                    if (this.sb_items != null)
                    {
                        int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                        if (index != -1)
                        {
                            if (sb_items[index].Item4 == 1)
                            {
                                HeronCayoteLink.FrmThrottleControl fh = new HeronCayoteLink.FrmThrottleControl("Throttle Control", "油门控制", this.language, sb_items[index]);
                                MdiChildShow(fh);
                            }
                            else
                            {
                                if (language.Contains("中文"))
                                {
                                    ConSQLite.ShowMessage("中文", "请先连接设备", 0);
                                }
                                else if (language == "Français")
                                {
                                    ConSQLite.ShowMessage("Français", "Connectez d'abord l'appareil !", 0);
                                }
                                else
                                {
                                    ConSQLite.ShowMessage("英文", "Please Connect The Device First", 0);
                                }
                                return;
                            }
                        }
                    }
                }
                else if (sbt.Tag.ToString().Trim() == "刹车控制")
                {
                    // Same pattern, opening the brake page with highlight 4.
                    this.setsbtnColor_menu(4);
                    var sb_s = this.sbtn_cmb_sb.Tag.ToString().Trim();
                    if (this.sb_items != null)
                    {
                        int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                        if (index != -1)
                        {
                            if (sb_items[index].Item4 == 1)
                            {
                                FrmBrakeControl fh = new FrmBrakeControl("Brake Control", "刹车控制", this.language, sb_items[index]);
                                MdiChildShow(fh);
                            }
                            else
                            {
                                if (language.Contains("中文"))
                                {
                                    ConSQLite.ShowMessage("中文", "请先连接设备", 0);
                                }
                                else if (language == "Français")
                                {
                                    ConSQLite.ShowMessage("Français", "Connectez d'abord l'appareil !", 0);
                                }
                                else
                                {
                                    ConSQLite.ShowMessage("英文", "Please Connect The Device First", 0);
                                }
                                return;
                            }
                        }
                    }
                }
                else if (sbt.Tag.ToString().Trim() == "进角")
                {
                    // Same pattern, opening the timing page with highlight 5.
                    this.setsbtnColor_menu(5);
                    var sb_s = this.sbtn_cmb_sb.Tag.ToString().Trim();
                    if (this.sb_items != null)
                    {
                        int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                        if (index != -1)
                        {
                            if (sb_items[index].Item4 == 1)
                            {
                                FrmTimingAngle fh = new FrmTimingAngle("Timing Angle", "进角", this.language, sb_items[index]);
                                MdiChildShow(fh);
                            }
                            else
                            {
                                if (language.Contains("中文"))
                                {
                                    ConSQLite.ShowMessage("中文", "请先连接设备", 0);
                                }
                                else if (language == "Français")
                                {
                                    ConSQLite.ShowMessage("Français", "Connectez d'abord l'appareil !", 0);
                                }
                                else
                                {
                                    ConSQLite.ShowMessage("英文", "Please Connect The Device First", 0);
                                }
                                return;
                            }
                        }
                    }
                }
                else if (sbt.Tag.ToString().Trim() == "数据记录")
                {
                    // Same pattern with highlight 6. This page also needs the device and version
                    // details passed below.
                    this.setsbtnColor_menu(6);
                    var sb_s = this.sbtn_cmb_sb.Tag.ToString().Trim();
                    if (this.sb_items != null)
                    {
                        int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                        if (index != -1)
                        {
                            if (sb_items[index].Item4 == 1)
                            {
                                // Besides the common arguments, the record page gets the device
                                // key sb_s, YJBanBen and RJBanBen each passed through
                                // ConSQLite.changeVersion, and the current xinghao, which
                                // cmb_sb_Selected sets to an empty string.
                                FrmDataInfo fh = new FrmDataInfo("Data Record", "数据记录", this.language, sb_items[index], sb_s, ConSQLite.changeVersion(this.YJBanBen), ConSQLite.changeVersion(this.RJBanBen), this.xinghao);
                                MdiChildShow(fh);
                            }
                            else
                            {
                                if (language.Contains("中文"))
                                {
                                    ConSQLite.ShowMessage("中文", "请先连接设备", 0);
                                }
                                else if (language == "Français")
                                {
                                    ConSQLite.ShowMessage("Français", "Connectez d'abord l'appareil !", 0);
                                }
                                else
                                {
                                    ConSQLite.ShowMessage("英文", "Please Connect The Device First", 0);
                                }
                                return;
                            }
                        }
                    }
                }
                else if (sbt.Tag.ToString().Trim() == "固件更新")
                {
                    // Same pattern with highlight 7.
                    this.setsbtnColor_menu(7);
                    var sb_s = this.sbtn_cmb_sb.Tag.ToString().Trim();
                    if (this.sb_items != null)
                    {
                        int index = sb_items.FindIndex(item => item.Item2 == sb_s);
                        if (index != -1)
                        {
                            if (sb_items[index].Item4 == 1)
                            {
                                // Takes the same extra arguments as the record page. Its Chinese
                                // key passed to the form is 固件升级, while the button's Tag is 固件更新.
                                FrmFirmwareUpdate fh = new FrmFirmwareUpdate("Firmware Update", "固件升级", this.language, sb_items[index], sb_s, ConSQLite.changeVersion(this.YJBanBen), ConSQLite.changeVersion(this.RJBanBen), this.xinghao);
                                MdiChildShow(fh);
                            }
                            else
                            {
                                if (language.Contains("中文"))
                                {
                                    ConSQLite.ShowMessage("中文", "请先连接设备", 0);
                                }
                                else if (language == "Français")
                                {
                                    ConSQLite.ShowMessage("Français", "Connectez d'abord l'appareil !", 0);
                                }
                                else
                                {
                                    ConSQLite.ShowMessage("英文", "Please Connect The Device First", 0);
                                }
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
 
        /// <summary>
        /// 语言点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbtn_language_Click(object sender, EventArgs e)
        {
            try
            {
                // Same rebuild as the device panel: dispose the old buttons and fonts from a
                // snapshot, then clear.
                foreach (SimpleButton old in p_group_lang.Controls.OfType<SimpleButton>().ToList())
                {
                    old.Dispose();
                    old.Appearance.Font?.Dispose();
                }
                p_group_lang.Controls.Clear();
                // Each caption is the lang_items text as it stands, and a click copies it into
                // language. The rest of the code matches language with Contains("中文") or ==
                // "Français", and anything else is treated as English.
                for (int i = 0; i < this.lang_items.Count; i++)
                {
                    SimpleButton button = new SimpleButton();
                    button.Appearance.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    button.Appearance.Options.UseFont = true;
                    button.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
                    button.AppearanceHovered.Options.UseBackColor = true;
                    button.BackgroundImageLayout = ImageLayout.None;
                    button.Cursor = System.Windows.Forms.Cursors.Hand;
                    button.Location = new System.Drawing.Point(3, 3 + (i * 46));
                    button.Name = "sbtn_tb_item" + (i + 1).ToString();
                    button.PaintStyle = PaintStyles.Light;
                    button.Size = new System.Drawing.Size(143, 40);
                    button.TabIndex = 100 + i;
                    button.Text = lang_items[i];
                    button.Click += sbtn_lang_item_Click;
                    p_group_lang.Controls.Add(button);
                }
                var point = this.sbtn_language.Location;
                p_group_lang.Location = new System.Drawing.Point(point.X + 5, point.Y + 40 + this.sbtn_language.Height);
                // The height is 46 per language plus 3. With three languages it is 141 pixels,
                // just covering the last button, which ends at y = 135.
                p_group_lang.Size = new System.Drawing.Size(148, 46 * this.lang_items.Count + 3);
                p_group_lang.BringToFront();
                p_group_lang.Visible = true;
                // 为容器添加MouseLeave事件
                p_group_lang.MouseLeave -= Container_MouseLeave;
                p_group_lang.MouseEnter -= Container_MouseEnter;
                p_group_lang.MouseLeave += Container_MouseLeave;
                p_group_lang.MouseEnter += Container_MouseEnter;
                // 为子控件添加MouseLeave事件
                foreach (Control ctl in p_group_lang.Controls)
                {
                    ctl.MouseLeave += Container_MouseLeave;
                    ctl.MouseEnter += Container_MouseEnter;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 语言点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbtn_lang_item_Click(object sender, EventArgs e)
        {
            try
            {
                SimpleButton sbt = sender as SimpleButton;
                // The check compares against the trimmed caption but stores the caption untrimmed.
                // language changes only when the choice differs from the current text.
                if (this.sbtn_language.Text != sbt.Text.Trim())
                {
                    this.sbtn_language.Text = sbt.Text;
                    this.language = sbt.Text;
                } 
                p_group_lang.Visible = false;
                this.p_group_lang.Visible = false;
                this.p_group_sb.Visible = false;
                this.p_group_tb.Visible = false;
                // language_Selected must run before the home form is built, so the captions and
                // the language passed to FrmHome are already in the new language.
                language_Selected();
                setsbtnColor_menu(1);
                if (sbtn_link.Text == "断开" || sbtn_link.Text == "Close" || sbtn_link.Text == "Fermer")
                {
                    FrmHome fh = new FrmHome(language, "ON");
                    MdiChildShow(fh);
                }
                else
                {
                    var fh = new FrmHome(language, "OFF");
                    MdiChildShow(fh);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 语言切换后设置主界面文本
        /// </summary>
        private void language_Selected()
        {
            try
            {
                // Model entries whose three names are all empty get default names by position. The
                // arrays have three items, so an empty entry at index 3 or above would throw
                // IndexOutOfRangeException.
                string[] modeNames = { "Mode 1", "Mode 2", "Mode 3" };
                string[] modeNames_c = { "模式1", "模式2", "模式3" };
                for (int i = 0; i < tb_modelitems.Count; i++)
                {
                    if (tb_modelitems[i].t1 == "" && tb_modelitems[i].t2 == "" && tb_modelitems[i].t3 == "")
                    {
                        tb_modelitems[i] = (modeNames[i], modeNames[i], modeNames_c[i]);
                    }
                }
                // The connection state is read from the old caption before it is rewritten, so the
                // new caption shows the same state in the new language.
                bool linked = sbtn_link.Text == "断开" || sbtn_link.Text == "Close" || sbtn_link.Text == "Fermer";
                int sb_index = sb_items.FindIndex(item => item.Item2 == sbtn_cmb_sb.Tag.ToString().Trim());
                // The tb button still shows text in the previous language, so the entry is matched
                // by any of its three names.
                int tb_index = tb_items.FindIndex(item => item.t1 == sbtn_cmb_tb.Text || item.t2 == sbtn_cmb_tb.Text || item.t3 == sbtn_cmb_tb.Text);
                // A null model Tag becomes -1, which selects the placeholder caption. Otherwise
                // the Tag must be a valid index into tb_modelitems.
                int model_index = Convert.ToInt32(sbtn_cmb_model.Tag ?? -1);
                // Tuple fields per language: the Chinese branch uses Item3 and t3, French uses
                // Item1 and t1, and the fallback uses Item2 and t2.
                if (language.Contains("中文"))
                {
                    sbtn_menu1.Text = "首页";
                    sbtn_menu2.Text = "一般设置";
                    sbtn_menu3.Text = "油门控制";
                    sbtn_menu4.Text = "刹车控制";
                    sbtn_menu5.Text = "进角";
                    sbtn_menu6.Text = "数据记录";
                    sbtn_menu7.Text = "固件更新";
                    sbtn_save.Text = "保存";
                    sbtn_reset.Text = "重置";
                    sbtn_link.Text = linked ? "断开" : "连接";
                    sbtn_cmb_model.Text = model_index >= 0 ? tb_modelitems[model_index].t3 : "模式选择";
                    // An unmatched device or tb entry falls back to index 0, so sb_items and
                    // tb_items must not be empty here.
                    sbtn_cmb_sb.Text = sb_items[sb_index != -1 ? sb_index : 0].Item3;
                    sbtn_cmb_tb.Text = tb_items[tb_index != -1 ? tb_index : 0].t3;
                    linkLabel1.Text = "官方网站";
                }
                else if (language == "Français")
                {
                    sbtn_menu1.Text = "Accueil";
                    sbtn_menu2.Text = "Réglages généraux";
                    sbtn_menu3.Text = "Contrôle des gaz";
                    sbtn_menu4.Text = "Contrôle du frein";
                    sbtn_menu5.Text = "Angle d'avance";
                    sbtn_menu6.Text = "Enregistrement";
                    sbtn_menu7.Text = "Mise à jour firmware";
                    sbtn_save.Text = "Enregistrer";
                    sbtn_reset.Text = "Réinitialiser";
                    sbtn_link.Text = linked ? "Fermer" : "Ouvrir";
                    sbtn_cmb_model.Text = model_index >= 0 ? tb_modelitems[model_index].t1 : "Mode Selection";
                    sbtn_cmb_sb.Text = sb_items[sb_index != -1 ? sb_index : 0].Item1;
                    sbtn_cmb_tb.Text = tb_items[tb_index != -1 ? tb_index : 0].t1;
                    linkLabel1.Text = "Site officiel";
                }
                else
                {
                    sbtn_menu1.Text = "Home";
                    sbtn_menu2.Text = "General Settings";
                    sbtn_menu3.Text = "Throttle Control";
                    sbtn_menu4.Text = "Brake Control";
                    sbtn_menu5.Text = "Timing Angle";
                    sbtn_menu6.Text = "Data Record";
                    sbtn_menu7.Text = "Firmware Update";
                    sbtn_save.Text = "Save";
                    sbtn_reset.Text = "Reset";
                    // Any language other than Chinese or exact Français gets the English captions,
                    // matching the fallback used for messages.
                    sbtn_link.Text = linked ? "Close" : "Open";
                    sbtn_cmb_model.Text = model_index >= 0 ? tb_modelitems[model_index].t2 : "Mode Selection";
                    sbtn_cmb_sb.Text = sb_items[sb_index != -1 ? sb_index : 0].Item2;
                    sbtn_cmb_tb.Text = tb_items[tb_index != -1 ? tb_index : 0].t2;
                    linkLabel1.Text = "Official website";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
