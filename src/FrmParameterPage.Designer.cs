namespace DraroFen
{
    public partial class FrmParameterPage
    {
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.p_group = new System.Windows.Forms.Panel();
            this.p_option = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.p_option)).BeginInit();
            this.p_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_group
            // 
            this.p_group.AutoScroll = true;
            this.p_group.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.p_group.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.p_group.Controls.Add(this.p_option);
            this.p_group.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_group.Location = new System.Drawing.Point(0, 0);
            this.p_group.Name = "p_group";
            this.p_group.Size = new System.Drawing.Size(1150, 791);
            this.p_group.TabIndex = 0;
            this.p_group.Click += new System.EventHandler(this.p_group_Click);
            // 
            // p_option
            // 
            this.p_option.Appearance.BackColor = System.Drawing.Color.White;
            this.p_option.Appearance.Options.UseBackColor = true;
            this.p_option.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.p_option.Location = new System.Drawing.Point(700, 60);
            this.p_option.Name = "p_option";
            this.p_option.Size = new System.Drawing.Size(200, 52);
            this.p_option.TabIndex = 1;
            this.p_option.Visible = false;
            // 
            // FrmParameterPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.ClientSize = new System.Drawing.Size(1150, 791);
            this.Controls.Add(this.p_group);
            this.Name = "FrmParameterPage";
            this.Text = "子页面";
            this.Load += new System.EventHandler(this.FrmParameterPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.p_option)).EndInit();
            this.p_group.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel p_group;
        private DevExpress.XtraEditors.PanelControl p_option;
    }
}
