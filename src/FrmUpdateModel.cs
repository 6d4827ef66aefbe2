/*
 * Small dialog for renaming one mode entry in FrmMain.tb_modelitems. The constructor parses the
 * index string and keeps the main form, and on Load the text box is filled from the entry's field
 * for the current language: t3 for Chinese, t1 for French and t2 for English. OK, also triggered
 * by Enter, trims the input and refuses an empty name with a message. Otherwise it writes the name
 * into all three fields and sets frmMain.IsUpdateModelOK before closing. Cancel, also triggered by
 * Esc, closes without touching frmMain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraroFen
{
    public partial class FrmUpdateModel : Form
    {
        private string language = "Français";
        private int index = 0;
        private FrmMain frmMain;
        private Label lb_name;
        private TextBox tb_name;
        private Button btn_ok;
        private Button btn_cancel;

        public FrmUpdateModel(string lang, string _index, FrmMain _frmMain)
        {
            language = lang;
            // Convert.ToInt32 throws FormatException for non-numeric text and gives 0 for null.
            // The result is not range-checked and is used directly to index tb_modelitems on Load
            // and on OK.
            index = Convert.ToInt32(_index);
            frmMain = _frmMain;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_name = new System.Windows.Forms.Label();
            this.tb_name = new System.Windows.Forms.TextBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_name
            // 
            this.lb_name.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_name.Location = new System.Drawing.Point(20, 23);
            this.lb_name.Name = "lb_name";
            this.lb_name.Size = new System.Drawing.Size(90, 24);
            this.lb_name.TabIndex = 0;
            // 
            // tb_name
            // 
            this.tb_name.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_name.Location = new System.Drawing.Point(115, 20);
            this.tb_name.Name = "tb_name";
            this.tb_name.Size = new System.Drawing.Size(245, 26);
            this.tb_name.TabIndex = 1;
            // 
            // btn_ok
            // 
            this.btn_ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ok.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ok.Location = new System.Drawing.Point(80, 70);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(100, 36);
            this.btn_ok.TabIndex = 2;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cancel.Location = new System.Drawing.Point(200, 70);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(100, 36);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // FrmUpdateModel
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(380, 125);
            this.Controls.Add(this.lb_name);
            this.Controls.Add(this.tb_name);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdateModel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmUpdateModel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FrmUpdateModel_Load(object sender, EventArgs e)
        {
            try
            {
                if (language.Contains("中文"))
                {
                    Text = "编辑模式名称";
                    lb_name.Text = "名称";
                    btn_ok.Text = "确定";
                    btn_cancel.Text = "取消";
                    tb_name.Text = frmMain.tb_modelitems[index].t3;
                }
                else if (language == "Français")
                {
                    Text = "Modifier le nom du mode";
                    lb_name.Text = "Nom";
                    btn_ok.Text = "OK";
                    btn_cancel.Text = "Annuler";
                    tb_name.Text = frmMain.tb_modelitems[index].t1;
                }
                else
                {
                    Text = "Edit mode name";
                    lb_name.Text = "Name";
                    btn_ok.Text = "OK";
                    btn_cancel.Text = "Cancel";
                    tb_name.Text = frmMain.tb_modelitems[index].t2;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            try
            {
                string name = tb_name.Text.Trim();
                // Trimming comes first, so a name of only spaces such as "   " counts as empty.
                // The dialog then stays open for another try.
                if (name == "")
                {
                    if (language.Contains("中文"))
                    {
                        ConSQLite.ShowMessage("中文", "名称不能为空", 0);
                    }
                    else if (language == "Français")
                    {
                        ConSQLite.ShowMessage("Français", "Le nom ne peut pas être vide !", 0);
                    }
                    else
                    {
                        ConSQLite.ShowMessage("英文", "The name cannot be empty !", 0);
                    }
                    return;
                }
                // All three language fields get the same text, so a rename typed in one language
                // replaces the name shown in the others too. For example, "Race" sets t1, t2 and
                // t3 to "Race".
                frmMain.tb_modelitems[index] = (name, name, name);
                // The flag lets frmMain tell a confirmed rename from a cancel. It is only ever set
                // to true here, so Cancel leaves any earlier true in place.
                frmMain.IsUpdateModelOK = true;
                Close();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
