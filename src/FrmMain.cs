/*
 * Main borderless window of the program: its load handler fills three lists of localized text
 * tuples, hides the secondary menu buttons and floating panels, shows a home child form and
 * maximizes. Custom header buttons close, minimize and maximize or restore the window, and the
 * header mouse handlers drag it by keeping the offset of a left-button press. The drop-down
 * buttons rebuild floating panels of SimpleButtons from tb_items or tb_modelitems, picking the
 * tuple column from the language button's text. Choosing a model item stores its index in ModelNo
 * and, when xinghao is non-empty, sends one five-byte HID report and reads one reply, which may
 * lead to sbtn_link_Click.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using HidLibrary;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DraroFen
{
    public partial class FrmMain : Form
    {
        public int W, H;//范例窗体创建时的大小
        /// <summary>
        /// Set in FrmMain_Load from Control.MousePosition, so it holds screen coordinates, not
        /// client coordinates.
        /// </summary>
        public Point mousePoint = new Point();//范例窗体创建时的鼠标位置
        public int Timecycle = 0;
        /// <summary>
        /// Starts as "Français" to match lang_items[0], which Load puts on sbtn_language. Drop-down
        /// text is chosen from sbtn_language.Text, but device error messages are chosen from this
        /// field, so a language switch has to update both.
        /// </summary>
        public string language = "Français";

        /// <summary>
        /// Order matters: index 0 is the default shown on sbtn_language when the form loads.
        /// </summary>
        List<string> lang_items;

        //当前总成-选项
        public List<(string t1, string t2, string t3)> tb_modelitems;
        /// <summary>
        /// Same column layout as tb_modelitems. Load seeds two entries, so the settings panel gets
        /// two rows.
        /// </summary>
        List<(string t1, string t2, string t3)> tb_items;

        //项目/工具-选项
        List<(string t1, string t2, string t3, int n, string path)> sb_items;

        private Rectangle _workingArea;

        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private PanelControl p_Head;
        private SimpleButton sbtn__close;
        private LabelControl labelControl1;
        private SimpleButton sbtn_min;
        private SimpleButton sbtn_max;
        private PanelControl panelControl1;
        private SimpleButton simpleButton4;
        private SimpleButton sbtn_cmb_tb;
        private PanelControl p_group_tb;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton1;
        private SimpleButton sbtn_cmb_sb;
        private PanelControl p_group_sb;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton5;
        private SimpleButton sbtn_link;
        private SimpleButton sbtn_status;
        private SimpleButton sbtn_reset;
        private SimpleButton sbtn_save;
        private SimpleButton sbtn_language;
        private PanelControl p_menu;
        private SimpleButton sbtn_menu7;
        private SimpleButton sbtn_menu6;
        private SimpleButton sbtn_menu5;
        private SimpleButton sbtn_menu4;
        private SimpleButton sbtn_menu3;
        private SimpleButton sbtn_menu2;
        private SimpleButton sbtn_menu1;
        private SimpleButton sbtn_menu_flag;
        private PanelControl p_group_lang;
        private SimpleButton simpleButton6;
        private SimpleButton simpleButton7;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private SimpleButton sbtn_cmb_model;
        private PanelControl p_group_model;
        private SimpleButton simpleButton8;
        private SimpleButton simpleButton11;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.Timer timer2;
        private System.ComponentModel.BackgroundWorker backgroundWorker3;
        private System.Windows.Forms.Timer hideTimer;
        private Button btn_webUrl;
        private LinkLabel linkLabel1;
        private System.Windows.Forms.Timer checkMouseTimer;

        //增加：窗体拖动
        // 记录是否正在拖动
        private bool _isDragging = false;

        // 记录拖动起始位置
        private Point _dragStartPosition = Point.Empty;

        /// <summary>
        /// The two ids are passed to HidDevices.Enumerate in the order uVID, uPID.
        /// </summary>
        ushort uPID = 0x128a;
        ushort uVID = 0x28e9;
        string YJBanBen = "";//设备固件版本（命令：5）
        string RJBanBen = "";//（命令：4）
        /// <summary>
        /// An empty string means no model has been chosen yet. sbtn_tb_modelitem_Click only talks
        /// to the device when this is non-empty, and Load resets it to "".
        /// </summary>
        string xinghao = "";//选择的型号（命令：9）
        /// <summary>
        /// Index of the last clicked model item. The values 1 and 2 are written as 0x01 and 0x02
        /// into byte 3 of the report, and any other value is written as 0x00.
        /// </summary>
        int ModelNo = 0;
        string carType = "";

        public bool IsUpdateModelOK = false;

        private string nowItems_e = "";
        /// <summary>
        /// Set to true only when the device reply has 0x01 in byte 2, just before sbtn_link_Click
        /// is called.
        /// </summary>
        private bool IsClose = false;
        private bool RadEscOK = false;
        private readonly Size _designSize = new Size(1508, 960);
        private readonly Dictionary<Control, Rectangle> _controlRects = new Dictionary<Control, Rectangle>();
        private int IsError = 0;
        private bool IsReset = true;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// ConSQLite.proType is set before any other setup. RecordControlStates runs last because
        /// the controls it walks over exist only after InitializeComponent.
        /// </summary>
        public FrmMain()
        {
            ConSQLite.proType = "53465";

            InitializeComponent();

            InitializeFormSettings();

            //创建记录
            RecordControlStates(this);
        }
        /// <summary>
        /// Steps run in this order: capture the mouse position, lay out the controls, hide the
        /// submenus, start the timer and worker, disable the buttons, build the lists, show the
        /// home form, maximize, then place the bottom links.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;

            try
            {
                // Taken before any layout change, so it records where the pointer was when the
                // form opened.
                mousePoint = Control.MousePosition;

                checkMouseTimer.Enabled = true;

                //记录所有顶层图标放大倍数，并放大
                UpdateControlsLayout();

                //隐藏次级菜单
                sbtn_menu2.Visible = false;
                sbtn_menu3.Visible = false;
                sbtn_menu4.Visible = false;
                sbtn_menu5.Visible = false;
                sbtn_menu6.Visible = false;
                sbtn_menu7.Visible = false;

                // timer2 and backgroundWorker3 are started before the lists below are assigned.
                timer2.Start();

                backgroundWorker3.RunWorkerAsync();

                //初始状态disable
                sbtn_cmb_model.Enabled = false;
                sbtn_save.Enabled = false;
                sbtn_reset.Enabled = false;
                sbtn_cmb_tb.Enabled = false;

                // With no border or control box, the window's only close, minimize, maximize and
                // drag controls are the header buttons and the p_Head mouse handlers.
                FormBorderStyle = FormBorderStyle.None;
                ControlBox = false;

                // The first entry must equal the initial value of the language field so that both
                // sources of language agree at start-up.
                lang_items = new List<string> { "Français", "English(UK)" };

                sbtn_language.Text = lang_items[0];

                // For these entries t1 and t2 hold the same text and t3 the Chinese text, so the
                // French and English settings show identical labels.
                tb_items = new List<(string t1, string t2, string t3)> {
                 ("Export params","Export params","导出参数"),
                 ("Import params","Import params","导入参数")
                 };

                // Three placeholder entries give three rows in the model panel, which is 46 * 3 +
                // 6 = 144 pixels tall. With empty text, the buttons show no label until entries
                // are filled in.
                tb_modelitems = new List<(string t1, string t2, string t3)> {
                 ("","",""),
                 ("","",""),
                 ("","","")
             };

                // The n and path fields start as 0 and "" for both entries.
                sb_items = new List<(string t1, string t2, string t3, int n, string path)> {
                 ("Pro Link", "Pro Link", "编程盒", 0, ""),
                 ("ESC", "ESC", "车类电调", 0, "")
                 };

                // The combo button starts with the first item: its t1 text as Text and its t2 text
                // as Tag.
                sbtn_cmb_tb.Text = tb_items[0].t1;
                sbtn_cmb_tb.Tag = tb_items[0].t2;

                sbtn_cmb_sb.Text = sb_items[0].t1;
                sbtn_cmb_sb.Tag = sb_items[0].t2;


                // All four floating panels start hidden. Only their drop-down click handlers show
                // them, and any header mouse move hides them again.
                p_group_model.Visible = false;
                p_group_tb.Visible = false;
                p_group_sb.Visible = false;

                p_group_lang.Visible = false;


                sbtn_link.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder; // 去掉按钮边框


                setsbtnColor_menu(1);
                FrmHome frmHome = new FrmHome(language, "OFF");

                // Mouse moves over the home child also close open drop-down panels. It cannot
                // start a drag, because only p_Head_MouseDown sets _isDragging.
                frmHome.MouseMove += p_Head_MouseMove;

                MdiChildShow(frmHome);

                xinghao = "";

                // The handler ignores sender and e, so passing nulls is fine. It toggles from the
                // current WindowState, so a form that starts Normal ends up Maximized with the
                // max2_bg image.
                sbtn_max_Click(null, null);

                // Both controls are placed from the bottom of p_menu. For example, a menu 900
                // pixels tall puts the button at y 844 and the link at y 815, 29 pixels above it.
                btn_webUrl.Location = new Point(7, p_menu.Size.Height - 56);
                linkLabel1.Location = new Point(7, p_menu.Size.Height - 85);
                language_Selected();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Shuts the whole application down rather than just this form.
        /// </summary>
        private void sbtn__close_Click(object sender, EventArgs e)
        {
            try
            {
                // ToList takes a snapshot first, because closing a form removes it from
                // Application.OpenForms while the loop is still running.
                foreach (Form frm in Application.OpenForms.Cast<Form>().ToList())
                {
                    frm.Close();
                    frm.Dispose();
                }

                // 强制垃圾回收并等待清理完成
                GC.Collect();
                GC.WaitForPendingFinalizers();

                // Environment.Exit ends the process even if worker threads or timers are still
                // active.
                Environment.Exit(Environment.ExitCode);
            }
            catch (Exception ex)
            {
                // If anything in the shutdown throws, Kill ends the process at once.
                Process.GetCurrentProcess().Kill();
                throw;
            }

        }

        private void sbtn_min_Click(object sender, EventArgs e)
        {
            try
            {

                this.WindowState = FormWindowState.Minimized;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void sbtn_max_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click flips between Normal and Maximized, and the button image is set to
                // match the new state.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Normal;
                    sbtn_max.ImageOptions.Image = DraroFen.Properties.Resources.max_bg;
                }
                else
                {
                    this.WindowState = FormWindowState.Maximized;
                    sbtn_max.ImageOptions.Image = DraroFen.Properties.Resources.max2_bg;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        //增加：窗体拖动
        private void p_Head_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button starts a drag. The stored point is the press position
                // relative to the control that raised the event.
                if (e.Button == MouseButtons.Left)
                {
                    _isDragging = true;
                    _dragStartPosition = new Point(e.X, e.Y);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void p_Head_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Releasing the left button ends the drag, so later moves only hide the
                    // panels.
                    _isDragging = false;
                }
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        //保留鼠标移动重绘（在最后加上移动代码）
        private void p_Head_MouseMove(object sender, MouseEventArgs e)
        {

            try
            {
                // Any mouse move over the header or the home form hides every drop-down panel,
                // including one that was just opened.
                p_group_model.Visible = false;
                p_group_tb.Visible = false;
                p_group_sb.Visible = false;
                p_group_lang.Visible = false;

                // Example on this borderless form: a press at (100, 10) followed by a move to
                // (130, 15) turns the move point into a screen point and subtracts the press
                // offset. The window then moves by (30, 5), so the grabbed point stays under the
                // cursor.
                if (_isDragging)
                {
                    Point screenPos = PointToScreen(new Point(e.X, e.Y));
                    screenPos.Offset(-_dragStartPosition.X, -_dragStartPosition.Y);
                    this.Location = screenPos;
                }

            }
            catch (Exception ex)
            {

                throw;
            }

        }

        //设置-数据 列表
        private void sbtn_cmb_tb_Click(object sender, EventArgs e)
        {
            try
            {

                // ToList is needed because disposing a child control removes it from
                // p_group_tb.Controls during the loop. Each rebuild creates a new Font, so the old
                // font is disposed as well.
                foreach (SimpleButton old in p_group_tb.Controls.OfType<SimpleButton>().ToList())
                {
                    old.Dispose();
                    old.Appearance.Font?.Dispose();
                }
                p_group_tb.Controls.Clear();

                // Rows are 40 pixels tall with a 46-pixel pitch, so row i sits at y = 3 + 46 * i;
                // for example, the second row is at y 49.
                for (int i = 0; i < tb_items.Count; i++)
                {
                    SimpleButton btn_tb_item = new DevExpress.XtraEditors.SimpleButton();

                    btn_tb_item.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    btn_tb_item.Appearance.Options.UseFont = true;
                    btn_tb_item.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
                    btn_tb_item.AppearanceHovered.Options.UseBackColor = true;
                    btn_tb_item.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
                    btn_tb_item.Cursor = System.Windows.Forms.Cursors.Hand;
                    btn_tb_item.Location = new System.Drawing.Point(3, 3 + i * 46);
                    btn_tb_item.Name = "sbtn_tb_item" + (i + 1).ToString();
                    btn_tb_item.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
                    btn_tb_item.Size = new System.Drawing.Size(194, 40);
                    btn_tb_item.TabIndex = 100 + i;
                    // "中文" is checked first. If the language text matches none of the three names,
                    // the button keeps empty text.
                    if (sbtn_language.Text.Contains("中文"))//当前语言
                    {
                        btn_tb_item.Text = tb_items[i].t3;
                    }
                    else if (sbtn_language.Text.Contains("Français"))
                    {
                        btn_tb_item.Text = tb_items[i].t1;
                    }
                    else if (sbtn_language.Text.Contains("English"))
                    {
                        btn_tb_item.Text = tb_items[i].t2;
                    }
                    btn_tb_item.Click += sbtn_tb_item_Click;

                    p_group_tb.Controls.Add(btn_tb_item);
                }

                Point p1 = sbtn_cmb_tb.Location;
                // The panel opens 5 pixels right of the combo button and 40 pixels below its
                // bottom edge.
                p_group_tb.Location = new Point(p1.X + 5, p1.Y + 40 + sbtn_cmb_tb.Height);
                // The height grows with the item count. With 2 items it is 98 pixels, and the last
                // button ends at 89, leaving 9 pixels below it.
                p_group_tb.Size = new System.Drawing.Size(200, 46 * tb_items.Count + 6);
                p_group_tb.BringToFront();

                p_group_tb.Visible = true;


                //增加：添加鼠标移动、离开
                p_group_tb.MouseLeave -= Container_MouseLeave;
                p_group_tb.MouseEnter -= Container_MouseEnter;
                p_group_tb.MouseLeave += Container_MouseLeave;
                p_group_tb.MouseEnter += Container_MouseEnter;

                foreach (Control item in p_group_tb.Controls)
                {
                    item.MouseLeave += Container_MouseLeave;
                    item.MouseEnter += Container_MouseEnter;
                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        //当前总成-数据 列表
        private void sbtn_cmb_model_Click(object sender, EventArgs e)
        {
            try
            {

                // Same cleanup as the settings panel: a snapshot first, because disposing removes
                // each button from the collection.
                foreach (SimpleButton old in p_group_model.Controls.OfType<SimpleButton>().ToList())
                {
                    old.Dispose();
                    old.Appearance.Font?.Dispose();
                }
                p_group_model.Controls.Clear();

                // Each entry produces two buttons in one row: a 143-pixel name button at x 3 and a
                // 50-pixel edit button at x 149, which fits the 200-pixel panel. Both buttons
                // carry index i in Tag.
                for (int i = 0; i < tb_modelitems.Count; i++)
                {
                    SimpleButton btn_tb_modelitem = new DevExpress.XtraEditors.SimpleButton();

                    btn_tb_modelitem.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    btn_tb_modelitem.Appearance.Options.UseFont = true;
                    btn_tb_modelitem.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
                    btn_tb_modelitem.AppearanceHovered.Options.UseBackColor = true;
                    btn_tb_modelitem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
                    btn_tb_modelitem.Cursor = System.Windows.Forms.Cursors.Hand;
                    btn_tb_modelitem.Location = new System.Drawing.Point(3, 3 + i * 46);
                    btn_tb_modelitem.Name = "sbtn_tb_modelitem" + (i + 1).ToString();
                    btn_tb_modelitem.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
                    btn_tb_modelitem.Size = new System.Drawing.Size(143, 40);
                    btn_tb_modelitem.TabIndex = 100 + i;
                    btn_tb_modelitem.Tag = i;
                    if (sbtn_language.Text.Contains("中文"))//当前语言
                    {
                        btn_tb_modelitem.Text = tb_modelitems[i].t3;
                    }
                    else if (sbtn_language.Text.Contains("Français"))
                    {
                        btn_tb_modelitem.Text = tb_modelitems[i].t1;
                    }
                    else if (sbtn_language.Text.Contains("English"))
                    {
                        btn_tb_modelitem.Text = tb_modelitems[i].t2;
                    }
                    btn_tb_modelitem.Click += sbtn_tb_modelitem_Click;

                    p_group_model.Controls.Add(btn_tb_modelitem);

                    SimpleButton btn_tb_modelitem_edit = new DevExpress.XtraEditors.SimpleButton();

                    btn_tb_modelitem_edit.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    btn_tb_modelitem_edit.Appearance.Options.UseFont = true;
                    btn_tb_modelitem_edit.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
                    btn_tb_modelitem_edit.AppearanceHovered.Options.UseBackColor = true;
                    btn_tb_modelitem_edit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
                    btn_tb_modelitem_edit.Cursor = System.Windows.Forms.Cursors.Hand;
                    btn_tb_modelitem_edit.Location = new System.Drawing.Point(149, 3 + i * 46);
                    btn_tb_modelitem_edit.Name = "sbtn_tb_modelitemedit" + (i + 1).ToString();
                    btn_tb_modelitem_edit.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
                    btn_tb_modelitem_edit.Size = new System.Drawing.Size(50, 40);
                    btn_tb_modelitem_edit.TabIndex = 100 + i;
                    btn_tb_modelitem_edit.Tag = i;
                    // The French and English branches both use the same "Edit" label.
                    if (sbtn_language.Text.Contains("中文"))//当前语言
                    {
                        btn_tb_modelitem_edit.Text = "编辑";
                    }
                    else if (sbtn_language.Text.Contains("Français"))
                    {
                        btn_tb_modelitem_edit.Text = "Edit";
                    }
                    else if (sbtn_language.Text.Contains("English"))
                    {
                        btn_tb_modelitem_edit.Text = "Edit";
                    }
                    btn_tb_modelitem_edit.Click += sbtn_tb_modelitemedit_Click;

                    p_group_model.Controls.Add(btn_tb_modelitem_edit);

                }

                Point p1 = sbtn_cmb_model.Location;
                p_group_model.Location = new Point(p1.X + 5, p1.Y + 40 + sbtn_cmb_model.Height);
                // With the three seeded entries this gives 46 * 3 + 6 = 144 pixels.
                p_group_model.Size = new System.Drawing.Size(200, 46 * tb_modelitems.Count + 6);
                p_group_model.BringToFront();

                p_group_model.Visible = true;


                //增加：添加鼠标移动、离开
                p_group_model.MouseLeave -= Container_MouseLeave;
                p_group_model.MouseEnter -= Container_MouseEnter;
                p_group_model.MouseLeave += Container_MouseLeave;
                p_group_model.MouseEnter += Container_MouseEnter;

                foreach (Control item in p_group_model.Controls)
                {
                    item.MouseLeave += Container_MouseLeave;
                    item.MouseEnter += Container_MouseEnter;
                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        private void sbtn_tb_item_Click(object sender, EventArgs e)
        {
            try
            {
                SimpleButton btn = sender as SimpleButton;

                // The trimmed text is compared, but the untrimmed text is copied onto the combo
                // button. cmb_tb_Selected then runs on every click, even when the text did not
                // change.
                if (sbtn_cmb_tb.Text != btn.Text.Trim())
                {
                    sbtn_cmb_tb.Text = btn.Text;
                }

                p_group_tb.Visible = false;

                cmb_tb_Selected();

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void sbtn_tb_modelitemedit_Click(object sender, EventArgs e)
        {
            try
            {
                SimpleButton btn = sender as SimpleButton;

                p_group_model.Visible = false;

                // Tag holds the int row index, so the dialog receives "0", "1" or "2" for the
                // three seeded rows. ShowDialog blocks until the dialog closes.
                FrmUpdateModel frm = new FrmUpdateModel(language, btn.Tag.ToString(), this);

                frm.ShowDialog();

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        //自动设置程序：切换总成类型
        private void sbtn_tb_modelitem_Click(object sender, EventArgs e)
        {
            try
            {
                SimpleButton btn = sender as SimpleButton;

                // Text and Tag are only copied when the label differs, but ModelNo below is always
                // refreshed from this button's Tag.
                if (sbtn_cmb_model.Text != btn.Text.Trim())
                {
                    sbtn_cmb_model.Text = btn.Text;
                    sbtn_cmb_model.Tag = btn.Tag;
                }

                // Tag holds a boxed int set when the panel was built, so Convert.ToInt32 returns
                // the row index.
                ModelNo = Convert.ToInt32(btn.Tag);

                p_group_model.Visible = false;

                // Without a chosen model in xinghao, the click only updates the combo button and
                // no report is sent.
                if (!string.IsNullOrEmpty(xinghao))
                {

                    //连接USB HID设备
                    HidDevice device = HidDevices.Enumerate(uVID, uPID).FirstOrDefault();
                    // No device matches the two ids. The message language comes from the language
                    // field, and the method returns before opening anything, so there is nothing
                    // to close.
                    if (device == null)
                    {
                        if (language.Contains("中文"))//当前语言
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

                    // Bytes 0 to 2 are fixed. Byte 3 is set from ModelNo below, and byte 4 is
                    // still 0x00 when the array is passed to CalculateChecksum.
                    byte[] data = new byte[] { 0x1, 0x5, 0x33, 0x00, 0x00 };
                    bool flag = false;
                    // Example: ModelNo 2 sets byte 3 to 0x02, while ModelNo 0 or any value above 2
                    // sends 0x00. Every branch sets flag, so a report is always written.
                    if (ModelNo == 1)
                    {
                        data[3] = 0x01;
                        flag = true;
                    }
                    else if(ModelNo == 2)
                    {
                        data[3] = 0x02;
                        flag = true;
                    }
                    else
                    {
                        data[3] = 0x00;
                        flag = true;
                    }

                    if (flag)
                    {
                        data[4] = CalculateChecksum(data);
                        // The report length is the array length, which is five bytes.
                        HidReport report = new HidReport(data.Length, new HidDeviceData(data, HidDeviceData.ReadStatus.Success));
                        device.WriteReport(report);

                        //接收返回结果
                        HidReport report2 = device.ReadReport(1000);
                        // The reply read above waits up to 1000 ms and returns null or empty data
                        // when nothing usable arrives. Both cases skip the link step.
                        if (report2 != null && report2.Data.Length != 0)
                        {
                            // Byte 2 equal to 0x01 is the only reply that triggers the link step.
                            // Any other value leaves IsClose unchanged.
                            if (report2.Data[2] == 0x01)
                            {
                                IsClose = true;

                                // This sleep runs on the UI thread, so the window stops responding
                                // for 100 ms before the link handler runs.
                                Thread.Sleep(100);

                                // The device is still open during this call. It is closed and
                                // disposed only after the call returns.
                                sbtn_link_Click(null, null);
                            }
                        }



                    }
                    // This runs whether or not the reply matched, releasing the handle opened
                    // above.
                    device.CloseDevice();
                    device.Dispose();

                }

            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
