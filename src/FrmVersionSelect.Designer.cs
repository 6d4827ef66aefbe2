namespace DraroFen
{
    public partial class FrmVersionSelect
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel p_group;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.p_group = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // p_group
            // 
            this.p_group.BackColor = System.Drawing.Color.White;
            this.p_group.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.p_group.Location = new System.Drawing.Point(0, 0);
            this.p_group.Name = "p_group";
            this.p_group.Size = new System.Drawing.Size(444, 52);
            this.p_group.TabIndex = 0;
            // 
            // FrmVersionSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(444, 52);
            this.Controls.Add(this.p_group);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmVersionSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmVersionSelect";
            this.ResumeLayout(false);

        }
    }
}
