/*
 * Shows a single message in a fixed, always-on-top dialog with one button, and can close itself
 * after a delay. The constructor stores the language, message and delay, and the Load handler
 * applies them. Either the button or the first timer tick closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALRORELLink
{
    public partial class FrmMessageBox : Form
    {
        private string lang = "Français", message = "";
        //自动关闭的时间（秒，调用方传 5 给“保存成功”之类的提示；0 = 不自动关闭）
        private int seconds = 0;
        private System.ComponentModel.IContainer components = null;
        private Label lb_message;
        private Button btn_ok;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// The values are stored before InitializeComponent but are read only when the form loads.
        /// </summary>
        public FrmMessageBox(string _lang, string _message, int _seconds)
        {
            lang = _lang;
            message = _message;
            seconds = _seconds;
            InitializeComponent();
        }

        /// <summary>
        /// The timer was created inside the components container, so disposing the container also
        /// disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lb_message = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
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
            // btn_ok
            // 
            this.btn_ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ok.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ok.Location = new System.Drawing.Point(160, 125);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(100, 36);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmMessageBox
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 175);
            this.Controls.Add(this.lb_message);
            this.Controls.Add(this.btn_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmMessageBox_Load);
            this.ResumeLayout(false);
        }

        private void FrmMessageBox_Load(object sender, EventArgs e)
        {
            try
            {
                lb_message.Text = message;
                // Any language containing 中文 gets Chinese captions; every other value, French
                // included, gets the same English captions.
                if (lang.Contains("中文"))
                {
                    Text = "提示";
                    btn_ok.Text = "确定";
                }
                else if (lang == "Français")
                {
                    Text = "Information";
                    btn_ok.Text = "OK";
                }
                else
                {
                    Text = "Information";
                    btn_ok.Text = "OK";
                }
                // Interval is in milliseconds, so 5 becomes 5000; zero or negative leaves the
                // timer off.
                if (seconds > 0)
                {
                    timer1.Interval = seconds * 1000;
                    timer1.Start();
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
                Close();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first keeps the timer from ticking again while the form closes.
                timer1.Stop();
                Close();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
