/*
 * Shows a caption, an editable text box and a unit on one row, and marks the row as selected with
 * a coloured background while either the caption label or the text box has focus. When
 * EditBehavior is Click, Return or Escape raises Click. Otherwise, if the control is not
 * read-only, they move focus between the caption label and the text box and raise EditModeChanged
 * with Toggle. Editing is not kept in a field: IsEditing is whether the text box has focus, and
 * IsSelected is whether either part has it. Each focus gain or loss on the control or either part
 * recolours the row and raises SelectionChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public partial class SelectableTextControl : UserControl, ISelectableEditControl
    {
        private const float DesignDpi = 96f;
        private Color selectedColor = Color.LightBlue;
        private Color unselectedColor = SystemColors.Window;
        private bool drawLine;
        private bool isReadOnly;
        /// <summary>
        /// EditText by default. Click turns Return and Escape into a Click event instead of moving
        /// focus.
        /// </summary>
        private EditBehaviors editBehavior = EditBehaviors.EditText;

        public enum EditBehaviors
        {
            Click,
            EditText
        }

        public event EventHandler<EditModeEventArgs> EditModeChanged;
        public event EventHandler SelectionChanged;


        public SelectableTextControl()
        {
            InitializeComponent();
            unitLabel.UseCompatibleTextRendering = true;

            SetFont();

            // Captures the designer BackColor so that deselecting restores it.
            unselectedColor = BackColor;
            TabStop = true;
            GotFocus += ControlGotFocus;
            LostFocus += ControlLostFocus;
            // The text box and the label also report focus and keys, since either can hold focus
            // while the row counts as selected.
            editControl.GotFocus += ControlGotFocus;
            editControl.LostFocus += ControlLostFocus;
            descriptionLabel.GotFocus += ControlGotFocus;
            descriptionLabel.LostFocus += ControlLostFocus;
            KeyDown += ControlKeyDown;
            editControl.KeyDown += ControlKeyDown;
            descriptionLabel.KeyDown += ControlKeyDown;
            Resize += HandleResize;

            // Clears the designer's placeholder unit text.
            unitLabel.Text = "";

            UpdateView();
        }

        /// <summary>
        /// サブコンポーネントでフォントをサイズを変更する必要があるため、指定サイズを描画上の値にする
        /// デザインだと親のフォントから自動的に継承されてしまうため、コンストラクタで明示的に設定する
        /// 
        /// </summary>
        private void SetFont()
        {
            using (var gGraph = CreateGraphics())
            {
                if (gGraph.DpiX >= 0)
                {
                    // Divides the 10 point size by the DPI ratio, so at 96 DPI it stays 10, and at
                    // 120 DPI the ratio is 1.25 and the font is 8 points. A negative DpiX falls
                    // back to 10 points.
                    var ratio = gGraph.DpiX / DesignDpi;
                    Font = new Font("Tahoma", 10 / ratio, FontStyle.Regular);
                }
                else
                {
                    Font = new Font("Tahoma", 10, FontStyle.Regular);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DrawLine)
            {
                using (var pen = new Pen(ForeColor, 1))
                {
                    // 左下から右下に線を引く
                    e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
                }
            }
        }

        /// <summary>
        /// With editControl anchored right, the caption keeps a 6 pixel gap before it. At width 242
        /// that is 125 - 6 = 119.
        /// </summary>
        private void HandleResize(object sender, EventArgs e)
        {
            // サイズが変わったときに、説明文のサイズを合わせる
            descriptionLabel.Width = editControl.Left - 6;
        }

        protected void OnEditModeChanged(EditModeEventArgs args)
        {
            // 編集状況が変わったことを通知
            if (EditModeChanged != null)
            {
                EditModeChanged.Invoke(this, args);
            }
        }

        protected void OnSelectedChanged(EventArgs args)
        {
            // 選択状況が変わったことを通知
            if (SelectionChanged != null)
            {
                SelectionChanged.Invoke(this, args);
            }
        }

        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            // 入力系のキー処理を行う
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                // EditBehaviorがクリック処理なら、イベント発火
                if (EditBehavior == EditBehaviors.Click)
                {
                    // The Click path runs even when IsReadOnly is true, and it raises no
                    // EditModeChanged.
                    OnClick(EventArgs.Empty);
                }
                else if (!IsReadOnly) // ReadOnlyならば、値の変更を無効化する
                {
                    // エディットコントロールにフォーカスがないならばエディットコントロールに、
                    // あるならば説明テキストにフォーカスを移す
                    if (!HasEditFocus)
                    {
                        editControl.Focus();
                    }
                    else
                    {
                        descriptionLabel.Focus();
                    }
                    // Toggle does not say which way editing went; IsEditing, which reads
                    // editControl.Focused, tells whether the text box now has focus.
                    OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.Toggle));
                }
            }
            else
            {
                e.Handled = false;
            }            
        }

        public EditBehaviors EditBehavior
        {
            get { return editBehavior; }
            set { editBehavior = value; }
        }

        private void ControlLostFocus(object sender, EventArgs e)
        {
            UpdateView();
            OnSelectedChanged(EventArgs.Empty);
        }

        private void ControlGotFocus(object sender, EventArgs e)
        {
            UpdateView();
            OnSelectedChanged(EventArgs.Empty);
        }

        private void UpdateView()
        {
            // Only the row and the caption change colour; the text box keeps its own background.
            if (HasSelectFocus)
            {
                BackColor = selectedColor;
                descriptionLabel.BackColor = selectedColor;                
            }
            else
            {
                BackColor = unselectedColor;
                descriptionLabel.BackColor = unselectedColor;
            }
        }

        private bool HasSelectFocus
        {
            // Focus on the UserControl itself does not count, only focus on one of its two parts.
            get { return descriptionLabel.Focused || editControl.Focused; }
        }

        private bool HasEditFocus
        {
            get { return editControl.Focused; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color SelectedColor
        {
            get { return selectedColor; }
            set { selectedColor = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                if (isReadOnly != value)
                {
                    // Moving focus to the caption first takes it out of the text box, so switching
                    // to read-only ends any editing before the box is disabled below.
                    if (!descriptionLabel.Focused)
                    {
                        descriptionLabel.Focus();
                    }
                    isReadOnly = value;
                    editControl.ForeColor = isReadOnly ? SystemColors.GrayText : SystemColors.ControlText;
                    editControl.Enabled = !isReadOnly;
                }
            }
        }

        public string Value
        {
            get { return editControl.Text; }
            // Assigns only on an actual change, so setting the same text leaves the box untouched.
            set { if (editControl.Text != value) editControl.Text = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        public string Unit
        {
            get { return unitLabel.Text; }
            set { unitLabel.Text = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        public string Caption
        {
            get { return descriptionLabel.Text; }
            set { descriptionLabel.Text = value; }
        }

        public bool DrawLine
        {
            get { return drawLine; }
            set
            {
                if (drawLine != value)
                {
                    drawLine = value;
                    // Refresh repaints immediately, so OnPaint adds or drops the bottom line.
                    Refresh();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsEditing
        {
            // There is no separate edit state, so editing ends whenever the text box loses focus
            // by any means.
            get { return HasEditFocus; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsSelected
        {
            get { return HasSelectFocus; }
        }
    }
}
