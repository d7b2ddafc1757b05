/*
 * Wraps an owner-drawn, drop-down-list ComboBox so that each entry is a ColoredListBoxItem drawn
 * in its own text color. The control keeps its own list of items, while the inner ComboBox holds
 * only each item's text. Every add, remove and clear changes both, so an index in one names the
 * same entry in the other. Item property changes and selection changes both repaint the ComboBox,
 * and selection changes are passed on through this control's own SelectedIndexChanged event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace Brimerel.GCMS.Controls
{
    public class ColoredComboBox : UserControl
    {
        #region Private fields

        /// <summary>
        /// Kept in the same order as comboBox.Items; SelectedItem and the draw handler read it by
        /// the ComboBox's index, so any change here must make the same change there.
        /// </summary>
        readonly List<ColoredListBoxItem> _items = new List<ColoredListBoxItem>();
        
        #endregion

        #region Public & protected members

        public ColoredComboBox()
        {
            // Creates the inner comboBox and wires its draw and selection handlers, so it has to
            // run before anything touches comboBox.
            InitializeComponent();

            HighLightColor = Color.FromArgb(235, 237, 249);
            InActiveColor = System.Drawing.SystemColors.Control;
        }

        public event EventHandler SelectedIndexChanged;

        public Color HighLightColor { get; set; }

        public Color InActiveColor { get; set; }

        public void RemoveItem(string text)
        {
            // Iterates over a copy and removes only the first item whose Text matches exactly
            // (case-sensitive), at the same index in both lists; with no match nothing changes.
            foreach (var item in _items.ToArray())
            {
                if (item.Text.Equals(text))
                {
                    var idx = _items.IndexOf(item);
                    item.PropertyChanged -= item_PropertyChanged;
                    _items.RemoveAt(idx);
                    comboBox.Items.RemoveAt(idx);
                    break;
                }
            }
        }

        public void ClearItems()
        {
            // Detaches every item's handler before dropping them, so cleared items no longer
            // repaint this control.
            foreach (var item in _items)
            {
                item.PropertyChanged -= item_PropertyChanged;
            }
            _items.Clear();
            comboBox.Items.Clear();
        }

        public void AddItem(ColoredListBoxItem item)
        {
            // Duplicate texts are accepted here; the ComboBox keeps the text as it was when added,
            // while drawing reads the item's current Text.
            item.PropertyChanged += item_PropertyChanged;
            _items.Add(item);
            comboBox.Items.Add(item.Text);
        }

        public IEnumerable<ColoredListBoxItem> Items
        {
            get { return _items; }
        }

        public int SelectedIndex
        {
            get { return comboBox.SelectedIndex; }
            set { comboBox.SelectedIndex = value; }
        }

        public ColoredListBoxItem SelectedItem
        {
            get
            {
                // Gives null when nothing is selected (index -1); otherwise the entry at the same
                // index, e.g. index 2 gives the third item added.
                ColoredListBoxItem item = null;
                var i = comboBox.SelectedIndex;
                if (i >= 0)
                {
                    item = _items[i];
                }
                return item;
            }
        }

        #endregion

        #region Private & internal members

        void comboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            e.DrawBackground();

            // The background is painted first, and an index of -1 leaves only that background.
            // When enabled, a selected row is filled with HighLightColor if the ComboBox has focus
            // and with Gainsboro if not. When disabled, every row is filled with InActiveColor.
            // Fills span from x 0 across the full ComboBox width, and the text is then drawn over
            // them in the item's Color.
            var isSelected = ((e.State & DrawItemState.Selected) > 0);
            // something wrong
            if (e.Index == -1) return;
            if (e.Bounds.Top < 0) return;
            var item = _items[e.Index];
            if (item == null) return;
            if (this.Enabled)
            {
                if (isSelected)
                {
                    if (comboBox.Focused)
                    {
                        using (var brush = new SolidBrush(HighLightColor))
                        {
                            e.Graphics.FillRectangle(brush, 0, e.Bounds.Top, comboBox.Width, e.Bounds.Height);
                        }
                    }
                    else
                    {
                        using (var brush = new SolidBrush(Color.Gainsboro))
                        {
                            e.Graphics.FillRectangle(brush, 0, e.Bounds.Top, comboBox.Width, e.Bounds.Height);
                        }
                    }
                }
            }
            else
            {
                using (var brush = new SolidBrush(InActiveColor))
                {
                    e.Graphics.FillRectangle(brush, 0, e.Bounds.Top, comboBox.Width, e.Bounds.Height);
                }
            }
            using (var brush = new System.Drawing.SolidBrush(item.Color))
            {
                e.Graphics.DrawString(item.Text, e.Font, brush, e.Bounds, StringFormat.GenericDefault);
            }
        }

        // fired when a property of an item changes
        void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Repaints so a changed Text, Color or Enabled state shows without re-adding the item.
            comboBox.Invalidate();
        }

        void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raises this control's event with itself as sender, then repaints so the selection
            // fill follows the new index.
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty);
            }
            comboBox.Invalidate();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColoredComboBox));
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            resources.ApplyResources(this.comboBox, "comboBox");
            this.comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Name = "comboBox";
            this.comboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_DrawItem);
            this.comboBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // ColoredComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox);
            this.Name = "ColoredComboBox";
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.ComboBox comboBox;
        private System.ComponentModel.IContainer components = null;
        #endregion

    }
}
