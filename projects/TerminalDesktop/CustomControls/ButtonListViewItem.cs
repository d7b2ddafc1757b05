using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls {
	/// <summary>
	/// Klasse, die ein ListView mit einer Schaltfläche darstellt.
	/// </summary>
	public class ButtonListViewItem : FormattedListViewItem {
		private const int PADDING_X = 3;
		
		private Image image;
		private Image selectedImage;
		private Image wearLevel;
		private int imageSize;
		
		private string text = string.Empty;
		private string caption2 = string.Empty;
		
		/// <summary>
		/// Initialisiert ein neues <see cref="ButtonListViewItem"/>-Objekt.
		/// </summary>
		public ButtonListViewItem() {
			this.KeyDown += this.HandleKeyDown;
		}

		private void HandleKeyDown(object sender, KeyEventArgs e) {
			// Every key is marked handled so the list does not process it, including focus
			// traversal keys.
			e.Handled = true; // mark the event as handled, regardless of the content iteration (kbd focus traversal)

			if (e.KeyCode == Keys.Return)
				this.OnClick(EventArgs.Empty);
		}
		
		/// <summary>
		/// Ruft die Beschriftung ab oder legt diese fest.
		/// </summary>
		public string Caption2 {
			get { return caption2; }
			set {
				if (caption2 != value) {
					// Null is stored as an empty string, so the getter never returns null.
					caption2 = value ?? string.Empty;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Ruft den Text ab oder legt diesen fest.
		/// </summary>
		public string Text {
			get { return text; }
			set {
				if (text != value) {
					text = value ?? string.Empty;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Ruft ein Symbol für den Felderinhalt ab oder legt dieses fest.
		/// </summary>
		public Image Image {
			get { return image; }
			set {
				if (image != value) {
					image = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Ruft ein Abnutzungssymbol für den Felderinhalt ab oder legt dieses fest.
		/// </summary>
		public Image WearLevel {
			get { return wearLevel; }
			set {
				if (wearLevel != value) {
					wearLevel = value;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Ruft die Symbolgröße ab oder legt diese fest.
		/// </summary>
		public int ImageSize {
			get {
				// An explicit positive size wins; otherwise the larger side of the current image
				// is used, so a 32x24 image gives 32.
				if (imageSize > 0)
					return imageSize;
				
				Image image = IsSelected ? SelectedImage : Image;
				if (image != null)
					return Math.Max(image.Width, image.Height);
				
				return 0;
			}
			set {
				if (imageSize != value) {
					imageSize = value;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Ruft das Symbol für den markierten Zustand ab oder legt dieses fest.
		/// </summary>
		public Image SelectedImage {
			get { return selectedImage; }
			set {
				// The comparison is by reference, so assigning an equal but distinct image still
				// repaints.
				if ((object)selectedImage != (object)value) {
					selectedImage = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Ruft einen Wert ab, der angibt, ob der Inhalt dieses <see cref="ListViewItem"/>s bearbeitet wird.
		/// </summary>
		public override bool IsEditing { get { return false; } }

		/// <summary>
		/// Zeichnet den Inhalt des Kachelelements.
		/// </summary>
		protected internal override void Paint(PaintEventArgs args) {
			bool mustDrawGrid = Control.DrawGrid;
			bool hasImage = (IsSelected ? selectedImage : image) != null;
			bool hasWearLevel = (wearLevel != null);
			
			this.DrawBackground(args.Graphics, args.ClipRectangle);
			if (hasImage)
				this.DrawImage(IsSelected ? selectedImage : image, args.Graphics, args.ClipRectangle);
			
			// Text starts after the image column, which is ImageSize plus 6 pixels, plus the
			// control's text margin; with a 32-pixel image and a margin of 4, left is X + 42.
			int left = (args.ClipRectangle.X + ((hasImage) ? (ImageSize + 6) : 0) + Control.TextMargin);
			int width = (args.ClipRectangle.Width - ((hasImage) ? (ImageSize + 6) : 0) - (2 * Control.TextMargin));
			
			// With both caption and text the row is split in half: caption and Caption2 on top,
			// text below. Caption2 is drawn only in that case.
			if (!(string.IsNullOrEmpty(Caption)) && !(string.IsNullOrEmpty(Text))) {
				float height = args.ClipRectangle.Height / 2f;
				RectangleF textRect = new RectangleF(left, args.ClipRectangle.Y, width, height);
				DrawCaption(Caption, StringAlignment.Near, args.Graphics, textRect);
				
				if (!string.IsNullOrEmpty(Caption2))
					DrawCaption(Caption2, StringAlignment.Far, args.Graphics, textRect);
				
				textRect = new RectangleF(left, args.ClipRectangle.Y + height, width, height);
				DrawText(Text, args.Graphics, textRect);
			}
			else if (!(string.IsNullOrEmpty(Caption)) && (string.IsNullOrEmpty(Text))) {
				RectangleF textRect = new RectangleF(left, args.ClipRectangle.Y, width, args.ClipRectangle.Height);
				DrawCaption(Caption, StringAlignment.Near, args.Graphics, textRect);
			} else if (string.IsNullOrEmpty(Caption) && !(string.IsNullOrEmpty(Text))) {
				RectangleF textRect = new RectangleF(left, args.ClipRectangle.Y, width, args.ClipRectangle.Height);
				DrawText(Text, args.Graphics, textRect);
			}
			
			// The wear symbol goes in the lower half at the right edge and may overlap the text
			// drawn there.
			if (hasWearLevel) {
				float halfHeight = args.ClipRectangle.Height / 2f;
				RectangleF textRect = new RectangleF(left, args.ClipRectangle.Y + halfHeight, width, halfHeight);
				DrawWearLevel(wearLevel, args.Graphics, textRect);
			}
			
			// The grid is drawn last so that it lies on top of the background and image.
			if (mustDrawGrid)
				this.DrawGrid(args.Graphics, args.ClipRectangle);
		}
		
		/// <summary>
		/// Zeichnet den Hintergrund des Kachelelements
		/// </summary>
		/// <param name="graphics">Das zugrunde liegende <see cref="Graphics"/>-Objekt.</param>
		/// <param name="clipRectangle">Der von diesem <see cref="Rectangle"/>-Objekt eingeschlossene Bereich.</param>
		protected void DrawBackground(Graphics graphics, Rectangle clipRectangle) {
			graphics.FillRectangle(IsSelected ? Control.selectedBrush : Control.unselectedBrush, clipRectangle);
		}
		
		/// <summary>
		/// Zeichnet das Kachelsymbol.
		/// </summary>
		/// <param name="img">Das zu zeichnende <see cref="Image"/>-Objekt.</param>
		/// <param name="graphics">Das zugrunde liegende <see cref="Graphics"/>-Objekt.</param>
		/// <param name="clipRectangle">Der von diesem <see cref="Rectangle"/>-Objekt eingeschlossene Bereich.</param>
		protected Rectangle DrawImage(Image img, Graphics graphics, Rectangle clipRectangle) {
			// Vertical centring uses the control's ItemHeight rather than the clip height; with
			// ItemHeight 40 and ImageSize 32, vSpace is 4.
			int vSpace = (int)Math.Round((Control.ItemHeight - ImageSize) / 2d);
			Rectangle destRect = new Rectangle(clipRectangle.X + PADDING_X, clipRectangle.Y + vSpace, ImageSize, ImageSize);
			// The image column is always filled with the unselected brush, so it stays
			// unhighlighted even on a selected item.
			graphics.FillRectangle(Control.unselectedBrush, clipRectangle.X, clipRectangle.Y, ImageSize + 6, ImageSize + (2 * vSpace));
			// The source rectangle takes only the top-left ImageSize square of the image and does
			// not scale a larger image.
			graphics.DrawImage(img, destRect, new Rectangle(0, 0, ImageSize, ImageSize), GraphicsUnit.Pixel);
			
			return destRect;
		}
		
		/// <summary>
		/// Zeichnet die beschriftung des Kachelelements
		/// </summary>
		/// <param name="caption">Die darzustellende Beschriftung.</param>
		/// <param name="horizontalAlignment">Methode, nach der die Beschriftung Horizonal ausgerichtet werden soll.</param>
		/// <param name="graphics">Das zugrunde liegende <see cref="Graphics"/>-Objekt.</param>
		/// <param name="rect">Der Bereich, in dem die Beschriftung dargestellt werden soll.</param>
		protected void DrawCaption(string caption, StringAlignment horizontalAlignment, Graphics graphics, RectangleF rect) {
			StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = horizontalAlignment, FormatFlags = StringFormatFlags.NoWrap };
			Brush brush = IsReadOnly ? Control.disabledTextBrush : Control.textBrush;
			Font font = Control.CaptionFont;
			
			graphics.DrawString(caption, font, brush, rect, format);
		}
		
		/// <summary>
		/// Zeichnet den Text des Kachelelements
		/// </summary>
		/// <param name="text">Der darzustellende Text.</param>
		/// <param name="graphics">Das zugrunde liegende <see cref="Graphics"/>-Objekt.</param>
		/// <param name="rect">Der Bereich, in dem der Text dargestellt werden soll.</param>
		protected void DrawText(string text, Graphics graphics, RectangleF rect) {
			StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near, FormatFlags = StringFormatFlags.NoWrap };
			Brush brush = IsReadOnly ? Control.disabledTextBrush : Control.textBrush;
			Font font = Control.Font;
			
			graphics.DrawString(text, font, brush, rect, format);
		}
		
		/// <summary>
		/// Zeichnet ein Abnutzungssymbol in das Kachelsymbol.
		/// </summary>
		/// <param name="img">Das Symbol.</param>
		/// <param name="graphics">Das zugrunde liegende <see cref="Graphics"/>-Objekt.</param>
		/// <param name="rect">Der Bereich, in dem der Text dargestellt werden soll.</param>
		protected void DrawWearLevel(Image img, Graphics graphics, RectangleF rect) {
			int vSpace = (int)Math.Round((rect.Height - img.Height) / 2.0);
			// Right-aligned: the image's right edge sits at the floored right side of the
			// rectangle.
			int x = (int)Math.Floor(rect.Right) - img.Width;
			int y = (int)Math.Floor(rect.Y) + vSpace;
			
			Rectangle destRect = new Rectangle(x, y, img.Width, img.Height);
			graphics.DrawImage(img, destRect, new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
		}
		
		/// <summary>
		/// Zeichnet das Gitter für das Kachelelement
		/// </summary>
		/// <param name="graphics">Das zugrunde liegende <see cref="Graphics"/>-Objekt.</param>
		/// <param name="clipRectangle">Der von diesem <see cref="Rectangle"/>-Objekt eingeschlossene Bereich.</param>
		protected void DrawGrid(Graphics graphics, Rectangle clipRectangle) {
			bool hasImage = (IsSelected ? selectedImage : image) != null;
			Pen pen = Control.gridPen;
			
			// The line runs from x 0, not from the clip's X, so it assumes the clip starts at the
			// item's left edge.
			graphics.DrawLine(pen, 0, clipRectangle.Bottom, clipRectangle.Right, clipRectangle.Bottom);
			if (hasImage)
				graphics.DrawLine(pen, ImageSize + 6, clipRectangle.Top, ImageSize + 6, clipRectangle.Bottom);
		}
	}
}
