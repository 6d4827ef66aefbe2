/*
 * Home form that shows one large centered label telling whether a device is connected, in Chinese,
 * French or English. The constructor stores language and state before building the controls. On
 * Load the form becomes borderless and maximized, and the title and label text are filled in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraroFen
{
    public partial class FrmHome : Form
    {
        private string language = "Français", state = "OFF";
        private Label lb_state;

        public FrmHome(string lang, string _state)
        {
            language = lang;
            state = _state;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_state = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_state
            // 
            this.lb_state.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lb_state.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_state.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lb_state.Location = new System.Drawing.Point(175, 355);
            this.lb_state.Name = "lb_state";
            this.lb_state.Size = new System.Drawing.Size(800, 80);
            this.lb_state.TabIndex = 0;
            this.lb_state.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.ClientSize = new System.Drawing.Size(1150, 791);
            this.Controls.Add(this.lb_state);
            this.Name = "FrmHome";
            this.Text = "首页";
            this.Load += new System.EventHandler(this.FrmHome_Load);
            this.ResumeLayout(false);
        }

        private void FrmHome_Load(object sender, EventArgs e)
        {
            try
            {
                FormBorderStyle = FormBorderStyle.None;
                ControlBox = false;
                WindowState = FormWindowState.Maximized;
                if (language.Contains("中文"))
                {
                    Text = "首页";
                    // Only the exact string "ON" counts as connected, so any other state, such as
                    // "on" or null, shows the not-connected text.
                    lb_state.Text = state == "ON" ? "设备已连接" : "设备未连接";
                }
                else if (language == "Français")
                {
                    Text = "Accueil";
                    lb_state.Text = state == "ON" ? "Appareil connecté" : "Aucun appareil connecté";
                }
                else
                {
                    Text = "Home";
                    lb_state.Text = state == "ON" ? "Device connected" : "No device connected";
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
