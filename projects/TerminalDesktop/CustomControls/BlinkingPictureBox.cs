using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls {
	/// <summary>
	/// Stellt ein Blinken realisierendes <see cref="PictureBox"/>-Control dar.
	/// </summary>
	public class BlinkingPictureBox : PictureBox, ISupportInitialize {
		private int onTime;
		/// <summary>
		/// While false, OnPaint clears with the back colour instead of drawing the image, which
		/// produces the blink.
		/// </summary>
		private bool imageVisible = true;
		private Timer timer;
		private IContainer components;
		
		/// <summary>
		/// Initialisiert ein neues <see cref="BlinkingPictureBox"/>-Objekt.
		/// </summary>
		public BlinkingPictureBox()
			: base() {
			this.InitializeComponent();
			// The timer is created disabled; blinking only starts once OnTime is set to a non-zero
			// value.
			this.timer = new Timer();
			this.timer.Interval = 500;
			this.timer.Tick += this.HandleTimer;
		}
		
		/// <summary>
		/// Ruft die Blinkintervall in Millisekunden ab oder legt diese fest.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(true)]
		public int OnTime {
			get { return this.onTime; }
			set {
				if (this.onTime != value) {
					this.onTime = value;
					// Zero stops blinking and leaves the image showing.
					if (this.onTime == 0) {
						if (this.timer != null)
							this.timer.Enabled = false;
						this.imageVisible = true;
					}
					else if (this.timer != null) {
						// The timer is stopped before the interval change and then restarted, so
						// the new period counts from now.
						this.timer.Enabled = false;
						this.timer.Interval = this.onTime;
						this.timer.Enabled = true;
					}
					this.Refresh();
				}
			}
		}
		
		/// <summary>
		/// Zeichnet den Inhalt dieses Steuerelements.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			if (this.imageVisible)
				base.OnPaint(e);
			else
				e.Graphics.Clear(this.BackColor);
		}
		
		void HandleTimer(object sender, EventArgs e) {
			// Each tick toggles visibility, so one full on-off cycle takes twice OnTime.
			this.imageVisible = !this.imageVisible;
			this.Refresh();
		}

		#region ISupportInitialize Implementation
		
		/// <summary>
		/// Signalisiert, dass die Initialisierung des Steuerelements beginnt.
		/// </summary>
		public void BeginInit() { }

		/// <summary>
		/// Signalisiert, dass die Initialisierung des Steuerelements beendet ist.
		/// </summary>
		public void EndInit() { }
		
		#endregion
		
		/// <summary>
		/// Gibt die vom <see cref="BlinkingPictureBox"/> belegten Ressourcen frei.
		/// </summary>
		~BlinkingPictureBox() {
			this.Dispose(false);
		}
		
		/// <summary>
		/// Gibt die von der <see cref="PictureBox"/> verwendeten Ressourcen frei.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null))
				this.components.Dispose();
			
			if (this.timer != null) {
				this.timer.Enabled = false;
			}
			// The timer reference is cleared so that OnTime setters after disposal skip it.
			this.timer = null;
			
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			this.components = new Container();
		}
	}
}
