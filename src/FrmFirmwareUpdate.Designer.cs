namespace DraroFen
{
    public partial class FrmFirmwareUpdate
    {
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.p_info = new DevExpress.XtraEditors.PanelControl();
            this.lb_info = new DevExpress.XtraEditors.LabelControl();
            this.p_group = new System.Windows.Forms.Panel();
            this.p_progressBar = new System.Windows.Forms.Panel();
            this.lb_upInfo2 = new DevExpress.XtraEditors.LabelControl();
            this.p_Head = new DevExpress.XtraEditors.PanelControl();
            this.sbtn__close = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lb_upInfo = new DevExpress.XtraEditors.LabelControl();
            this.sbtn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_down = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labmsg = new System.Windows.Forms.Label();
            this.p_group2 = new System.Windows.Forms.Panel();
            this.pCt_3 = new DevExpress.XtraEditors.PanelControl();
            this.sbtn_cmb_v3 = new DevExpress.XtraEditors.SimpleButton();
            this.lb_parm_title3 = new DevExpress.XtraEditors.LabelControl();
            this.pCt_6 = new DevExpress.XtraEditors.PanelControl();
            this.sbtn_cmb_v6 = new DevExpress.XtraEditors.SimpleButton();
            this.lb_parm_title6 = new DevExpress.XtraEditors.LabelControl();
            this.pCt_4 = new DevExpress.XtraEditors.PanelControl();
            this.sbtn_cmb_v4 = new DevExpress.XtraEditors.SimpleButton();
            this.lb_parm_title4 = new DevExpress.XtraEditors.LabelControl();
            this.pCt_5 = new DevExpress.XtraEditors.PanelControl();
            this.sbtn_cmb_v5 = new DevExpress.XtraEditors.SimpleButton();
            this.lb_parm_title5 = new DevExpress.XtraEditors.LabelControl();
            this.pCt_2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtn_update = new DevExpress.XtraEditors.SimpleButton();
            this.pCt_1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtn_cmb_v1 = new DevExpress.XtraEditors.SimpleButton();
            this.lb_parm_title1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.backgroundWorker_do = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker_load = new System.ComponentModel.BackgroundWorker();
            this.lb_parm_title2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.p_info)).BeginInit();
            this.p_info.SuspendLayout();
            this.p_group.SuspendLayout();
            this.p_progressBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p_Head)).BeginInit();
            this.p_Head.SuspendLayout();
            this.p_group2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCt_3)).BeginInit();
            this.pCt_3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCt_6)).BeginInit();
            this.pCt_6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCt_4)).BeginInit();
            this.pCt_4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCt_5)).BeginInit();
            this.pCt_5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCt_2)).BeginInit();
            this.pCt_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCt_1)).BeginInit();
            this.pCt_1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_info
            // 
            this.p_info.Appearance.BackColor = System.Drawing.Color.White;
            this.p_info.Appearance.Options.UseBackColor = true;
            this.p_info.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.p_info.Controls.Add(this.lb_info);
            this.p_info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_info.Location = new System.Drawing.Point(921, 3);
            this.p_info.Name = "p_info";
            this.p_info.Size = new System.Drawing.Size(229, 788);
            this.p_info.TabIndex = 1;
            // 
            // lb_info
            // 
            this.lb_info.AllowHtmlString = true;
            this.lb_info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_info.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_info.Appearance.Options.UseFont = true;
            this.lb_info.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lb_info.Location = new System.Drawing.Point(3, 9);
            this.lb_info.Name = "lb_info";
            this.lb_info.Size = new System.Drawing.Size(223, 19);
            this.lb_info.TabIndex = 1;
            this.lb_info.Text = "版本信息";
            // 
            // p_group
            // 
            this.p_group.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.p_group.AutoScroll = true;
            this.p_group.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.p_group.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.p_group.Controls.Add(this.p_progressBar);
            this.p_group.Controls.Add(this.p_group2);
            this.p_group.Controls.Add(this.pCt_2);
            this.p_group.Controls.Add(this.pCt_1);
            this.p_group.Location = new System.Drawing.Point(3, 3);
            this.p_group.Name = "p_group";
            this.p_group.Size = new System.Drawing.Size(912, 788);
            this.p_group.TabIndex = 0;
            // 
            // p_progressBar
            // 
            this.p_progressBar.BackgroundImage = global::DraroFen.Properties.Resources.B2;
            this.p_progressBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.p_progressBar.Controls.Add(this.lb_upInfo2);
            this.p_progressBar.Controls.Add(this.p_Head);
            this.p_progressBar.Controls.Add(this.lb_upInfo);
            this.p_progressBar.Controls.Add(this.sbtn_cancel);
            this.p_progressBar.Controls.Add(this.sbtn_down);
            this.p_progressBar.Controls.Add(this.progressBar1);
            this.p_progressBar.Controls.Add(this.labmsg);
            this.p_progressBar.Location = new System.Drawing.Point(266, 136);
            this.p_progressBar.Name = "p_progressBar";
            this.p_progressBar.Size = new System.Drawing.Size(564, 450);
            this.p_progressBar.TabIndex = 89;
            this.p_progressBar.Visible = false;
            // 
            // lb_upInfo2
            // 
            this.lb_upInfo2.AllowHtmlString = true;
            this.lb_upInfo2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_upInfo2.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_upInfo2.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lb_upInfo2.Appearance.Options.UseFont = true;
            this.lb_upInfo2.Appearance.Options.UseForeColor = true;
            this.lb_upInfo2.Appearance.Options.UseTextOptions = true;
            this.lb_upInfo2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_upInfo2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lb_upInfo2.Location = new System.Drawing.Point(40, 122);
            this.lb_upInfo2.Name = "lb_upInfo2";
            this.lb_upInfo2.Size = new System.Drawing.Size(485, 19);
            this.lb_upInfo2.TabIndex = 93;
            this.lb_upInfo2.Text = "版本信息";
            this.lb_upInfo2.Visible = false;
            // 
            // p_Head
            // 
            this.p_Head.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(176)))), ((int)(((byte)(103)))));
            this.p_Head.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(124)))), ((int)(((byte)(0)))));
            this.p_Head.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.p_Head.Appearance.Options.UseBackColor = true;
            this.p_Head.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.p_Head.Controls.Add(this.sbtn__close);
            this.p_Head.Controls.Add(this.labelControl2);
            this.p_Head.Location = new System.Drawing.Point(20, 26);
            this.p_Head.Name = "p_Head";
            this.p_Head.Size = new System.Drawing.Size(524, 45);
            this.p_Head.TabIndex = 92;
            // 
            // sbtn__close
            // 
            this.sbtn__close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtn__close.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn__close.Appearance.Options.UseBackColor = true;
            this.sbtn__close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sbtn__close.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn__close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn__close.ImageOptions.Image = global::DraroFen.Properties.Resources.close_bg;
            this.sbtn__close.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.sbtn__close.Location = new System.Drawing.Point(475, 3);
            this.sbtn__close.Name = "sbtn__close";
            this.sbtn__close.Size = new System.Drawing.Size(45, 40);
            this.sbtn__close.TabIndex = 2;
            this.sbtn__close.Click += new System.EventHandler(this.sbtn_cancel_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(13, 11);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(154, 24);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "查看数据库更新";
            // 
            // lb_upInfo
            // 
            this.lb_upInfo.AllowHtmlString = true;
            this.lb_upInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_upInfo.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_upInfo.Appearance.Options.UseFont = true;
            this.lb_upInfo.Appearance.Options.UseTextOptions = true;
            this.lb_upInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_upInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lb_upInfo.Location = new System.Drawing.Point(40, 89);
            this.lb_upInfo.Name = "lb_upInfo";
            this.lb_upInfo.Size = new System.Drawing.Size(485, 19);
            this.lb_upInfo.TabIndex = 91;
            this.lb_upInfo.Text = "版本信息";
            // 
            // sbtn_cancel
            // 
            this.sbtn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtn_cancel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_cancel.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_cancel.Appearance.Options.UseBackColor = true;
            this.sbtn_cancel.Appearance.Options.UseFont = true;
            this.sbtn_cancel.BackgroundImage = global::DraroFen.Properties.Resources.btn_border_long;
            this.sbtn_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.sbtn_cancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_cancel.Location = new System.Drawing.Point(296, 367);
            this.sbtn_cancel.Name = "sbtn_cancel";
            this.sbtn_cancel.Size = new System.Drawing.Size(124, 30);
            this.sbtn_cancel.TabIndex = 90;
            this.sbtn_cancel.Text = "取消";
            this.sbtn_cancel.Click += new System.EventHandler(this.sbtn_cancel_Click);
            // 
            // sbtn_down
            // 
            this.sbtn_down.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtn_down.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_down.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_down.Appearance.Options.UseBackColor = true;
            this.sbtn_down.Appearance.Options.UseFont = true;
            this.sbtn_down.BackgroundImage = global::DraroFen.Properties.Resources.btn_border_long;
            this.sbtn_down.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.sbtn_down.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_down.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_down.Location = new System.Drawing.Point(151, 367);
            this.sbtn_down.Name = "sbtn_down";
            this.sbtn_down.Size = new System.Drawing.Size(124, 30);
            this.sbtn_down.TabIndex = 89;
            this.sbtn_down.Text = "Télécharger";
            this.sbtn_down.Click += new System.EventHandler(this.sbtn_down_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(40, 300);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(485, 23);
            this.progressBar1.TabIndex = 88;
            // 
            // labmsg
            // 
            this.labmsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labmsg.BackColor = System.Drawing.Color.White;
            this.labmsg.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.labmsg.ForeColor = System.Drawing.Color.Red;
            this.labmsg.Location = new System.Drawing.Point(40, 328);
            this.labmsg.Name = "labmsg";
            this.labmsg.Size = new System.Drawing.Size(485, 19);
            this.labmsg.TabIndex = 87;
            this.labmsg.Text = "L\'opération est en cours, s\'il vous plaît attendez...";
            this.labmsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labmsg.Visible = false;
            // 
            // p_group2
            // 
            this.p_group2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.p_group2.Controls.Add(this.pCt_3);
            this.p_group2.Controls.Add(this.pCt_6);
            this.p_group2.Controls.Add(this.pCt_4);
            this.p_group2.Controls.Add(this.pCt_5);
            this.p_group2.Location = new System.Drawing.Point(6, 124);
            this.p_group2.Name = "p_group2";
            this.p_group2.Size = new System.Drawing.Size(900, 653);
            this.p_group2.TabIndex = 11;
            // 
            // pCt_3
            // 
            this.pCt_3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pCt_3.Appearance.BackColor = System.Drawing.Color.White;
            this.pCt_3.Appearance.Options.UseBackColor = true;
            this.pCt_3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pCt_3.Controls.Add(this.sbtn_cmb_v3);
            this.pCt_3.Controls.Add(this.lb_parm_title3);
            this.pCt_3.Location = new System.Drawing.Point(0, 0);
            this.pCt_3.Name = "pCt_3";
            this.pCt_3.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.pCt_3.Size = new System.Drawing.Size(900, 52);
            this.pCt_3.TabIndex = 7;
            this.pCt_3.Tag = "Running Mode";
            // 
            // sbtn_cmb_v3
            // 
            this.sbtn_cmb_v3.Appearance.BackColor = System.Drawing.Color.White;
            this.sbtn_cmb_v3.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbtn_cmb_v3.Appearance.Options.UseBackColor = true;
            this.sbtn_cmb_v3.Appearance.Options.UseFont = true;
            this.sbtn_cmb_v3.AutoSize = true;
            this.sbtn_cmb_v3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sbtn_cmb_v3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_cmb_v3.Dock = System.Windows.Forms.DockStyle.Right;
            this.sbtn_cmb_v3.Location = new System.Drawing.Point(870, 0);
            this.sbtn_cmb_v3.Name = "sbtn_cmb_v3";
            this.sbtn_cmb_v3.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_cmb_v3.Size = new System.Drawing.Size(10, 52);
            this.sbtn_cmb_v3.TabIndex = 14;
            // 
            // lb_parm_title3
            // 
            this.lb_parm_title3.Appearance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_parm_title3.Appearance.Options.UseFont = true;
            this.lb_parm_title3.Location = new System.Drawing.Point(14, 15);
            this.lb_parm_title3.Name = "lb_parm_title3";
            this.lb_parm_title3.Size = new System.Drawing.Size(88, 25);
            this.lb_parm_title3.TabIndex = 0;
            this.lb_parm_title3.Text = "设备类型";
            // 
            // pCt_6
            // 
            this.pCt_6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pCt_6.Appearance.BackColor = System.Drawing.Color.White;
            this.pCt_6.Appearance.Options.UseBackColor = true;
            this.pCt_6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pCt_6.Controls.Add(this.sbtn_cmb_v6);
            this.pCt_6.Controls.Add(this.lb_parm_title6);
            this.pCt_6.Location = new System.Drawing.Point(0, 174);
            this.pCt_6.Name = "pCt_6";
            this.pCt_6.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.pCt_6.Size = new System.Drawing.Size(900, 52);
            this.pCt_6.TabIndex = 10;
            this.pCt_6.Tag = "Running Mode";
            // 
            // sbtn_cmb_v6
            // 
            this.sbtn_cmb_v6.Appearance.BackColor = System.Drawing.Color.White;
            this.sbtn_cmb_v6.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbtn_cmb_v6.Appearance.Options.UseBackColor = true;
            this.sbtn_cmb_v6.Appearance.Options.UseFont = true;
            this.sbtn_cmb_v6.AutoSize = true;
            this.sbtn_cmb_v6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sbtn_cmb_v6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_cmb_v6.Dock = System.Windows.Forms.DockStyle.Right;
            this.sbtn_cmb_v6.Location = new System.Drawing.Point(870, 0);
            this.sbtn_cmb_v6.Name = "sbtn_cmb_v6";
            this.sbtn_cmb_v6.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_cmb_v6.Size = new System.Drawing.Size(10, 52);
            this.sbtn_cmb_v6.TabIndex = 14;
            // 
            // lb_parm_title6
            // 
            this.lb_parm_title6.Appearance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_parm_title6.Appearance.Options.UseFont = true;
            this.lb_parm_title6.Location = new System.Drawing.Point(14, 15);
            this.lb_parm_title6.Name = "lb_parm_title6";
            this.lb_parm_title6.Size = new System.Drawing.Size(110, 25);
            this.lb_parm_title6.TabIndex = 0;
            this.lb_parm_title6.Text = "数据库版本";
            // 
            // pCt_4
            // 
            this.pCt_4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pCt_4.Appearance.BackColor = System.Drawing.Color.White;
            this.pCt_4.Appearance.Options.UseBackColor = true;
            this.pCt_4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pCt_4.Controls.Add(this.sbtn_cmb_v4);
            this.pCt_4.Controls.Add(this.lb_parm_title4);
            this.pCt_4.Location = new System.Drawing.Point(0, 58);
            this.pCt_4.Name = "pCt_4";
            this.pCt_4.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.pCt_4.Size = new System.Drawing.Size(900, 52);
            this.pCt_4.TabIndex = 8;
            this.pCt_4.Tag = "Running Mode";
            // 
            // sbtn_cmb_v4
            // 
            this.sbtn_cmb_v4.Appearance.BackColor = System.Drawing.Color.White;
            this.sbtn_cmb_v4.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbtn_cmb_v4.Appearance.Options.UseBackColor = true;
            this.sbtn_cmb_v4.Appearance.Options.UseFont = true;
            this.sbtn_cmb_v4.AutoSize = true;
            this.sbtn_cmb_v4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sbtn_cmb_v4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_cmb_v4.Dock = System.Windows.Forms.DockStyle.Right;
            this.sbtn_cmb_v4.Location = new System.Drawing.Point(870, 0);
            this.sbtn_cmb_v4.Name = "sbtn_cmb_v4";
            this.sbtn_cmb_v4.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_cmb_v4.Size = new System.Drawing.Size(10, 52);
            this.sbtn_cmb_v4.TabIndex = 14;
            // 
            // lb_parm_title4
            // 
            this.lb_parm_title4.Appearance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_parm_title4.Appearance.Options.UseFont = true;
            this.lb_parm_title4.Location = new System.Drawing.Point(14, 15);
            this.lb_parm_title4.Name = "lb_parm_title4";
            this.lb_parm_title4.Size = new System.Drawing.Size(88, 25);
            this.lb_parm_title4.TabIndex = 0;
            this.lb_parm_title4.Text = "硬件版本";
            // 
            // pCt_5
            // 
            this.pCt_5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pCt_5.Appearance.BackColor = System.Drawing.Color.White;
            this.pCt_5.Appearance.Options.UseBackColor = true;
            this.pCt_5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pCt_5.Controls.Add(this.sbtn_cmb_v5);
            this.pCt_5.Controls.Add(this.lb_parm_title5);
            this.pCt_5.Location = new System.Drawing.Point(0, 116);
            this.pCt_5.Name = "pCt_5";
            this.pCt_5.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.pCt_5.Size = new System.Drawing.Size(900, 52);
            this.pCt_5.TabIndex = 9;
            this.pCt_5.Tag = "Running Mode";
            // 
            // sbtn_cmb_v5
            // 
            this.sbtn_cmb_v5.Appearance.BackColor = System.Drawing.Color.White;
            this.sbtn_cmb_v5.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbtn_cmb_v5.Appearance.Options.UseBackColor = true;
            this.sbtn_cmb_v5.Appearance.Options.UseFont = true;
            this.sbtn_cmb_v5.AutoSize = true;
            this.sbtn_cmb_v5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sbtn_cmb_v5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_cmb_v5.Dock = System.Windows.Forms.DockStyle.Right;
            this.sbtn_cmb_v5.Location = new System.Drawing.Point(870, 0);
            this.sbtn_cmb_v5.Name = "sbtn_cmb_v5";
            this.sbtn_cmb_v5.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_cmb_v5.Size = new System.Drawing.Size(10, 52);
            this.sbtn_cmb_v5.TabIndex = 14;
            // 
            // lb_parm_title5
            // 
            this.lb_parm_title5.Appearance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_parm_title5.Appearance.Options.UseFont = true;
            this.lb_parm_title5.Location = new System.Drawing.Point(14, 15);
            this.lb_parm_title5.Name = "lb_parm_title5";
            this.lb_parm_title5.Size = new System.Drawing.Size(88, 25);
            this.lb_parm_title5.TabIndex = 0;
            this.lb_parm_title5.Text = "固件版本";
            // 
            // pCt_2
            // 
            this.pCt_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pCt_2.Appearance.BackColor = System.Drawing.Color.White;
            this.pCt_2.Appearance.Options.UseBackColor = true;
            this.pCt_2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pCt_2.Controls.Add(this.lb_parm_title2);
            this.pCt_2.Controls.Add(this.sbtn_update);
            this.pCt_2.Location = new System.Drawing.Point(6, 66);
            this.pCt_2.Name = "pCt_2";
            this.pCt_2.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.pCt_2.Size = new System.Drawing.Size(899, 52);
            this.pCt_2.TabIndex = 6;
            // 
            // sbtn_update
            // 
            this.sbtn_update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtn_update.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_update.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_update.Appearance.Options.UseBackColor = true;
            this.sbtn_update.Appearance.Options.UseFont = true;
            this.sbtn_update.BackgroundImage = global::DraroFen.Properties.Resources.btn_border_long;
            this.sbtn_update.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.sbtn_update.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_update.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_update.Location = new System.Drawing.Point(721, 11);
            this.sbtn_update.Name = "sbtn_update";
            this.sbtn_update.Size = new System.Drawing.Size(159, 30);
            this.sbtn_update.TabIndex = 10;
            this.sbtn_update.Text = "Mettre à jour";
            this.sbtn_update.Click += new System.EventHandler(this.sbtn_update_Click);
            // 
            // pCt_1
            // 
            this.pCt_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pCt_1.Appearance.BackColor = System.Drawing.Color.White;
            this.pCt_1.Appearance.Options.UseBackColor = true;
            this.pCt_1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pCt_1.Controls.Add(this.sbtn_cmb_v1);
            this.pCt_1.Controls.Add(this.lb_parm_title1);
            this.pCt_1.Location = new System.Drawing.Point(6, 8);
            this.pCt_1.Name = "pCt_1";
            this.pCt_1.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.pCt_1.Size = new System.Drawing.Size(899, 52);
            this.pCt_1.TabIndex = 5;
            this.pCt_1.Tag = "Running Mode";
            // 
            // sbtn_cmb_v1
            // 
            this.sbtn_cmb_v1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_cmb_v1.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbtn_cmb_v1.Appearance.Options.UseBackColor = true;
            this.sbtn_cmb_v1.Appearance.Options.UseFont = true;
            this.sbtn_cmb_v1.AutoSize = true;
            this.sbtn_cmb_v1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_cmb_v1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_cmb_v1.Dock = System.Windows.Forms.DockStyle.Right;
            this.sbtn_cmb_v1.ImageOptions.Image = global::DraroFen.Properties.Resources.bottom_ico;
            this.sbtn_cmb_v1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.sbtn_cmb_v1.Location = new System.Drawing.Point(857, 0);
            this.sbtn_cmb_v1.Name = "sbtn_cmb_v1";
            this.sbtn_cmb_v1.Size = new System.Drawing.Size(22, 52);
            this.sbtn_cmb_v1.TabIndex = 13;
            this.sbtn_cmb_v1.Click += new System.EventHandler(this.sbtn_cmb_v1_Click);
            this.sbtn_cmb_v1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sbtn_cmb_v_MouseDown);
            // 
            // lb_parm_title1
            // 
            this.lb_parm_title1.Appearance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_parm_title1.Appearance.Options.UseFont = true;
            this.lb_parm_title1.Location = new System.Drawing.Point(14, 15);
            this.lb_parm_title1.Name = "lb_parm_title1";
            this.lb_parm_title1.Size = new System.Drawing.Size(88, 25);
            this.lb_parm_title1.TabIndex = 0;
            this.lb_parm_title1.Text = "可用版本";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 79.70512F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.29488F));
            this.tableLayoutPanel1.Controls.Add(this.p_group, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.p_info, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(-1, -2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1153, 794);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // backgroundWorker_do
            // 
            this.backgroundWorker_do.WorkerReportsProgress = true;
            this.backgroundWorker_do.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_do_DoWork);
            this.backgroundWorker_do.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_do_ProgressChanged);
            this.backgroundWorker_do.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_do_RunWorkerCompleted);
            // 
            // backgroundWorker_load
            // 
            this.backgroundWorker_load.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_load_DoWork);
            this.backgroundWorker_load.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_load_ProgressChanged);
            this.backgroundWorker_load.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_load_RunWorkerCompleted);
            // 
            // lb_parm_title2
            // 
            this.lb_parm_title2.Appearance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_parm_title2.Appearance.Options.UseFont = true;
            this.lb_parm_title2.Location = new System.Drawing.Point(14, 14);
            this.lb_parm_title2.Name = "lb_parm_title2";
            this.lb_parm_title2.Size = new System.Drawing.Size(88, 25);
            this.lb_parm_title2.TabIndex = 11;
            this.lb_parm_title2.Text = "状态信息";
            // 
            // FrmFirmwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.ClientSize = new System.Drawing.Size(1150, 791);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FrmFirmwareUpdate";
            this.Text = "子页面6";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFirmwareUpdate_FormClosing);
            this.Load += new System.EventHandler(this.FrmFirmwareUpdate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.p_info)).EndInit();
            this.p_info.ResumeLayout(false);
            this.p_group.ResumeLayout(false);
            this.p_progressBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.p_Head)).EndInit();
            this.p_Head.ResumeLayout(false);
            this.p_Head.PerformLayout();
            this.p_group2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pCt_3)).EndInit();
            this.pCt_3.ResumeLayout(false);
            this.pCt_3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCt_6)).EndInit();
            this.pCt_6.ResumeLayout(false);
            this.pCt_6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCt_4)).EndInit();
            this.pCt_4.ResumeLayout(false);
            this.pCt_4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCt_5)).EndInit();
            this.pCt_5.ResumeLayout(false);
            this.pCt_5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCt_2)).EndInit();
            this.pCt_2.ResumeLayout(false);
            this.pCt_2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCt_1)).EndInit();
            this.pCt_1.ResumeLayout(false);
            this.pCt_1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
