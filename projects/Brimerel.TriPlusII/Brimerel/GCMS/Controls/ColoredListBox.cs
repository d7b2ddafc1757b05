/*
 * Shows ColoredListBoxItem entries in an owner-drawn ListBox, each drawn in its item's color, with
 * a fill behind the selected row. A private list of items is kept index-for-index with the
 * ListBox's text entries, and a property change on any added item repaints the list. Unlike
 * ColoredComboBox, adding an item whose Text is already present is ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Brimerel.GCMS.Controls
{
    public class ColoredListBox : UserControl
    {
        #region Private fields

        /// <summary>
        /// Same order as listBox.Items; SelectedItem and listBox_DrawItem index into it with the
        /// ListBox's indexes.
        /// </summary>
        readonly List<ColoredListBoxItem> _items = new List<ColoredListBoxItem>();
        
        #endregion

        #region Public & protected members

        public ColoredListBox()
        {
            InitializeComponent();

            HighLightColor = Color.FromArgb(235, 237, 249);
        }

        public event EventHandler SelectedIndexChanged;

        public Color HighLightColor { get; set; }

        public void RemoveItem(string text)
        {
            // Only the first exact, case-sensitive Text match is removed, at the same index from
            // both lists.
            foreach (var item in _items.ToArray())
            {
                if (item.Text.Equals(text))
                {
                    var idx = _items.IndexOf(item);
                    item.PropertyChanged -= item_PropertyChanged;
                    _items.RemoveAt(idx);
                    listBox.Items.RemoveAt(idx);
                    break;
                }
            }
        }

        public void ClearItems()
        {
            foreach (var item in _items)
            {
                item.PropertyChanged -= item_PropertyChanged;
            }
            _items.Clear();
            listBox.Items.Clear();
        }

        public void AddItem(ColoredListBoxItem item)
        {
            // Rejects duplicates by exact, case-sensitive Text: adding a second item with an
            // existing Text leaves the list unchanged and the new item unsubscribed.
            var items = from i in _items where i.Text.Equals(item.Text) select i;

            if (items.Count() != 0)
                return;

            item.PropertyChanged += item_PropertyChanged;
            _items.Add(item);
            listBox.Items.Add(item.Text);
        }

        void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            listBox.Invalidate();
        }

        public IEnumerable<ColoredListBoxItem> Items
        {
            get { return _items; }
        }

        public int SelectedIndex
        {
            get { return listBox.SelectedIndex; }
            set { listBox.SelectedIndex = value; }
        }

        public ColoredListBoxItem SelectedItem
        {
            get
            {
                // Null when nothing is selected.
                ColoredListBoxItem item = null;
                var i = listBox.SelectedIndex;
                if (i >= 0)
                {
                    item = _items[i];
                }
                return item;
            }
        }

        #endregion

        #region Private & internal members

        void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raises this control's event with itself as sender, then repaints.
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty);
            }
            listBox.Invalidate();

        }

        void listBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            e.DrawBackground();

            // After the background, only a selected row gets a fill, in HighLightColor from x 0
            // across the full ListBox width; no disabled styling is drawn here, but a disabled
            // item's Color already comes back gray.
            var isSelected = ((e.State & DrawItemState.Selected) > 0);
            // something wrong
            if (e.Index == -1) return;
            if (e.Bounds.Top < 0) return;
            var item = _items[e.Index];
            if (item == null) return;
            if (isSelected)
            {
                using (var brush = new SolidBrush(HighLightColor))
                {
                    e.Graphics.FillRectangle(brush, 0, e.Bounds.Top, listBox.Width, e.Bounds.Height);
                }
            }
            using (var brush = new System.Drawing.SolidBrush(item.Color))
            {
                e.Graphics.DrawString(item.Text, e.Font, brush, e.Bounds, StringFormat.GenericDefault);
            }
        }

        #region Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColoredListBox));
            this.listBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBox
            // 
            resources.ApplyResources(this.listBox, "listBox");
            this.listBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox.FormattingEnabled = true;
            this.listBox.Name = "listBox";
            this.listBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_DrawItem);
            this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // ColoredListBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBox);
            this.DoubleBuffered = true;
            this.Name = "ColoredListBox";
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.ListBox listBox;
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
