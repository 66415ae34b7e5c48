// Stand-in for DevExpress.XtraEditors (no registry serves it): the editors the installer uses,
// each on the plain System.Windows.Forms control it resembles, with the members the installer
// calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        Default = 0,
        None = 1,
        Horizontal = 2,
        Vertical = 3
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject(this);
        }

        public new AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
        public LabelAutoSizeMode AutoSizeMode { get; set; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
        public DefaultBoolean ShowFocusRectangle { get; set; }

        public bool AllowFocus
        {
            get => GetStyle(ControlStyles.Selectable);
            set => SetStyle(ControlStyles.Selectable, value);
        }
    }

    /// <summary>
    /// A check box; with CheckStyle Radio it unchecks the other radios of its RadioGroupIndex.
    /// </summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }

        public object EditValue
        {
            get => Checked;
            set => Checked = value is bool b && b;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && Properties.CheckStyle == CheckStyles.Radio && Parent != null)
            {
                foreach (var other in Parent.Controls.OfType<CheckEdit>().Where(c => c != this &&
                             c.Properties.CheckStyle == CheckStyles.Radio && c.Properties.RadioGroupIndex == Properties.RadioGroupIndex))
                {
                    other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
        }
    }

    public class PictureEdit : PictureBox
    {
        private ToolTipController _toolTipController;
        private ToolTip _ownToolTip;

        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit(this);
        }

        public RepositoryItemPictureEdit Properties { get; }

        /// <summary>
        /// The picture, as an image or as image bytes.
        /// </summary>
        public object EditValue
        {
            get => Image;
            set => Image = value is byte[] bytes ? Image.FromStream(new System.IO.MemoryStream(bytes)) : value as Image;
        }

        public ToolTipController ToolTipController
        {
            get => _toolTipController;
            set => _toolTipController = value;
        }

        public string ToolTip
        {
            set
            {
                if (_toolTipController != null)
                {
                    _toolTipController.SetToolTip(this, value);
                    return;
                }
                (_ownToolTip ?? (_ownToolTip = new ToolTip())).SetToolTip(this, value);
            }
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; }

        public object EditValue
        {
            get => Text;
            set => Text = value?.ToString() ?? "";
        }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// Text set by the program while the user types keeps the caret where it was.
        /// </summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                var caret = SelectionStart + (value?.Length ?? 0) - base.Text.Length;
                base.Text = value;
                if (Focused) SelectionStart = Math.Max(0, Math.Min(caret, Text.Length));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    /// <summary>
    /// A drop-down list of the rows of Properties.DataSource. EditValue is the chosen row, or its
    /// ValueMember property when one is named; setting it raises EditValueChanged at once, and a
    /// new data source leaves it as it is.
    /// </summary>
    public class GridLookUpEdit : ComboBox
    {
        private object _editValue;
        private bool _updating;

        public GridLookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemGridLookUpEdit(this);
        }

        public RepositoryItemGridLookUpEdit Properties { get; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                ShowSelection();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void Rebind()
        {
            _updating = true;
            Items.Clear();
            foreach (var row in Properties.Rows) Items.Add(new Row(row, Properties.Display(row)));
            _updating = false;
            ShowSelection();
        }

        private void ShowSelection()
        {
            _updating = true;
            SelectedIndex = _editValue == null ? -1 : Items.Cast<Row>().ToList().FindIndex(r => Equals(Properties.KeyValue(r.Value), _editValue));
            _updating = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_updating) return;
            EditValue = SelectedIndex >= 0 ? Properties.KeyValue(((Row)Items[SelectedIndex]).Value) : null;
        }

        private class Row
        {
            private readonly string _text;

            public Row(object value, string text)
            {
                Value = value;
                _text = text;
            }

            public object Value { get; }
            public override string ToString() => _text;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor; the designers begin and end their initialization.
    /// </summary>
    public class RepositoryItem : ISupportInitialize
    {
        public bool AllowFocused { get; set; }
        public AppearanceObject Appearance { get; protected set; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckEdit _owner;

        public RepositoryItemCheckEdit(CheckEdit owner)
        {
            _owner = owner;
            Appearance = new AppearanceObject(owner);
        }

        public string Caption
        {
            get => _owner.Text;
            set => _owner.Text = value;
        }

        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private readonly PictureEdit _owner;

        public RepositoryItemPictureEdit(PictureEdit owner)
        {
            _owner = owner;
        }

        public PictureSizeMode SizeMode
        {
            get => _owner.SizeMode == PictureBoxSizeMode.Zoom ? PictureSizeMode.Zoom : PictureSizeMode.Clip;
            set => _owner.SizeMode = value == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom : value == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
        }

        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public string NullText { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextEdit _owner;

        public RepositoryItemTextEdit(TextEdit owner)
        {
            _owner = owner;
            Appearance = new AppearanceObject(owner);
        }

        public char PasswordChar
        {
            get => _owner.PasswordChar;
            set => _owner.PasswordChar = value;
        }

        public bool UseSystemPasswordChar
        {
            get => _owner.UseSystemPasswordChar;
            set => _owner.UseSystemPasswordChar = value;
        }

        public int MaxLength
        {
            get => _owner.MaxLength;
            set => _owner.MaxLength = value;
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItem
    {
        private readonly GridLookUpEdit _owner;
        private object _dataSource;
        private string _displayMember;

        public RepositoryItemGridLookUpEdit(GridLookUpEdit owner)
        {
            _owner = owner;
            Appearance = new AppearanceObject(owner);
        }

        public object DataSource
        {
            get => _dataSource;
            set { _dataSource = value; _owner.Rebind(); }
        }

        public string DisplayMember
        {
            get => _displayMember;
            set { _displayMember = value; _owner.Rebind(); }
        }

        public string ValueMember { get; set; }
        public XtraGrid.Views.Grid.GridView View { get; set; }
        public Size PopupFormSize { get; set; }
        public bool PopupSizeable { get; set; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        internal IEnumerable<object> Rows => _dataSource is IEnumerable rows && !(_dataSource is BindingSource) ? rows.Cast<object>() : Enumerable.Empty<object>();

        private static object Member(object row, string member) =>
            row?.GetType().GetProperty(member)?.GetValue(row);

        internal string Display(object row) =>
            Convert.ToString(string.IsNullOrEmpty(_displayMember) ? row : Member(row, _displayMember));

        internal object KeyValue(object row) => string.IsNullOrEmpty(ValueMember) ? row : Member(row, ValueMember);

        /// <summary>
        /// The value of the row at that index, or null when there is no such row.
        /// </summary>
        public object GetKeyValue(int rowHandle)
        {
            var row = Rows.Skip(rowHandle).FirstOrDefault();
            return row == null ? null : KeyValue(row);
        }
    }
}
