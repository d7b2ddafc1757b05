/*
 * Models one menu entry with its text, enabled and visible flags, a tag, a Click event and a child
 * collection that makes it a submenu. ActionMenuPage.Show sets the item's Page, and Selected and
 * Paint both go through that page, so they work only for an item on a shown page. For an item with
 * children, Visible is derived from whether any child is visible, not from its own flag.
 * ActionMenuControl raises Click through OnClick when a leaf item is chosen.
 */
namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public class ActionMenuItem
    {
        private bool isGroupCaption;
        private object tag;
        private ActionMenuControl.ActionMenuPage page;
        /// <summary>
        /// Child entries; when any of them is visible, this item opens a submenu instead of raising
        /// Click.
        /// </summary>
        private readonly ActionMenuItemCollection items;

        private string text = string.Empty;
        private bool visible = true;

        // offset of the menuitem in the page (absolut y offset)
        private int layoutOffset = -1;

        /// <summary>
        /// Items start enabled, visible and with empty text, and each gets its own empty child
        /// collection.
        /// </summary>
        protected internal ActionMenuItem()
        {
            this.Enabled = true;
            this.items = new ActionMenuItemCollection();
        }

        public event EventHandler Click;

        protected internal void OnClick(EventArgs args)
        {
            if (Click != null)
                Click(this, args);
        }

        internal int LayoutOffset
        {
            get { return this.layoutOffset; }
            set { this.layoutOffset = value; }
        }
        
        internal ActionMenuControl.ActionMenuPage Page
        {
            get { return this.page; }

            set { this.page = value; }
        }

        public object Tag
        {
            get { return this.tag; }

            set { this.tag = value; }
        }

        public ActionMenuItemCollection MenuItems
        {
            get { return this.items; }
        }

        /// <summary>
        /// Compares with the selected item of the page that last showed this item, so it needs Page
        /// to be set.
        /// </summary>
        public bool Selected
        {
            get
            {
                return this == this.page.SelectedItem;
            }
        }

        public bool Enabled { get; set; }

        /// <summary>
        /// With children, the stored flag is ignored and the result is true only when a child is
        /// visible. The setter still stores the flag, and it takes effect once the children are
        /// removed.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (items.Any())
                    return HasSubmenu;
                return visible;
            }
            set
            {
                this.visible = value;
            }
        }

        protected internal bool IsGroupCaption
        {
            get { return (this.isGroupCaption); }
            set { this.isGroupCaption = value; }
        }

        protected internal void Paint(PaintEventArgs e)
        {

            // Tests the stored flag, not the Visible property, so an item with children is also
            // skipped when its own flag is false.
            if (visible == false)
            {
                return;
            }

            Brush tb;
            Brush bb;

            if ((page == null) || (page.IsDisposed == true))
                return;

            bool selected = this.Selected;
            // A selected item gets a light blue background; a disabled item gets dark gray text,
            // whether or not it is selected.
            if ((selected == true) && (this.Enabled == true))
            {
                tb = new SolidBrush(Color.Black);
                bb = new SolidBrush(Color.LightBlue);
            }
            else if ((selected == true) && (this.Enabled == false))
            {
                tb = new SolidBrush(Color.DarkGray);
                bb = new SolidBrush(Color.LightBlue);
            }
            else if (this.Enabled == true)
            {
                tb = new SolidBrush(SystemColors.MenuText);
                bb = new SolidBrush(SystemColors.Window);
            }
            else
            {
                tb = new SolidBrush(Color.DarkGray);
                bb = new SolidBrush(SystemColors.Window);
            }

            // Paint the actionMenuItem
            e.Graphics.FillRectangle(bb, e.ClipRectangle);
            StringFormat sf;
            sf = new StringFormat(StringFormatFlags.NoWrap);
            sf.LineAlignment = StringAlignment.Center;
            // Indents the text 4 px; the StringFormat centers it vertically and keeps it on one
            // line.
            Rectangle r = new Rectangle(e.ClipRectangle.X + 4, e.ClipRectangle.Y, e.ClipRectangle.Width - 4, e.ClipRectangle.Height);

            // A group caption uses a bold font one point smaller than the page font, created on
            // each paint and disposed at the end.
            var titleFont = this.isGroupCaption ? new Font(this.page.Font.Name + "[Bold]", this.page.Font.Size - 1, FontStyle.Bold) : this.page.Font;
            
            e.Graphics.DrawString(Text, titleFont, tb, r, sf);

            if (HasSubmenu == true)
            {
                int startingPixelHeight = e.ClipRectangle.Y;
                // Draws a right-pointing triangle whose tip is 5 px from the right edge; it is 5
                // px wide and 10 px tall and centered vertically.
                int startingPixelOffset = e.ClipRectangle.X + e.ClipRectangle.Width;
                int heightToUse = e.ClipRectangle.Height;

                e.Graphics.FillPolygon(tb, new Point[]{
                    new Point(startingPixelOffset - 5, startingPixelHeight+(heightToUse/2)),
                    new Point(startingPixelOffset - 5 - 5, startingPixelHeight+(heightToUse/2) + 5),
                    new Point(startingPixelOffset - 5 - 5, startingPixelHeight+(heightToUse/2) - 5)
                });
            }

            // Release the resources.
            tb.Dispose();
            bb.Dispose();
            if (this.isGroupCaption)
                titleFont.Dispose();

        }


        /// <summary>
        /// Counts only visible children, so an item whose children are all hidden behaves like a
        /// leaf.
        /// </summary>
        public bool HasSubmenu
        {
            get
            {
                return items.HasVisibleItems;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }

            // Null is stored as an empty string, so Text never returns null.
            set
            {
                if (this.text != value)
                {
                    this.text = value ?? string.Empty;
                }
            }
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("[ActionMenuItem: ");
            builder.Append("text: ");
            builder.Append(this.Text);
            builder.Append(", visible: ");
            builder.Append(this.Visible);
            builder.Append(", enabled: ");
            builder.Append(this.Enabled);
            builder.Append(']');
            return builder.ToString();
        }

    }

}
