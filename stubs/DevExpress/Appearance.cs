// Stand-in for DevExpress (no registry serves it): the appearance objects, look-and-feel and small
// enums the installer's designers set, on plain System.Windows.Forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True = 0,
        False = 1,
        Default = 2
    }

    public enum VertAlignment
    {
        Default = 0,
        Top = 1,
        Center = 2,
        Bottom = 3
    }

    public class TextOptions
    {
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject _owner;
        private bool _useFont;
        private bool _useForeColor;
        private bool _useBackColor;

        internal AppearanceOptions(AppearanceObject owner)
        {
            _owner = owner;
        }

        public bool UseFont { get => _useFont; set { _useFont = value; _owner.Apply(); } }
        public bool UseForeColor { get => _useForeColor; set { _useForeColor = value; _owner.Apply(); } }
        public bool UseBackColor { get => _useBackColor; set { _useBackColor = value; _owner.Apply(); } }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>
    /// Font and colours of a control; each takes effect on the control once its Use... option is
    /// set.
    /// </summary>
    public class AppearanceObject
    {
        private readonly Control _control;
        private Font _font;
        private Color _foreColor;
        private Color _backColor;

        public AppearanceObject(Control control = null)
        {
            _control = control;
            Options = new AppearanceOptions(this);
        }

        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get => _font; set { _font = value; Apply(); } }
        public Color ForeColor { get => _foreColor; set { _foreColor = value; Apply(); } }
        public Color BackColor { get => _backColor; set { _backColor = value; Apply(); } }
        public Color BorderColor { get; set; }

        internal void Apply()
        {
            if (_control == null) return;
            if (Options.UseFont && _font != null) _control.Font = _font;
            if (Options.UseForeColor && !_foreColor.IsEmpty) _control.ForeColor = _foreColor;
            if (Options.UseBackColor && !_backColor.IsEmpty) _control.BackColor = _backColor;
        }
    }

    /// <summary>
    /// Shows the ToolTip texts of the controls it is given.
    /// </summary>
    public class ToolTipController : System.ComponentModel.Component
    {
        private readonly ToolTip _toolTip;

        public ToolTipController(System.ComponentModel.IContainer container)
        {
            _toolTip = new ToolTip(container);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public int AutoPopDelay
        {
            get => _toolTip.AutoPopDelay;
            set => _toolTip.AutoPopDelay = Math.Min(value, short.MaxValue);
        }

        internal void SetToolTip(Control control, string text) => _toolTip.SetToolTip(control, text);
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public Color SkinMaskColor { get; set; }
        public Color SkinMaskColor2 { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        NoBorder = 0,
        Simple = 1,
        Default = 7
    }

    public enum CameraMenuItemVisibility
    {
        Auto = 0,
        Always = 1,
        Never = 2
    }

    public enum PictureSizeMode
    {
        Clip = 0,
        Stretch = 1,
        Zoom = 2
    }

    public enum CheckStyles
    {
        Standard = 0,
        Radio = 1
    }

    public enum ButtonPredefines
    {
        Combo = 0
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }

    public class EditorButtonCollection : System.Collections.Generic.List<EditorButton>
    {
    }
}
