/*
 * Yes/no confirmation dialog that shows a caller's message and reports the choice through the
 * public dialogResult string. Form.DialogResult is never set here. Captions are chosen in Chinese,
 * French or English on Load. Each button stores its answer and then closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALRORELLink
{
    public partial class FrmMessageBoxButtons : Form
    {
        private string lang = "Français", message = "";
        //调用方读取："Yes" / "No"（未点“是”就关闭 = "No"）
        public string dialogResult = "No";
        private Label lb_message;
        private Button btn_yes;
        private Button btn_no;

        public FrmMessageBoxButtons(string _lang, string _message)
        {
            lang = _lang;
            message = _message;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_message = new System.Windows.Forms.Label();
            this.btn_yes = new System.Windows.Forms.Button();
            this.btn_no = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_message
            // 
            this.lb_message.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_message.Location = new System.Drawing.Point(20, 15);
            this.lb_message.Name = "lb_message";
            this.lb_message.Size = new System.Drawing.Size(380, 100);
            this.lb_message.TabIndex = 0;
            this.lb_message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_yes
            // 
            this.btn_yes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_yes.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_yes.Location = new System.Drawing.Point(100, 125);
            this.btn_yes.Name = "btn_yes";
            this.btn_yes.Size = new System.Drawing.Size(100, 36);
            this.btn_yes.TabIndex = 1;
            this.btn_yes.Click += new System.EventHandler(this.btn_yes_Click);
            // 
            // btn_no
            // 
            this.btn_no.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_no.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_no.Location = new System.Drawing.Point(220, 125);
            this.btn_no.Name = "btn_no";
            this.btn_no.Size = new System.Drawing.Size(100, 36);
            this.btn_no.TabIndex = 2;
            this.btn_no.Click += new System.EventHandler(this.btn_no_Click);
            // 
            // FrmMessageBoxButtons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 175);
            this.Controls.Add(this.lb_message);
            this.Controls.Add(this.btn_yes);
            this.Controls.Add(this.btn_no);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMessageBoxButtons";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmMessageBoxButtons_Load);
            this.ResumeLayout(false);
        }

        private void FrmMessageBoxButtons_Load(object sender, EventArgs e)
        {
            try
            {
                // The message and captions are applied on Load, not in the constructor, so they
                // are in place before the form is first shown.
                lb_message.Text = message;
                if (lang.Contains("中文"))
                {
                    Text = "确认";
                    btn_yes.Text = "是";
                    btn_no.Text = "否";
                }
                else if (lang == "Français")
                {
                    Text = "Confirmation";
                    btn_yes.Text = "Oui";
                    btn_no.Text = "Non";
                }
                else
                {
                    Text = "Confirmation";
                    btn_yes.Text = "Yes";
                    btn_no.Text = "No";
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// dialogResult is written before Close, so it already holds "Yes" by the time the form has
        /// closed.
        /// </summary>
        private void btn_yes_Click(object sender, EventArgs e)
        {
            try
            {
                dialogResult = "Yes";
                Close();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void btn_no_Click(object sender, EventArgs e)
        {
            try
            {
                dialogResult = "No";
                Close();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
