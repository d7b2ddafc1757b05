/*
 * Shows a caption, the description of the chosen option and a unit on one row, and lets the user
 * pick an option from a pop-up ActionMenuControl list. Options are kept as two parallel lists of
 * values and descriptions that share indices, and selectedIndex points into both. Return or Escape
 * opens the list unless the control is read-only. Clicking an item sets SelectedIndex, which
 * refreshes the shown text, and closing the list disposes it and raises EditModeChanged with
 * EndEdit. Selection follows focus on the caption label, and each focus change recolours the row
 * and raises SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public partial class SelectableOptionControl : UserControl, ISelectableEditControl
    {
        private const float DesignDpi = 96f;
        /// <summary>
        /// Descriptions run parallel to options: index i in one list belongs to index i in the
        /// other, and AddOption, RemoveOption and Clear keep this by changing both lists together.
        /// </summary>
        private readonly List<string> optionDescriptions = new List<string>();
        private readonly List<Object> options = new List<Object>();
        private Color selectedColor = Color.LightBlue;
        private readonly Color unselectedColor = SystemColors.Window;
        private bool drawLine;
        private bool isReadOnly;
        /// <summary>
        /// -1 means nothing is chosen. The field can point past the end after options are removed,
        /// so reads go through SelectedIndex, which checks it against the current count.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// Non-null only while the drop-down list is open; IsEditing is derived from it.
        /// </summary>
        private ActionMenuControl optionListControl;
        public event EventHandler<EditModeEventArgs> EditModeChanged;
        public event EventHandler SelectionChanged;


        public SelectableOptionControl()
        {
            InitializeComponent();
            unitLabel.UseCompatibleTextRendering = true;
            // Captures the designer BackColor so that deselecting restores it rather than the
            // field's initial value.
            unselectedColor = BackColor;
            TabStop = true;
            GotFocus += ControlGotFocus;
            LostFocus += ControlLostFocus;
            // Focus and key handlers are also attached to the caption label, because IsSelected
            // follows the label's focus and keys pressed while it has focus must open the list
            // too.
            descriptionLabel.GotFocus += ControlGotFocus;
            descriptionLabel.LostFocus += ControlLostFocus;
            KeyDown += ControlKeyDown;
            descriptionLabel.KeyDown += ControlKeyDown;
            Resize += HandleResize;

            // Applies the initial colours and sets the text for no selection, which replaces the
            // designer's placeholder "0" with an empty string.
            UpdateView();
        }

        /// <summary>
        /// サブコンポーネントでフォントをサイズを変更する必要があるため、指定サイズを描画上の値にする
        /// デザインだと親のフォントから自動的に継承されてしまうため、コンストラクタで明示的に設定する
        /// 
        /// </summary>
        private void SetFont()
        {
            // Divides the 10 point size by the DPI ratio, so at 144 DPI the ratio is 1.5 and the
            // font becomes about 6.67 points. A negative DpiX falls back to 10 points.
            using (var gGraph = CreateGraphics())
            {
                if (gGraph.DpiX >= 0)
                {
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
            // DrawLine's setter calls Refresh, so toggling it repaints at once with or without
            // this line.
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
        /// editControl and unitLabel are anchored to the right, so they move on resize, and the
        /// label keeps a 6 pixel gap before editControl. At the designer width of 242,
        /// editControl.Left is 125 and the label gets 119, its designer width.
        /// </summary>
        private void HandleResize(object sender, EventArgs e)
        {
            // サイズが変わったときに、説明文のサイズを合わせる
            descriptionLabel.Width = editControl.Left - 6;
        }

        private void HandleOptionsClosed(object sender, EventArgs e)
        {
            // 編集モードを止める
            optionListControl.Dispose();
            // Cleared before the event is raised, so handlers already see IsEditing as false.
            optionListControl = null;

            OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.EndEdit));
        }

        protected void OnEditModeChanged(EditModeEventArgs args)
        {
            // Rejects null so handlers never receive a null argument.
            if(args == null) {
                throw new ArgumentNullException("args");
            }
                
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
                // ReadOnlyならば、オプション値の変更を無効化する
                if (!IsReadOnly)
                {
                    // ShowDropDown returns without creating a list when there are no options, so
                    // StartEdit is raised only if a list was actually created.
                    ShowDropDown();
                    if (IsEditing)
                    {
                        OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.StartEdit));
                    }
                }
            }
            else
            {
                e.Handled = false;
            }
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
            if (IsSelected)
            {
                BackColor = selectedColor;
                descriptionLabel.BackColor = selectedColor;
            }
            else
            {
                BackColor = unselectedColor;
                descriptionLabel.BackColor = unselectedColor;
            }

            var index = SelectedIndex;
            editControl.Text = index < 0 ? string.Empty : optionDescriptions[index];
        }

        private void ShowDropDown()
        {
            // A list that is still open is disposed and replaced, so only one list is held at a
            // time.
            if(optionListControl != null) {
                optionListControl.Dispose();
                optionListControl = null;
            }

            // With no options, optionListControl stays null and IsEditing stays false.
            if(!options.Any()) {
                return;
            }

            optionListControl = new ActionMenuControl();
            
            // ドロップダウンの内容をセットする
            ActionMenuItem defaultItem = null;
            for(int i = 0; i < options.Count; i++) {
                // Copies the loop variable because a C# for-loop variable is one variable shared
                // by every iteration. Without the copy, every item's Click would see the final
                // value of i, which is options.Count.
                var selected = i;
                var item = optionListControl.CreateItem(optionDescriptions[i]);
                item.Click += delegate(object sender, EventArgs args) { 
                  SelectedIndex = selected;
                };
                optionListControl.ActionMenuItems.Add(item);
                // Remembers the item of the current selection so it is highlighted after the list
                // is shown. With no selection, defaultItem stays null.
                if(i == SelectedIndex) {
                    defaultItem = item;
                }
            }

            optionListControl.MenuClosed += HandleOptionsClosed;
            var location = UIConfiguration.TerminalPointToScreen(this, new Point(0, 0)); 
            // The working area starts at the screen point that
            // UIConfiguration.TerminalPointToScreen gives for this control's origin, and it has
            // the configured screen size.
            var workingArea = new Rectangle(location.X, location.Y, UIConfiguration.ScreenSize.Width, UIConfiguration.ScreenSize.Height);
            // The list is placed 3 pixels right of editControl's left edge and lower by 12 plus
            // half of 25 pixels per item, in integer arithmetic. For example, 3 items give 12 + 75
            // / 2 = 12 + 37 = 49.
            optionListControl.Show(editControl.PointToScreen(new Point(3, 12 + optionListControl.ActionMenuItems.Count * 25 / 2)), workingArea);
            optionListControl.SelectedItem = defaultItem;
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
                // Only a real change moves focus to the caption label. When the label was not
                // already focused, that focus change runs ControlGotFocus, which recolours the row
                // and raises SelectionChanged.
                if (isReadOnly != value)
                {
                    if (!descriptionLabel.Focused)
                    {
                        descriptionLabel.Focus();
                    }
                    isReadOnly = value;
                    editControl.ForeColor = isReadOnly ? SystemColors.GrayText : SystemColors.WindowText;
                }
            }
        }

        public void AddOption(String description, Object option)
        {
            // A null description is stored as an empty string, so UpdateView and the list items
            // always get text.
            optionDescriptions.Add(description ?? string.Empty);
            options.Add(option);
        }

        public void RemoveOption(Object option)
        {
            // Only the first option that matches through IndexOf is removed, and its description
            // at the same index is removed with it.
            var index = options.IndexOf(option);
            if(index >= 0) {
                options.RemoveAt(index);
                optionDescriptions.RemoveAt(index);
            }
        }

        public void Clear()
        {
            options.Clear();
            optionDescriptions.Clear();
        }

        public Object SelectedValue
        {
            get {
                var index = SelectedIndex;
                // -1 from SelectedIndex covers both no selection and a stale index after the
                // options shrank.
                if(index < 0) {
                    return null;
                }
                
                return options[index];
            }

            set
            {
                // A value not in the list, including null unless null was added, gives -1 and
                // clears the selection.
                SelectedIndex = options.IndexOf(value);
            }
        }

        public int SelectedIndex
        {
            get
            {
                // For example, with selectedIndex 3 and two options left after RemoveOption, this
                // returns -1 even though the field still holds 3.
                if(selectedIndex < 0 || selectedIndex >= options.Count) {
                    return -1;
                }
                return selectedIndex;
            }

            set
            {
                // Out-of-range values, such as 5 with three options, are stored as -1 rather than
                // rejected. The view is refreshed either way, but SelectionChanged is not raised
                // here.
                if(value < 0 || value >= options.Count) {
                    value = -1;
                }

                selectedIndex = value;
                UpdateView();
            }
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
                    Refresh();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsEditing
        {
            // True exactly while the drop-down list object exists, from ShowDropDown until
            // HandleOptionsClosed.
            get { return optionListControl != null; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsSelected
        {
            // Selection follows focus on the caption label only, not on editControl, whose TabStop
            // is off.
            get { return descriptionLabel.Focused; }
        }
    }
}
