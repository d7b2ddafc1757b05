using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Telbezo.Palplus.LocalTerminal.CustomControls {
	/// <summary>
	/// Stellt einen Container mit berechneten Randkanten dar.
	/// </summary>
	public class BorderContainer : ContainerControl {
		/// <summary>
		/// Der Ausgangswert der DPI
		/// </summary>
		private const float DesignDpi = 96f;
		
		private IContainer components;
		/// <summary>
		/// The field starts at 1, matching the value given in DefaultValue.
		/// </summary>
		private float borderWidth = 1f;
		/// <summary>
		/// Order is top, bottom, left, right, matching the index used by each Border property.
		/// </summary>
		private readonly bool[] borders = new bool[4] { true, true, true, true };
		
		/// <summary>
		/// Initialisiert ein neue <see cref="BorderContainer"/>-Instanz.
		/// </summary>
		public BorderContainer() {
			this.InitializeComponent();
		}
		
		/// <summary>
		/// Initialisiert ein neue <see cref="BorderContainer"/>-Instanz.
		/// </summary>
		/// <param name="container">Ein <see cref="IContainer"/>, der die Instanz enthalten soll.</param>
		public BorderContainer(IContainer container) {
			// The font is set from the screen DPI only in this constructor; the parameterless one
			// keeps the fixed 10-point font.
			container.Add(this);
			this.InitializeComponent();
			this.SetFont();
		}
		
		private void SetFont() {
			using (Graphics gr = this.CreateGraphics()) {
				if (gr.DpiX >= 0) {
					// The size is divided by the DPI factor; at 120 DPI the factor is 1.25 and the
					// font becomes 8 points.
					float factor = gr.DpiX / BorderContainer.DesignDpi;
					this.Font = new Font("Tahoma", 10f / factor, FontStyle.Regular);
				}
				else {
					this.Font = new Font("Tahoma", 10f, FontStyle.Regular);
				}
			}
		}
		
		/// <summary>
		/// Ruft die Randbreite ab oder legt diese fest.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(1f)]
		public float BorderWidth {
			get { return borderWidth; }
			set {
				if (borderWidth != value) {
					borderWidth = value;
					Refresh();
				}
			}
		}
		
		/// <summary>
		/// Ruft einen Wert ab, der angibt, ob der obere Rand gezeichnet werden soll.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(true)]
		public bool BorderTop {
			get { return borders[0]; }
			set {
				if (borders[0] != value) {
					borders[0] = value;
					Refresh();
				}
			}
		}
		
		/// <summary>
		/// Ruft einen Wert ab, der angibt, ob der untere Rand gezeichnet werden soll.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(true)]
		public bool BorderBottom {
			get { return borders[1]; }
			set {
				if (borders[1] != value) {
					borders[1] = value;
					Refresh();
				}
			}
		}
		
		/// <summary>
		/// Ruft einen Wert ab, der angibt, ob der linke Rand gezeichnet werden soll.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(true)]
		public bool BorderLeft {
			get { return borders[2]; }
			set {
				if (borders[2] != value) {
					borders[2] = value;
					Refresh();
				}
			}
		}
		
		/// <summary>
		/// Ruft einen Wert ab, der angibt, ob der rechte Rand gezeichnet werden soll.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(true)]
		public bool BorderRight {
			get { return borders[3]; }
			set {
				if (borders[3] != value) {
					borders[3] = value;
					Refresh();
				}
			}
		}
		
		/// <summary>
		/// Zeichnet den Inhalt des <see cref="ContainerControl"/>.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			
			// Rounds half up to whole pixels; 1.5 gives 2 and 1.4 gives 1.
			int width = (int)(BorderWidth + 0.5);
			using (Pen pen = new Pen(Color.DarkGray, width)) {
				if (BorderTop)
					e.Graphics.DrawLine(pen, 0, 0, Width, 0);
				if (BorderLeft)
					e.Graphics.DrawLine(pen, 0, 0, 0, Height);
				if (BorderRight)
					e.Graphics.DrawLine(pen, Width - width, 0, Width - width, Height);
				if (BorderBottom)
					e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
			}
		}
		
		/// <summary>
		/// Gibt die vom <see cref="BorderContainer"/> verwendeten Ressourcen frei.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			this.SuspendLayout();

			this.Font = new Font("Tahoma", 10f, FontStyle.Regular);
			
			this.ResumeLayout(false);
		}
	}
}
