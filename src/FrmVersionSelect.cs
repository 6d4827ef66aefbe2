/*
 * Pop-up list of firmware versions. The constructor builds one DevExpress SimpleButton per item
 * inside p_group, stacked 46 pixels apart, and sizes the form to fit the panel. sel_value starts
 * as the current item. Clicking a button replaces sel_value with that item and closes the form, so
 * closing without a click leaves the starting choice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DraroFen
{
    /// <summary>
    /// 固件版本下拉选择（显示在“可用版本”按钮下方）
    /// </summary>
    public partial class FrmVersionSelect : Form
    {
        private string language = "Français";
        /// <summary>
        /// This is the caller's list itself, not a copy. Button tags index into it, so it must not
        /// be reordered while the form is open.
        /// </summary>
        private List<(string v1, string v2, string v3, string v4, string v5)> items;
        /// <summary>选中项（初始为当前项）</summary>
        public (string v1, string v2, string v3, string v4, string v5) sel_value;

        public FrmVersionSelect(string _language, List<(string v1, string v2, string v3, string v4, string v5)> _items, string _sel_value, string text)
        {
            language = _language;
            items = _items;
            InitializeComponent();
            try
            {
                // The current item is found by v4 equal to _sel_value, then by v3 or v4 equal to
                // text, and otherwise index 0 is used. For example, with v4 values "1.2" and "1.3"
                // and _sel_value "1.3", the index is 1.
                var ind = items.FindIndex(item => item.v4 == _sel_value);
                if (ind == -1)
                {
                    ind = items.FindIndex(item => item.v3 == text || item.v4 == text);
                }
                if (ind == -1)
                {
                    ind = 0;
                }
                // With an empty list ind is still 0, but items[0] would throw, so this guard
                // leaves sel_value at its default with every field null.
                if (items.Count > 0)
                {
                    sel_value = items[ind];
                }
                for (int i = 0; i < items.Count; i++)
                {
                    SimpleButton button = new SimpleButton();
                    button.Appearance.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    button.Appearance.Options.UseFont = true;
                    button.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
                    button.AppearanceHovered.Options.UseBackColor = true;
                    button.BackgroundImageLayout = ImageLayout.None;
                    button.Cursor = System.Windows.Forms.Cursors.Hand;
                    // Button i sits at y = 3 + 46·i and is 40 pixels tall, leaving a 6-pixel gap.
                    // For example, the third button (i = 2) spans y 95 to 135.
                    button.Location = new System.Drawing.Point(3, 3 + (i * 46));
                    button.Name = "sbtn_version_item" + (i + 1).ToString();
                    button.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
                    button.Size = new System.Drawing.Size(438, 40);
                    button.TabIndex = 100 + i;
                    // Chinese shows v3, and every other language shows v4.
                    if (language.Contains("中文"))
                    {
                        button.Text = items[i].v3;
                    }
                    else
                    {
                        button.Text = items[i].v4;
                    }
                    // Tag holds the list index so that the one shared click handler can look up
                    // the item.
                    button.Tag = i;
                    button.Click += sbtn_version_item_Click;
                    p_group.Controls.Add(button);
                }
                // The height is 46 per button plus 6. Three items give 144 pixels, with the last
                // button ending at 135. An empty list gives a 6-pixel panel.
                p_group.Size = new System.Drawing.Size(444, 46 * items.Count + 6);
                this.ClientSize = p_group.Size;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void sbtn_version_item_Click(object sender, EventArgs e)
        {
            try
            {
                SimpleButton button = sender as SimpleButton;
                // Tag was boxed as an int above, so this unboxing cast matches it.
                sel_value = items[(int)button.Tag];
                this.Close();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
