using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls {
	/// <summary>
	/// Ein Steuerelement zum Durchfuehren geführter Bildschirmabläufe.
	/// </summary>
	public class AssistantControl : UserControl {
		/// <summary>
		/// -1 means no page is shown; any other value is a valid index into Pages.
		/// </summary>
		private int activePage = -1;
		private AssistantPageCollection pages;
		private IContainer components;
		
		/// <summary>
		/// Initialisiert ein neues <see cref="AssistantControl"/>-Objekt.
		/// </summary>
		public AssistantControl() {
			InitializeComponent();
			
			// The page collection keeps no list of its own; it reads and writes the Controls of
			// this control.
			pages = new AssistantPageCollection(this);
		}
		
		/// <summary>
		/// Ruft die aktuell angezeigte <see cref="AssistantPage"/> ab.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public AssistantPage ActivePage {
			// The -1 check avoids indexing Pages when no page is active.
			get { return (activePage >= 0 ? Pages[activePage] : null); }
		}
		
		/// <summary>
		/// Ruft den Index der aktuell angezeigten Seite ab oder legt diesen fest.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(-1)]
		public int ActivePageIndex {
			get { return activePage; }
			set {
				// Negative values fold to -1, and values at or past Count also become -1; with 3
				// pages, 5 gives -1 and 2 stays 2.
				int index = (value >= 0 ? value : -1);
				index = (index < pages.Count ? index : -1);
				// UpdatePages runs only on a real change, because UpdatePages can set this
				// property again.
				if (index != activePage) {
					activePage = index;
					UpdatePages();
				}
				
				// Focus is requested even when the index did not change, so setting the same index
				// again moves focus back to the page.
				if (ActivePage != null)
					ActivePage.Focus();
			}
		}
		
		/// <summary>
		/// Schaltet zur nächsten Seite um.
		/// </summary>
		public void Next() { if (ActivePageIndex < Pages.Count - 1) ActivePageIndex++; }
		
		/// <summary>
		/// Schaltet zur vorherigen Seite um.
		/// </summary>
		public void Previous() { if (ActivePageIndex > 0) ActivePageIndex--; }
		
		/// <summary>
		/// Hides every page, renumbers the titles, then shows only the active one; each page's
		/// Owner is set here as well.
		/// </summary>
		private void UpdatePages() {
			foreach (AssistantPage page in Pages) {
				page.Owner = this;
				page.Visible = false;
				// Titles follow the current page order; with 4 pages the third reads "Step 3 of
				// 4".
				page.Title = string.Format(CultureInfo.InvariantCulture, "Step {0} of {1}", page.Index + 1, Pages.Count);
			}
			// A single page is activated automatically; the property setter then calls UpdatePages
			// once more, which ends because the index no longer changes.
			if (Pages.Count == 1)
				ActivePageIndex = 0;
			
			// The bounds check covers an index that became stale after pages were removed.
			if (activePage >= 0 && activePage < pages.Count)
				ActivePage.Visible = true;
		}
		
		/// <summary>
		/// Ruft die Auflistung der Seiten dieses <see cref="AssistantControl"/> ab.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public AssistantPageCollection Pages {
			get { return pages; }
		}
		
		/// <summary>
		/// Gibt die vom <see cref="AssistantControl"/> verwendeten Ressourcen frei.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			this.SuspendLayout();
			
			this.AutoScaleDimensions = new SizeF(96f, 96f);
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.BackColor = SystemColors.Window;
			this.Font = new Font("Tahoma", 10f, FontStyle.Regular);
			this.Name = "AssistantControl";
			this.Size = new Size(240, 267);
			
			this.ResumeLayout(false);
		}
		
		#region AssistantPage
		
		/// <summary>
		/// Stellt einen Steuerelementcontainer für das <see cref="AssistantControl"/> dar.
		/// </summary>
		public class AssistantPage : Panel {
			private AssistantControl owner;
			private readonly TitledLabel titleLabel = new TitledLabel();
			private Panel contentPanel = new Panel();
			
			/// <summary>
			/// Initialisiert ein neues <see cref="AssistantPage"/>-Objekt.
			/// </summary>
			public AssistantPage() {
				InitializeComponent();
				// A page that gets a new parent makes that parent renumber and hide its pages; the
				// cast assumes the parent is an AssistantControl.
				ParentChanged += HandleParentChanged;
			}
			
			private void HandleParentChanged(object sender, EventArgs e) {
				if (Parent != null)
					((AssistantControl)Parent).UpdatePages();
			}

			/// <summary>
			/// The content panel is added before the title label so the top-docked title keeps its
			/// place and the fill panel takes the remaining space.
			/// </summary>
			private void InitializeComponent() {
				Dock = DockStyle.Fill;
				BackColor = SystemColors.Window;
				Controls.Add(contentPanel);
				contentPanel.Dock = DockStyle.Fill;
				Controls.Add(titleLabel);
				titleLabel.Dock = DockStyle.Top;
				titleLabel.Height = 18;
				titleLabel.BackColor = SystemColors.Window;
				titleLabel.TabStop = false;
				titleLabel.DrawLine = true;
				titleLabel.Font = new Font("Tahoma", 8f, FontStyle.Regular);
				titleLabel.TextMargin = 3;
			}
			
			/// <summary>
			/// Ruft einen Index dieser Seite in der zugrunde liegenden <see cref="AssistantControl"/> ab.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int Index {
				// Gives -1 while the page has no owner, and also while the owner's Controls do not
				// contain it.
				get { return (Owner != null ? Owner.Pages.IndexOf(this) : -1); }
			}
			
			/// <summary>
			/// Ruft den Inhalt dieser Seite ab bzw. legt diesen fest.
			/// </summary>
			public Control Content {
				get { return (contentPanel.Controls.Count > 0) ? contentPanel.Controls[0] : null; }
				// Only one content control is held; setting a new one removes the earlier one from
				// the panel.
				set {
					if (value == null)
						throw new ArgumentNullException("value");

					contentPanel.Controls.Clear();
					contentPanel.Controls.Add(value);
				}
			}
			
			/// <summary>
			/// Ruft die <see cref="AssistantControl"/> bzw. das übergeordnete <see cref="AssistantControl"/>-Objekt ab.
			/// </summary>
			public AssistantControl Owner {
				get { return owner; }
				internal set { owner = value; }
			}
			
			/// <summary>
			/// Ruft die Höhe der Titelkopfzeile für diese Seite ab oder legt diese fest.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Always)]
			public int TitleHeight {
				get { return titleLabel.Height; }
				set { titleLabel.Height = value; }
			}
			
			/// <summary>
			/// Ruft den Titel für diese Seite ab.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Always)]
			public string Title {
				get { return this.titleLabel.Title; }
				// Null becomes an empty string; titles are normally set by UpdatePages.
				internal set { this.titleLabel.Title = value ?? string.Empty; }
			}
			
			/// <summary>
			/// Ruft die Beschreibung für diese Seite ab oder legt diese fest.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Always)]
			public string Description {
				get { return titleLabel.Text; }
				set { if (titleLabel.Text != value) titleLabel.Text = value; }
			}
		}
		#endregion
		
		#region AssistantPageCollection
		
		/// <summary>
		/// Stellt eine Sammlung von <see cref="AssistantPage"/>-Objekten dar.
		/// </summary>
		public sealed class AssistantPageCollection : IList {
			private readonly AssistantControl owner;

			/// <summary>
			/// Initialisiert ein neues <see cref="AssistantPageCollection"/>-Objekt.
			/// </summary>
			public AssistantPageCollection(AssistantControl owner) {
				this.owner = owner;
			}

			#region IList Member
			
			/// <summary>
			/// Ruft das <see cref="AssistantControl"/> ab, dem diese Auflistung zugehörig ist.
			/// </summary>
			public AssistantControl Owner { get { return owner; } }

			/// <summary>
			/// Ruft die Anzahl der <see cref="AssistantPage"/>-Objekte ab, die in der Auflistung enthalten sind.
			/// </summary>
			public int Count { get { return Owner.Controls.Count; } }

			/// <summary>
			/// Ruft einen Wert ab, mit dem angegeben wird, ob die Auflistung schreibgeschützt ist.
			/// </summary>
			public bool IsReadOnly { get { return false; } }
			
			/// <summary>
			/// Ruft die gegebene <see cref="AssistantPage"/> ab bzw. legt diese fest.
			/// </summary>
			public AssistantPage this[int index] {
				get { return (AssistantPage)Owner.Controls[index]; }
				set {
					// Setting an index equal to Count appends instead of replacing.
					if (index < Owner.Controls.Count)
						Owner.Controls.RemoveAt(index);
					Owner.Controls.Add(value);
					// Controls.Add appends at the end, so SetChildIndex moves the page to the
					// requested position.
					Owner.Controls.SetChildIndex(value, index);
					SetupPage(value);
				}
			}

			/// <summary>
			/// Fügt der <see cref="AssistantPage"/>-Auflistung eine <see cref="AssistantPage"/> hinzu.
			/// </summary>
			public void Add(AssistantPage page) {
				Owner.Controls.Add(page);
				SetupPage(page);
			}
			
			/// <summary>
			/// Entfernt die gegebene <see cref="AssistantPage"/> aus der <see cref="AssistantPage"/>-Auflistung.
			/// </summary>
			public void Remove(AssistantPage page) {
				// Removal calls UpdatePages only when the active index falls past the end, so titles
				// are otherwise refreshed only at the next add, insert or parent change.
				Owner.Controls.Remove(page);
				if (Owner.activePage >= Count)
					Owner.ActivePageIndex = Count - 1;
			}
			
			private void SetupPage(AssistantPage page) {
				page.Owner = Owner;
				Owner.UpdatePages();
			}

			/// <summary>
			/// Entfernt alle <see cref="AssistantPage"/>-Objekte aus der Auflistung.
			/// </summary>
			public void Clear() {
				Owner.Controls.Clear();
				Owner.ActivePageIndex = -1;
			}

			/// <summary>
			/// Bestimmt, ob sich ein gegebener <see cref="AssistantPage"/>-Eintrag in der Auflistung befindet.
			/// </summary>
			public bool Contains(AssistantPage page) {
				return Owner.Controls.Contains(page);
			}

			/// <summary>
			/// Gibt einen Enumerator zurück, der die Auflistungsobjekte durchläuft.
			/// </summary>
			public IEnumerator GetEnumerator() {
				// The cast throws if the owner holds a child that is not an AssistantPage.
				foreach (AssistantPage page in Owner.Controls)
					yield return page;
			}

			/// <summary>
			/// Bestimmt den Index einer gegebenen <see cref="AssistantPage"/> in der Auflistung.
			/// </summary>
			public int IndexOf(AssistantPage page) { return Owner.Controls.IndexOf(page); }

			/// <summary>
			/// Fügt der <see cref="AssistantPage"/>-Auflistung bei dem gegebenen Index eine <see cref="AssistantPage"/> hinzu.
			/// </summary>
			public void Insert(int index, AssistantPage page) {
				Owner.Controls.Add(page);
				Owner.Controls.SetChildIndex(page, index);
				SetupPage(page);
			}

			/// <summary>
			/// Löscht die <see cref="AssistantPage"/> am gegebenen Index aus der <see cref="AssistantPage"/>-Auflistung.
			/// </summary>
			public void RemoveAt(int index) {
				Owner.Controls.RemoveAt(index);
				if (Owner.activePage >= Count)
					Owner.ActivePageIndex = Count - 1;
			}

			#endregion
			
			#region IList Member (Private)

			int IList.Add(object value) {
				AssistantPage page = value as AssistantPage;
				if (page == null)
					throw new ArgumentException("invalid AssistantPage object specified");
				Add(page);
				// IList.Add must return the new position, so it is looked up after adding.
				return IndexOf(page);
			}

			void IList.Clear() { Clear(); }

			bool IList.Contains(object value) { return Contains((AssistantPage)value); }

			int IList.IndexOf(object value) { return IndexOf((AssistantPage)value); }

			void IList.Insert(int index, object value) { Insert(index, (AssistantPage)value); }

			bool IList.IsFixedSize { get { return false; } }

			bool IList.IsReadOnly { get { return false; } }

			void IList.Remove(object value) { Remove((AssistantPage)value); }

			void IList.RemoveAt(int index) { RemoveAt(index); }

			object IList.this[int index] {
				get { return this[index]; }
				set { this[index] = (AssistantPage)value; }
			}

			void ICollection.CopyTo(Array array, int index) { Owner.Controls.CopyTo(array, index); }

			int ICollection.Count { get { return Count; } }

			bool ICollection.IsSynchronized { get { return false; } }

			object ICollection.SyncRoot { get { return this; } }

			IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

			#endregion
		}
		#endregion
	}
}
