/*
 * Builds a scrollable list of parameter rows from the sysConfig table for one section of one
 * device model. Each row is shown as a read-only label, a drop-down or a slider, and every edit is
 * written to V_L at once. On Load, ShowHead runs first and then showParameter, which builds each
 * row through an Add*Row method and AddRowPanel; the panels stack down p_group in the order they
 * are added. Each editable control keeps its DataRow in Tag, so its event handler can read the row
 * back and pass it to SaveValue. All drop-down rows share the single p_option panel as their
 * popup.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DraroFen
{
    /// <summary>
    /// 参数页（一般设置、油门控制、刹车控制、进角、数据记录）的共用基类：按 section 列出型号的参数行
    /// </summary>
    public partial class FrmParameterPage : Form
    {
        /// <summary>
        /// Any language containing "中文" uses the _c columns, exactly "Français" uses the unsuffixed
        /// ones, and anything else uses the _e ones. The query accepts a row whose section_e or
        /// section matches.
        /// </summary>
        protected string language = "Français", section_e = "", section = "";
        /// <summary>
        /// Only Item2, compared with the shebei column, and Item5, compared with xinghao, are read
        /// here.
        /// </summary>
        protected ValueTuple<string, string, string, int, string> shebei;
        /// <summary>
        /// Its DataRows are stored in control Tags, so SaveValue also updates the in-memory copy
        /// that ValueText and the popup read later.
        /// </summary>
        private DataTable dt_Parameter = new DataTable();
        /// <summary>
        /// Counts the row panels added so far, including any added by ShowHead. It sets each
        /// panel's vertical slot and name suffix.
        /// </summary>
        private int rowCount = 0;

        public FrmParameterPage(string _section_e, string _section, string lang, ValueTuple<string, string, string, int, string> _sb)
        {
            section_e = _section_e;
            section = _section;
            language = lang;
            shebei = _sb;
            InitializeComponent();
        }

        /// <summary>
        /// 只读页（数据记录）只显示设备上的值
        /// </summary>
        protected virtual bool IsReadOnly
        {
            // When a derived page returns true, every row becomes a label showing V_R, and no
            // editor or write-back is created.
            get { return false; }
        }

        /// <summary>
        /// 参数行之前的信息行
        /// </summary>
        protected virtual void ShowHead()
        {
        }

        /// <summary>
        /// Doubles single quotes so that a value stays inside the quoted SQL literal it is
        /// concatenated into. Null becomes empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private static double Number(string value)
        {
            double d;
            // Commas become dots before an invariant parse, so "2,5" gives 2.5. Text that fails to
            // parse leaves d at 0 instead of throwing.
            double.TryParse(value.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            return d;
        }

        private void FrmParameterPage_Load(object sender, EventArgs e)
        {
            //阻止跨线程异常
            CheckForIllegalCrossThreadCalls = false;
            try
            {
                Text = section;
                FormBorderStyle = FormBorderStyle.None;
                ControlBox = false;
                WindowState = FormWindowState.Maximized;
                // ShowHead runs before showParameter, so header rows take the first vertical
                // slots.
                ShowHead();
                showParameter();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void showParameter()
        {
            try
            {
                // The order by section_index, code is the order rows appear on screen.
                dt_Parameter = ConSQLite.oneTable("SELECT id,items,items_e,items_c,[values],values_e,values_c,values_i,inType,stepping,decimal,V_D,V_R,V_L FROM sysConfig where shebei='" + SqlText(shebei.Item2) + "' and xinghao='" + SqlText(shebei.Item5) + "' and (section_e='" + SqlText(section_e) + "' or section='" + SqlText(section) + "') order by section_index,code;");
                for (int i = 0; i < dt_Parameter.Rows.Count; i++)
                {
                    DataRow row = dt_Parameter.Rows[i];
                    string title;
                    if (language.Contains("中文"))
                    {
                        title = row["items_c"].ToString();
                    }
                    else if (language == "Français")
                    {
                        title = row["items"].ToString();
                    }
                    else
                    {
                        title = row["items_e"].ToString();
                    }
                    // Read-only pages show the device value V_R, while editors start from the
                    // cached V_L. An inType of "下拉框" gives a drop-down, and any other inType,
                    // including an empty one, gives a slider.
                    if (IsReadOnly)
                    {
                        AddInfoRow(title, ValueText(row, row["V_R"].ToString()));
                    }
                    else if (row["inType"].ToString() == "下拉框")
                    {
                        AddDropDownRow(title, row);
                    }
                    else
                    {
                        AddSliderRow(title, row);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 当前语言的选项文字
        /// </summary>
        private string[] OptionTexts(DataRow row)
        {
            // The returned texts are matched to values_i by position, so both lists must keep the
            // same ';' order.
            if (language.Contains("中文"))
            {
                return row["values_c"].ToString().Split(';');
            }
            else if (language == "Français")
            {
                return row["values"].ToString().Split(';');
            }
            else
            {
                return row["values_e"].ToString().Split(';');
            }
        }

        /// <summary>
        /// 显示值：下拉框为 values_i 代码对应的选项文字，滑轨为带 decimal 位小数的数值
        /// </summary>
        private string ValueText(DataRow row, string value)
        {
            if (row["inType"].ToString() == "下拉框")
            {
                // Example: with values_i "0;1;2" and options "Off;Low;High", the value "1" has
                // index 1 and shows "Low". The value "7", or an index with no option text, shows
                // the raw value.
                int index = Array.IndexOf(row["values_i"].ToString().Split(';'), value);
                string[] options = OptionTexts(row);
                return index != -1 && index < options.Length ? options[index] : value;
            }
            // Slider values are parsed and formatted with decimal places, so "3,5" with decimal 2
            // shows "3.50".
            return Number(value).ToString("F" + Convert.ToInt32(row["decimal"]), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 修改后立即写入缓存值 V_L，并刷新主窗体保存按钮
        /// </summary>
        private void SaveValue(DataRow row, string value)
        {
            // The id is concatenated unquoted, and editTime is local time. The in-memory row is
            // updated only after this statement runs.
            ConSQLite.exeBoolean("update sysConfig set V_L='" + SqlText(value) + "',editTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id=" + row["id"].ToString() + ";");
            row["V_L"] = value;
            // The button is refreshed only when the MDI parent is a FrmMain; the value is saved
            // either way.
            FrmMain frmMain = this.MdiParent as FrmMain;
            if (frmMain != null)
            {
                frmMain.SetSaveButtonText();
            }
        }

        private void AddRowPanel(string title, params Control[] valueControls)
        {
            // The counter is incremented first, so the first panel sits at y=8 and each later one
            // 60 px lower. Panels are 52 px high, leaving an 8 px gap, so the third row is at
            // y=128.
            rowCount++;
            PanelControl pCt = new DevExpress.XtraEditors.PanelControl();
            LabelControl lb_parm_title = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(pCt)).BeginInit();
            pCt.SuspendLayout();
            // 
            // pCt
            // 
            pCt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            pCt.Appearance.BackColor = System.Drawing.Color.White;
            pCt.Appearance.Options.UseBackColor = true;
            pCt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // Value controls dock Right, and WinForms docks the last-added control outermost. In a
            // slider row, lb_value therefore sits at the right edge inside the 20 px padding, with
            // the track bar to its left.
            pCt.Controls.AddRange(valueControls);
            pCt.Controls.Add(lb_parm_title);
            pCt.Location = new System.Drawing.Point(6, 8 + (rowCount - 1) * 60);
            // Only panel and title names get the counter. Every value label is named "lb_value",
            // and trb_value_ValueChanged finds it by looking inside its own panel.
            pCt.Name = "pCt_" + rowCount.ToString();
            pCt.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            // The width is taken from p_group at creation. The Left|Right anchor then stretches
            // the panel when p_group resizes.
            pCt.Size = new System.Drawing.Size(p_group.ClientSize.Width - 12, 52);
            pCt.TabIndex = rowCount;
            // 
            // lb_parm_title
            // 
            lb_parm_title.Appearance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lb_parm_title.Appearance.Options.UseFont = true;
            lb_parm_title.Location = new System.Drawing.Point(14, 15);
            lb_parm_title.Name = "lb_parm_title" + rowCount.ToString();
            lb_parm_title.TabIndex = 0;
            lb_parm_title.Text = title;
            // The panel shares p_group with p_option, so the popup can be placed in the same
            // coordinates.
            p_group.Controls.Add(pCt);
            ((System.ComponentModel.ISupportInitialize)(pCt)).EndInit();
            pCt.ResumeLayout(false);
            pCt.PerformLayout();
        }

        /// <summary>
        /// 只读行：标题和值
        /// </summary>
        protected void AddInfoRow(string title, string value)
        {
            Label lb_value = new System.Windows.Forms.Label();
            // 
            // lb_value
            // 
            lb_value.Dock = System.Windows.Forms.DockStyle.Right;
            lb_value.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lb_value.Name = "lb_value";
            lb_value.Size = new System.Drawing.Size(300, 52);
            lb_value.TabIndex = 1;
            lb_value.Text = value;
            lb_value.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // AddInfoRow is protected, so ShowHead overrides can add header rows that stack in the
            // same slots.
            AddRowPanel(title, lb_value);
        }

        private void AddDropDownRow(string title, DataRow row)
        {
            SimpleButton sbtn_cmb_v = new DevExpress.XtraEditors.SimpleButton();
            // 
            // sbtn_cmb_v
            // 
            sbtn_cmb_v.Appearance.BackColor = System.Drawing.Color.Transparent;
            sbtn_cmb_v.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            sbtn_cmb_v.Appearance.Options.UseBackColor = true;
            sbtn_cmb_v.Appearance.Options.UseFont = true;
            sbtn_cmb_v.AutoSize = true;
            sbtn_cmb_v.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            sbtn_cmb_v.Cursor = System.Windows.Forms.Cursors.Hand;
            sbtn_cmb_v.Dock = System.Windows.Forms.DockStyle.Right;
            sbtn_cmb_v.ImageOptions.Image = global::DraroFen.Properties.Resources.bottom_ico;
            sbtn_cmb_v.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            sbtn_cmb_v.Name = "sbtn_cmb_v";
            sbtn_cmb_v.Size = new System.Drawing.Size(22, 52);
            sbtn_cmb_v.TabIndex = 1;
            // Tag carries the row for sbtn_cmb_v_Click. AutoSize lets the button grow with its
            // text despite the 22 px size.
            sbtn_cmb_v.Tag = row;
            sbtn_cmb_v.Text = ValueText(row, row["V_L"].ToString());
            sbtn_cmb_v.Click += new System.EventHandler(this.sbtn_cmb_v_Click);
            AddRowPanel(title, sbtn_cmb_v);
        }

        private void AddSliderRow(string title, DataRow row)
        {
            string[] values_i = row["values_i"].ToString().Split(';');
            double min = Number(values_i[0]);
            // Only the first and last values_i entries bound the range; any middle entries are
            // ignored.
            double max = Number(values_i[values_i.Length - 1]);
            double stepping = Number(row["stepping"].ToString());
            TrackBar trb_value = new System.Windows.Forms.TrackBar();
            Label lb_value = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(trb_value)).BeginInit();
            // 
            // trb_value
            // 
            trb_value.AutoSize = false;
            trb_value.BackColor = System.Drawing.Color.White;
            trb_value.Cursor = System.Windows.Forms.Cursors.Hand;
            trb_value.Dock = System.Windows.Forms.DockStyle.Right;
            trb_value.LargeChange = 1;
            // Positions count steps from min, so values_i "0;100" with stepping 0.5 gives Maximum
            // 200.
            trb_value.Maximum = (int)Math.Round((max - min) / stepping);
            trb_value.Minimum = 0;
            trb_value.Name = "trb_value";
            trb_value.Size = new System.Drawing.Size(400, 52);
            trb_value.SmallChange = 1;
            trb_value.TabIndex = 1;
            trb_value.Tag = row;
            trb_value.TickStyle = System.Windows.Forms.TickStyle.None;
            // V_L "25" gives position 50, and out-of-range or unparsable values clamp to the
            // nearest end. The position is set before ValueChanged is subscribed, so placing it
            // here does not trigger a save.
            trb_value.Value = Math.Max(0, Math.Min(trb_value.Maximum, (int)Math.Round((Number(row["V_L"].ToString()) - min) / stepping)));
            trb_value.ValueChanged += new System.EventHandler(this.trb_value_ValueChanged);
            // 
            // lb_value
            // 
            lb_value.Dock = System.Windows.Forms.DockStyle.Right;
            lb_value.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lb_value.Name = "lb_value";
            lb_value.Size = new System.Drawing.Size(100, 52);
            lb_value.TabIndex = 2;
            // The label shows the snapped position, which differs from V_L when V_L is not on a
            // step.
            lb_value.Text = SliderText(row, trb_value.Value);
            lb_value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ((System.ComponentModel.ISupportInitialize)(trb_value)).EndInit();
            AddRowPanel(title, trb_value, lb_value);
        }

        /// <summary>
        /// 滑轨位置对应的数值：第一个 values_i + 位置 × stepping，带 decimal 位小数
        /// </summary>
        private static string SliderText(DataRow row, int position)
        {
            double min = Number(row["values_i"].ToString().Split(';')[0]);
            // With min 0, stepping 0.5, position 51 and decimal 1, the result is "25.5". This text
            // is exactly what SaveValue stores.
            double value = min + position * Number(row["stepping"].ToString());
            return value.ToString("F" + Convert.ToInt32(row["decimal"]), CultureInfo.InvariantCulture);
        }

        private void trb_value_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                TrackBar trb = sender as TrackBar;
                DataRow row = trb.Tag as DataRow;
                string value = SliderText(row, trb.Value);
                // Every position passed while dragging raises ValueChanged, and each one is
                // written.
                trb.Parent.Controls["lb_value"].Text = value;
                SaveValue(row, value);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void sbtn_cmb_v_Click(object sender, EventArgs e)
        {
            try
            {
                SimpleButton data = sender as SimpleButton;
                DataRow row = data.Tag as DataRow;
                // Tag records which button opened the shared popup. Clicking the same button again
                // closes it, while another button rebuilds the popup for its own row.
                if (p_option.Visible && p_option.Tag == data)
                {
                    p_option.Visible = false;
                    return;
                }
                foreach (SimpleButton old in p_option.Controls.OfType<SimpleButton>().ToList())
                {
                    old.Dispose();
                    old.Appearance.Font?.Dispose();
                }
                p_option.Controls.Clear();
                string[] options = OptionTexts(row);
                string[] values_i = row["values_i"].ToString().Split(';');
                int width = 200;
                for (int i = 0; i < values_i.Length; i++)
                {
                    SimpleButton btn_option = new DevExpress.XtraEditors.SimpleButton();
                    btn_option.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    btn_option.Appearance.Options.UseFont = true;
                    btn_option.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
                    btn_option.AppearanceHovered.Options.UseBackColor = true;
                    btn_option.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
                    btn_option.Cursor = System.Windows.Forms.Cursors.Hand;
                    btn_option.Location = new System.Drawing.Point(3, 3 + i * 46);
                    btn_option.Name = "sbtn_option" + (i + 1).ToString();
                    btn_option.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
                    btn_option.Size = new System.Drawing.Size(194, 40);
                    btn_option.TabIndex = 100 + i;
                    btn_option.Tag = values_i[i];
                    // Tag keeps the values_i code. The text is the matching option, or the raw
                    // code when the option list is shorter.
                    btn_option.Text = i < options.Length ? options[i] : values_i[i];
                    btn_option.Click += sbtn_option_Click;
                    p_option.Controls.Add(btn_option);
                    // The width is at least 200, or the widest text plus 40.
                    width = Math.Max(width, TextRenderer.MeasureText(btn_option.Text, btn_option.Appearance.Font).Width + 40);
                }
                foreach (Control btn_option in p_option.Controls)
                {
                    // Subtracting 6 leaves a 3 px margin on each side of every option button.
                    btn_option.Width = width - 6;
                }
                //显示在按钮下方、右对齐
                Control pCt = data.Parent;
                // The popup's right edge lines up with the button's right edge, directly below it.
                // With pCt.Left 6, data.Right 1100 and width 200, x is 906.
                p_option.Location = new Point(pCt.Left + data.Right - width, pCt.Top + data.Bottom);
                // Each option takes 46 px plus 6 px overall, so three options make a 144 px popup.
                p_option.Size = new System.Drawing.Size(width, 46 * values_i.Length + 6);
                p_option.Tag = data;
                // Row panels are added after p_option, so without this they would cover it.
                p_option.BringToFront();
                p_option.Visible = true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void sbtn_option_Click(object sender, EventArgs e)
        {
            try
            {
                SimpleButton btn = sender as SimpleButton;
                SimpleButton data = p_option.Tag as SimpleButton;
                p_option.Visible = false;
                data.Text = btn.Text;
                // The code from Tag is saved, not the displayed text, so V_L holds a values_i code
                // that ValueText maps back to text.
                SaveValue(data.Tag as DataRow, btn.Tag.ToString());
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void p_group_Click(object sender, EventArgs e)
        {
            try
            {
                // Only clicks on bare p_group background reach this handler; clicks on row panels
                // go to those panels.
                p_option.Visible = false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
