// Stand-in for DevExpress WinForms (a paid library no package registry here serves):
// SimpleButton, PanelControl and LabelControl on plain WinForms controls, with only the
// members this program calls; Appearance and ImageOptions are applied to the control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum SvgImageColorizationMode { Default, None, Full, CommonPalette }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum PaintStyles { Default, Light }
}

namespace DevExpress.XtraEditors
{
    public enum ImageAlignToText { None, LeftCenter, RightCenter, TopCenter, BottomCenter }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class SimpleButtonImageOptions
    {
        private readonly SimpleButton owner;
        private Image image;
        private ImageAlignToText imageToTextAlignment;

        internal SimpleButtonImageOptions(SimpleButton owner) { this.owner = owner; }

        public Image Image
        {
            get { return image; }
            set { image = value; owner.Image = value; }
        }

        public ImageAlignToText ImageToTextAlignment
        {
            get { return imageToTextAlignment; }
            set
            {
                imageToTextAlignment = value;
                owner.TextImageRelation = value == ImageAlignToText.RightCenter ? TextImageRelation.TextBeforeImage : TextImageRelation.ImageBeforeText;
            }
        }

        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }
    }

    public class SimpleButton : Button
    {
        private Color hoverBack = Color.Empty;

        public SimpleButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 1;
            ImageOptions = new SimpleButtonImageOptions(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public SimpleButtonImageOptions ImageOptions { get; }

        private PaintStyles paintStyle;
        public PaintStyles PaintStyle
        {
            get { return paintStyle; }
            set { paintStyle = value; if (value == PaintStyles.Light) FlatAppearance.BorderSize = 0; }
        }

        private BorderStyles borderStyle;
        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; if (value == BorderStyles.NoBorder) FlatAppearance.BorderSize = 0; }
        }

        public BorderStyles ButtonStyle
        {
            get { return BorderStyle; }
            set { BorderStyle = value; }
        }

        /// <summary>
        /// Setting this has no effect in this stub, unlike DevExpress, where true makes the button
        /// render HTML-like tags in its text.
        /// </summary>
        public bool AllowHtmlString { get; set; }

        protected override void OnCreateControl()
        {
            Apply(this, Appearance);
            base.OnCreateControl();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Apply(this, Appearance);
            if (AppearanceHovered.Options.UseBackColor)
            {
                FlatAppearance.MouseOverBackColor = AppearanceHovered.BackColor == Color.Transparent ? BackColor : AppearanceHovered.BackColor;
            }
            base.OnPaint(pevent);
        }

        /// <summary>
        /// Only Font, BackColor and ForeColor reach the control in this stub, and only when their
        /// Use flags are set. Text alignment and gradient settings in a button's Appearance are
        /// ignored here, whereas DevExpress applies them.
        /// </summary>
        internal static void Apply(Control c, AppearanceObject a)
        {
            if (a.Options.UseFont && a.Font != null && !a.Font.Equals(c.Font)) c.Font = a.Font;
            if (a.Options.UseBackColor && c.BackColor != a.BackColor) c.BackColor = a.BackColor;
            if (a.Options.UseForeColor && c.ForeColor != a.ForeColor) c.ForeColor = a.ForeColor;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        private BorderStyles borderStyle;
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }

        public void EndInit() { SimpleButton.Apply(this, Appearance); }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            SimpleButton.Apply(this, Appearance);
            if (Appearance.Options.UseBackColor && !Appearance.BackColor2.IsEmpty && ClientRectangle.Width > 0 && ClientRectangle.Height > 0)
            {
                using (var brush = new LinearGradientBrush(ClientRectangle, Appearance.BackColor, Appearance.BackColor2, Appearance.GradientMode))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
                return;
            }
            base.OnPaintBackground(e);
        }
    }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// This is ignored in this stub, unlike DevExpress, where true renders HTML-like tags in
        /// the label text.
        /// </summary>
        public bool AllowHtmlString { get; set; }

        private LabelAutoSizeMode autoSizeMode;
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }

        public LabelControl()
        {
            AutoSize = true;
            BackColor = Color.Transparent;
        }

        protected override void OnCreateControl()
        {
            SimpleButton.Apply(this, Appearance);
            base.OnCreateControl();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SimpleButton.Apply(this, Appearance);
            if (Appearance.Options.UseTextOptions && Appearance.TextOptions.HAlignment == HorzAlignment.Center) TextAlign = ContentAlignment.TopCenter;
            base.OnPaint(e);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// This is an empty class in this stub, whereas the DevExpress ribbon page has members such as
    /// Text and Groups.
    /// </summary>
    public class RibbonPage { }
}
