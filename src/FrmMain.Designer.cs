namespace DraroFen
{
    partial class FrmMain
    {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.p_Head = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.sbtn_min = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_max = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn__close = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtn_cmb_sb = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_link = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_status = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_cmb_model = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_cmb_tb = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_save = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_reset = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_language = new DevExpress.XtraEditors.SimpleButton();
            this.p_menu = new DevExpress.XtraEditors.PanelControl();
            this.sbtn_menu1 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_menu2 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_menu3 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_menu4 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_menu5 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_menu6 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_menu7 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_menu_flag = new DevExpress.XtraEditors.SimpleButton();
            this.btn_webUrl = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.p_group_sb = new DevExpress.XtraEditors.PanelControl();
            this.p_group_model = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton11 = new DevExpress.XtraEditors.SimpleButton();
            this.p_group_tb = new DevExpress.XtraEditors.PanelControl();
            this.p_group_lang = new DevExpress.XtraEditors.PanelControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.hideTimer = new System.Windows.Forms.Timer(this.components);
            this.checkMouseTimer = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.p_Head)).BeginInit();
            this.p_Head.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p_menu)).BeginInit();
            this.p_menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p_group_sb)).BeginInit();
            this.p_group_sb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p_group_model)).BeginInit();
            this.p_group_model.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p_group_tb)).BeginInit();
            this.p_group_tb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p_group_lang)).BeginInit();
            this.p_group_lang.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_Head
            // 
            this.p_Head.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(176)))), ((int)(((byte)(103)))));
            this.p_Head.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(124)))), ((int)(((byte)(0)))));
            this.p_Head.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.p_Head.Appearance.Options.UseBackColor = true;
            this.p_Head.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.p_Head.Controls.Add(this.labelControl1);
            this.p_Head.Controls.Add(this.sbtn_min);
            this.p_Head.Controls.Add(this.sbtn_max);
            this.p_Head.Controls.Add(this.sbtn__close);
            this.p_Head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_Head.Location = new System.Drawing.Point(0, 0);
            this.p_Head.Name = "p_Head";
            this.p_Head.Size = new System.Drawing.Size(1508, 40);
            this.p_Head.TabIndex = 0;
            this.p_Head.MouseDown += new System.Windows.Forms.MouseEventHandler(this.p_Head_MouseDown);
            this.p_Head.MouseMove += new System.Windows.Forms.MouseEventHandler(this.p_Head_MouseMove);
            this.p_Head.MouseUp += new System.Windows.Forms.MouseEventHandler(this.p_Head_MouseUp);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(14, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(200, 24);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "LORLEDEX USB Link";
            this.labelControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.p_Head_MouseDown);
            this.labelControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.p_Head_MouseMove);
            this.labelControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.p_Head_MouseUp);
            // 
            // sbtn_min
            // 
            this.sbtn_min.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_min.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_min.Appearance.ForeColor = System.Drawing.Color.White;
            this.sbtn_min.Appearance.Options.UseBackColor = true;
            this.sbtn_min.Appearance.Options.UseFont = true;
            this.sbtn_min.Appearance.Options.UseForeColor = true;
            this.sbtn_min.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_min.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_min.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_min.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_min.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtn_min.Location = new System.Drawing.Point(1373, 0);
            this.sbtn_min.Name = "sbtn_min";
            this.sbtn_min.Size = new System.Drawing.Size(45, 40);
            this.sbtn_min.TabIndex = 1;
            this.sbtn_min.Text = "—";
            this.sbtn_min.Click += new System.EventHandler(this.sbtn_min_Click);
            // 
            // sbtn_max
            // 
            this.sbtn_max.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_max.Appearance.Options.UseBackColor = true;
            this.sbtn_max.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_max.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_max.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_max.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_max.ImageOptions.Image = global::DraroFen.Properties.Resources.max_bg;
            this.sbtn_max.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtn_max.Location = new System.Drawing.Point(1418, 0);
            this.sbtn_max.Name = "sbtn_max";
            this.sbtn_max.Size = new System.Drawing.Size(45, 40);
            this.sbtn_max.TabIndex = 2;
            this.sbtn_max.Click += new System.EventHandler(this.sbtn_max_Click);
            // 
            // sbtn__close
            // 
            this.sbtn__close.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn__close.Appearance.Options.UseBackColor = true;
            this.sbtn__close.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn__close.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn__close.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn__close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn__close.ImageOptions.Image = global::DraroFen.Properties.Resources.close_bg;
            this.sbtn__close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtn__close.Location = new System.Drawing.Point(1463, 0);
            this.sbtn__close.Name = "sbtn__close";
            this.sbtn__close.Size = new System.Drawing.Size(45, 40);
            this.sbtn__close.TabIndex = 3;
            this.sbtn__close.Click += new System.EventHandler(this.sbtn__close_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtn_cmb_sb);
            this.panelControl1.Controls.Add(this.sbtn_link);
            this.panelControl1.Controls.Add(this.sbtn_status);
            this.panelControl1.Controls.Add(this.sbtn_cmb_model);
            this.panelControl1.Controls.Add(this.sbtn_cmb_tb);
            this.panelControl1.Controls.Add(this.sbtn_save);
            this.panelControl1.Controls.Add(this.sbtn_reset);
            this.panelControl1.Controls.Add(this.sbtn_language);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 40);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1508, 70);
            this.panelControl1.TabIndex = 1;
            // 
            // sbtn_cmb_sb
            // 
            this.sbtn_cmb_sb.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_cmb_sb.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_cmb_sb.Appearance.Options.UseBackColor = true;
            this.sbtn_cmb_sb.Appearance.Options.UseFont = true;
            this.sbtn_cmb_sb.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_cmb_sb.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_cmb_sb.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_cmb_sb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_cmb_sb.ImageOptions.Image = global::DraroFen.Properties.Resources.bottom_ico;
            this.sbtn_cmb_sb.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.sbtn_cmb_sb.Location = new System.Drawing.Point(220, 15);
            this.sbtn_cmb_sb.Name = "sbtn_cmb_sb";
            this.sbtn_cmb_sb.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_cmb_sb.Size = new System.Drawing.Size(150, 40);
            this.sbtn_cmb_sb.TabIndex = 0;
            this.sbtn_cmb_sb.Text = "Pro Link";
            this.sbtn_cmb_sb.Click += new System.EventHandler(this.sbtn_cmb_sb_Click);
            // 
            // sbtn_link
            // 
            this.sbtn_link.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_link.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_link.Appearance.Options.UseBackColor = true;
            this.sbtn_link.Appearance.Options.UseFont = true;
            this.sbtn_link.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_link.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_link.BackgroundImage = global::DraroFen.Properties.Resources.btn_border_long;
            this.sbtn_link.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.sbtn_link.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_link.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_link.Location = new System.Drawing.Point(385, 15);
            this.sbtn_link.Name = "sbtn_link";
            this.sbtn_link.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_link.Size = new System.Drawing.Size(120, 40);
            this.sbtn_link.TabIndex = 1;
            this.sbtn_link.Text = "Ouvrir";
            this.sbtn_link.Click += new System.EventHandler(this.sbtn_link_Click);
            this.sbtn_link.TextChanged += new System.EventHandler(this.sbtn_link_TextChanged);
            // 
            // sbtn_status
            // 
            this.sbtn_status.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_status.Appearance.Options.UseBackColor = true;
            this.sbtn_status.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_status.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_status.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_status.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_status.ImageOptions.Image = global::DraroFen.Properties.Resources.led_off;
            this.sbtn_status.Location = new System.Drawing.Point(510, 15);
            this.sbtn_status.Name = "sbtn_status";
            this.sbtn_status.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_status.Size = new System.Drawing.Size(40, 40);
            this.sbtn_status.TabIndex = 2;
            // 
            // sbtn_cmb_model
            // 
            this.sbtn_cmb_model.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_cmb_model.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_cmb_model.Appearance.Options.UseBackColor = true;
            this.sbtn_cmb_model.Appearance.Options.UseFont = true;
            this.sbtn_cmb_model.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_cmb_model.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_cmb_model.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_cmb_model.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_cmb_model.ImageOptions.Image = global::DraroFen.Properties.Resources.bottom_ico;
            this.sbtn_cmb_model.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.sbtn_cmb_model.Location = new System.Drawing.Point(570, 15);
            this.sbtn_cmb_model.Name = "sbtn_cmb_model";
            this.sbtn_cmb_model.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_cmb_model.Size = new System.Drawing.Size(180, 40);
            this.sbtn_cmb_model.TabIndex = 3;
            this.sbtn_cmb_model.Text = "Mode Selection";
            this.sbtn_cmb_model.Click += new System.EventHandler(this.sbtn_cmb_model_Click);
            this.sbtn_cmb_model.TextChanged += new System.EventHandler(this.sbtn_cmb_model_TextChanged);
            // 
            // sbtn_cmb_tb
            // 
            this.sbtn_cmb_tb.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_cmb_tb.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_cmb_tb.Appearance.Options.UseBackColor = true;
            this.sbtn_cmb_tb.Appearance.Options.UseFont = true;
            this.sbtn_cmb_tb.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_cmb_tb.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_cmb_tb.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_cmb_tb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_cmb_tb.ImageOptions.Image = global::DraroFen.Properties.Resources.bottom_ico;
            this.sbtn_cmb_tb.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.sbtn_cmb_tb.Location = new System.Drawing.Point(765, 15);
            this.sbtn_cmb_tb.Name = "sbtn_cmb_tb";
            this.sbtn_cmb_tb.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_cmb_tb.Size = new System.Drawing.Size(200, 40);
            this.sbtn_cmb_tb.TabIndex = 4;
            this.sbtn_cmb_tb.Text = "Export params";
            this.sbtn_cmb_tb.Click += new System.EventHandler(this.sbtn_cmb_tb_Click);
            // 
            // sbtn_save
            // 
            this.sbtn_save.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_save.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_save.Appearance.Options.UseBackColor = true;
            this.sbtn_save.Appearance.Options.UseFont = true;
            this.sbtn_save.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_save.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_save.BackgroundImage = global::DraroFen.Properties.Resources.btn_border2_long;
            this.sbtn_save.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.sbtn_save.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_save.Location = new System.Drawing.Point(985, 15);
            this.sbtn_save.Name = "sbtn_save";
            this.sbtn_save.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_save.Size = new System.Drawing.Size(159, 40);
            this.sbtn_save.TabIndex = 5;
            this.sbtn_save.Text = "Enregistrer";
            this.sbtn_save.Click += new System.EventHandler(this.sbtn_save_Click);
            // 
            // sbtn_reset
            // 
            this.sbtn_reset.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_reset.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_reset.Appearance.Options.UseBackColor = true;
            this.sbtn_reset.Appearance.Options.UseFont = true;
            this.sbtn_reset.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_reset.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_reset.BackgroundImage = global::DraroFen.Properties.Resources.btn_border2_long;
            this.sbtn_reset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.sbtn_reset.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_reset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_reset.Location = new System.Drawing.Point(1160, 15);
            this.sbtn_reset.Name = "sbtn_reset";
            this.sbtn_reset.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_reset.Size = new System.Drawing.Size(159, 40);
            this.sbtn_reset.TabIndex = 6;
            this.sbtn_reset.Text = "Réinitialiser";
            this.sbtn_reset.Click += new System.EventHandler(this.sbtn_reset_Click);
            // 
            // sbtn_language
            // 
            this.sbtn_language.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_language.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_language.Appearance.Options.UseBackColor = true;
            this.sbtn_language.Appearance.Options.UseFont = true;
            this.sbtn_language.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_language.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_language.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_language.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_language.ImageOptions.Image = global::DraroFen.Properties.Resources.bottom_ico;
            this.sbtn_language.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.sbtn_language.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtn_language.Location = new System.Drawing.Point(1340, 15);
            this.sbtn_language.Name = "sbtn_language";
            this.sbtn_language.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_language.Size = new System.Drawing.Size(150, 40);
            this.sbtn_language.TabIndex = 7;
            this.sbtn_language.Text = "Français";
            this.sbtn_language.Click += new System.EventHandler(this.sbtn_language_Click);
            this.sbtn_language.TextChanged += new System.EventHandler(this.sbtn_language_TextChanged);
            // 
            // p_menu
            // 
            this.p_menu.Appearance.BackColor = System.Drawing.Color.White;
            this.p_menu.Appearance.Options.UseBackColor = true;
            this.p_menu.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.p_menu.Controls.Add(this.sbtn_menu_flag);
            this.p_menu.Controls.Add(this.sbtn_menu1);
            this.p_menu.Controls.Add(this.sbtn_menu2);
            this.p_menu.Controls.Add(this.sbtn_menu3);
            this.p_menu.Controls.Add(this.sbtn_menu4);
            this.p_menu.Controls.Add(this.sbtn_menu5);
            this.p_menu.Controls.Add(this.sbtn_menu6);
            this.p_menu.Controls.Add(this.sbtn_menu7);
            this.p_menu.Controls.Add(this.btn_webUrl);
            this.p_menu.Controls.Add(this.linkLabel1);
            this.p_menu.Dock = System.Windows.Forms.DockStyle.Left;
            this.p_menu.Location = new System.Drawing.Point(0, 110);
            this.p_menu.Name = "p_menu";
            this.p_menu.Size = new System.Drawing.Size(210, 850);
            this.p_menu.TabIndex = 2;
            // 
            // sbtn_menu1
            // 
            this.sbtn_menu1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu1.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_menu1.Appearance.Options.UseBackColor = true;
            this.sbtn_menu1.Appearance.Options.UseFont = true;
            this.sbtn_menu1.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu1.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_menu1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_menu1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_menu1.Location = new System.Drawing.Point(11, 6);
            this.sbtn_menu1.Name = "sbtn_menu1";
            this.sbtn_menu1.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_menu1.Size = new System.Drawing.Size(190, 60);
            this.sbtn_menu1.TabIndex = 0;
            this.sbtn_menu1.Tag = "首页";
            this.sbtn_menu1.Text = "Accueil";
            this.sbtn_menu1.Click += new System.EventHandler(this.sbtn_menu_Click);
            this.sbtn_menu1.MouseEnter += new System.EventHandler(this.sbtn_menu_MouseEnter);
            // 
            // sbtn_menu2
            // 
            this.sbtn_menu2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu2.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_menu2.Appearance.Options.UseBackColor = true;
            this.sbtn_menu2.Appearance.Options.UseFont = true;
            this.sbtn_menu2.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu2.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_menu2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_menu2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_menu2.Location = new System.Drawing.Point(11, 72);
            this.sbtn_menu2.Name = "sbtn_menu2";
            this.sbtn_menu2.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_menu2.Size = new System.Drawing.Size(190, 60);
            this.sbtn_menu2.TabIndex = 1;
            this.sbtn_menu2.Tag = "一般设置";
            this.sbtn_menu2.Text = "Réglages généraux";
            this.sbtn_menu2.Click += new System.EventHandler(this.sbtn_menu_Click);
            this.sbtn_menu2.MouseEnter += new System.EventHandler(this.sbtn_menu_MouseEnter);
            // 
            // sbtn_menu3
            // 
            this.sbtn_menu3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu3.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_menu3.Appearance.Options.UseBackColor = true;
            this.sbtn_menu3.Appearance.Options.UseFont = true;
            this.sbtn_menu3.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu3.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_menu3.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_menu3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_menu3.Location = new System.Drawing.Point(11, 138);
            this.sbtn_menu3.Name = "sbtn_menu3";
            this.sbtn_menu3.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_menu3.Size = new System.Drawing.Size(190, 60);
            this.sbtn_menu3.TabIndex = 2;
            this.sbtn_menu3.Tag = "油门控制";
            this.sbtn_menu3.Text = "Contrôle des gaz";
            this.sbtn_menu3.Click += new System.EventHandler(this.sbtn_menu_Click);
            this.sbtn_menu3.MouseEnter += new System.EventHandler(this.sbtn_menu_MouseEnter);
            // 
            // sbtn_menu4
            // 
            this.sbtn_menu4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu4.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_menu4.Appearance.Options.UseBackColor = true;
            this.sbtn_menu4.Appearance.Options.UseFont = true;
            this.sbtn_menu4.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu4.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_menu4.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_menu4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_menu4.Location = new System.Drawing.Point(11, 204);
            this.sbtn_menu4.Name = "sbtn_menu4";
            this.sbtn_menu4.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_menu4.Size = new System.Drawing.Size(190, 60);
            this.sbtn_menu4.TabIndex = 3;
            this.sbtn_menu4.Tag = "刹车控制";
            this.sbtn_menu4.Text = "Contrôle du frein";
            this.sbtn_menu4.Click += new System.EventHandler(this.sbtn_menu_Click);
            this.sbtn_menu4.MouseEnter += new System.EventHandler(this.sbtn_menu_MouseEnter);
            // 
            // sbtn_menu5
            // 
            this.sbtn_menu5.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu5.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_menu5.Appearance.Options.UseBackColor = true;
            this.sbtn_menu5.Appearance.Options.UseFont = true;
            this.sbtn_menu5.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu5.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_menu5.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_menu5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_menu5.Location = new System.Drawing.Point(11, 270);
            this.sbtn_menu5.Name = "sbtn_menu5";
            this.sbtn_menu5.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_menu5.Size = new System.Drawing.Size(190, 60);
            this.sbtn_menu5.TabIndex = 4;
            this.sbtn_menu5.Tag = "进角";
            this.sbtn_menu5.Text = "Angle d'avance";
            this.sbtn_menu5.Click += new System.EventHandler(this.sbtn_menu_Click);
            this.sbtn_menu5.MouseEnter += new System.EventHandler(this.sbtn_menu_MouseEnter);
            // 
            // sbtn_menu6
            // 
            this.sbtn_menu6.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu6.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_menu6.Appearance.Options.UseBackColor = true;
            this.sbtn_menu6.Appearance.Options.UseFont = true;
            this.sbtn_menu6.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu6.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_menu6.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_menu6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_menu6.Location = new System.Drawing.Point(11, 336);
            this.sbtn_menu6.Name = "sbtn_menu6";
            this.sbtn_menu6.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_menu6.Size = new System.Drawing.Size(190, 60);
            this.sbtn_menu6.TabIndex = 5;
            this.sbtn_menu6.Tag = "数据记录";
            this.sbtn_menu6.Text = "Enregistrement";
            this.sbtn_menu6.Click += new System.EventHandler(this.sbtn_menu_Click);
            this.sbtn_menu6.MouseEnter += new System.EventHandler(this.sbtn_menu_MouseEnter);
            // 
            // sbtn_menu7
            // 
            this.sbtn_menu7.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu7.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_menu7.Appearance.Options.UseBackColor = true;
            this.sbtn_menu7.Appearance.Options.UseFont = true;
            this.sbtn_menu7.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_menu7.AppearanceHovered.Options.UseBackColor = true;
            this.sbtn_menu7.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_menu7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_menu7.Location = new System.Drawing.Point(11, 402);
            this.sbtn_menu7.Name = "sbtn_menu7";
            this.sbtn_menu7.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.sbtn_menu7.Size = new System.Drawing.Size(190, 60);
            this.sbtn_menu7.TabIndex = 6;
            this.sbtn_menu7.Tag = "固件更新";
            this.sbtn_menu7.Text = "Mise à jour firmware";
            this.sbtn_menu7.Click += new System.EventHandler(this.sbtn_menu_Click);
            this.sbtn_menu7.MouseEnter += new System.EventHandler(this.sbtn_menu_MouseEnter);
            // 
            // sbtn_menu_flag
            // 
            this.sbtn_menu_flag.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(124)))), ((int)(((byte)(0)))));
            this.sbtn_menu_flag.Appearance.Options.UseBackColor = true;
            this.sbtn_menu_flag.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sbtn_menu_flag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn_menu_flag.Location = new System.Drawing.Point(-1, 18);
            this.sbtn_menu_flag.Name = "sbtn_menu_flag";
            this.sbtn_menu_flag.Size = new System.Drawing.Size(6, 36);
            this.sbtn_menu_flag.TabIndex = 10;
            // 
            // btn_webUrl
            // 
            this.btn_webUrl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_webUrl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_webUrl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_webUrl.Location = new System.Drawing.Point(7, 794);
            this.btn_webUrl.Name = "btn_webUrl";
            this.btn_webUrl.Size = new System.Drawing.Size(194, 40);
            this.btn_webUrl.TabIndex = 11;
            this.btn_webUrl.Text = "www.rc-esc.example";
            this.btn_webUrl.UseVisualStyleBackColor = true;
            this.btn_webUrl.Click += new System.EventHandler(this.btn_webUrl_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.Location = new System.Drawing.Point(7, 765);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(120, 17);
            this.linkLabel1.TabIndex = 12;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Site officiel";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // p_group_sb
            // 
            this.p_group_sb.Appearance.BackColor = System.Drawing.Color.White;
            this.p_group_sb.Appearance.Options.UseBackColor = true;
            this.p_group_sb.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.p_group_sb.Location = new System.Drawing.Point(225, 95);
            this.p_group_sb.Name = "p_group_sb";
            this.p_group_sb.Size = new System.Drawing.Size(148, 98);
            this.p_group_sb.TabIndex = 3;
            this.p_group_sb.Visible = false;
            // 
            // p_group_model
            // 
            this.p_group_model.Appearance.BackColor = System.Drawing.Color.White;
            this.p_group_model.Appearance.Options.UseBackColor = true;
            this.p_group_model.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.p_group_model.Controls.Add(this.simpleButton11);
            this.p_group_model.Location = new System.Drawing.Point(575, 95);
            this.p_group_model.Name = "p_group_model";
            this.p_group_model.Size = new System.Drawing.Size(200, 144);
            this.p_group_model.TabIndex = 4;
            this.p_group_model.Visible = false;
            // 
            // simpleButton11
            // 
            this.simpleButton11.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.simpleButton11.Appearance.Options.UseFont = true;
            this.simpleButton11.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.simpleButton11.AppearanceHovered.Options.UseBackColor = true;
            this.simpleButton11.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButton11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButton11.Location = new System.Drawing.Point(3, 3);
            this.simpleButton11.Name = "simpleButton11";
            this.simpleButton11.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.simpleButton11.Size = new System.Drawing.Size(143, 40);
            this.simpleButton11.TabIndex = 0;
            this.simpleButton11.Text = "Mode 1";
            this.simpleButton11.Click += new System.EventHandler(this.simpleButton11_Click);
            // 
            // p_group_tb
            // 
            this.p_group_tb.Appearance.BackColor = System.Drawing.Color.White;
            this.p_group_tb.Appearance.Options.UseBackColor = true;
            this.p_group_tb.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.p_group_tb.Location = new System.Drawing.Point(770, 95);
            this.p_group_tb.Name = "p_group_tb";
            this.p_group_tb.Size = new System.Drawing.Size(200, 98);
            this.p_group_tb.TabIndex = 5;
            this.p_group_tb.Visible = false;
            // 
            // p_group_lang
            // 
            this.p_group_lang.Appearance.BackColor = System.Drawing.Color.White;
            this.p_group_lang.Appearance.Options.UseBackColor = true;
            this.p_group_lang.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.p_group_lang.Location = new System.Drawing.Point(1345, 95);
            this.p_group_lang.Name = "p_group_lang";
            this.p_group_lang.Size = new System.Drawing.Size(148, 95);
            this.p_group_lang.TabIndex = 6;
            this.p_group_lang.Visible = false;
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // hideTimer
            // 
            this.hideTimer.Interval = 300;
            this.hideTimer.Tick += new System.EventHandler(this.hideTimer_Tick);
            // 
            // checkMouseTimer
            // 
            this.checkMouseTimer.Interval = 1000;
            this.checkMouseTimer.Tick += new System.EventHandler(this.checkMouseTimer_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            // 
            // backgroundWorker3
            // 
            this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.ClientSize = new System.Drawing.Size(1508, 960);
            this.Controls.Add(this.p_group_lang);
            this.Controls.Add(this.p_group_tb);
            this.Controls.Add(this.p_group_model);
            this.Controls.Add(this.p_group_sb);
            this.Controls.Add(this.p_menu);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.p_Head);
            this.IsMdiContainer = true;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LORLEDEX USB Link";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.SizeChanged += new System.EventHandler(this.FrmMain_SizeChanged);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.p_Head)).EndInit();
            this.p_Head.ResumeLayout(false);
            this.p_Head.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.p_menu)).EndInit();
            this.p_menu.ResumeLayout(false);
            this.p_menu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p_group_sb)).EndInit();
            this.p_group_sb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.p_group_model)).EndInit();
            this.p_group_model.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.p_group_tb)).EndInit();
            this.p_group_tb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.p_group_lang)).EndInit();
            this.p_group_lang.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
