using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.LocalTerminal.CustomControls {
	/// <summary>
	/// Diese Klasse stellt eine Auflistung von <see cref="ActionMenuItem"/>-Objekten dar.
	/// </summary>
	public class ActionMenuItemCollection : IList<ActionMenuItem> {
		/// <summary>
		/// Items and separator positions are kept in two separate lists; inserting or removing an
		/// item never shifts the stored separator indices, so callers must adjust them themselves.
		/// </summary>
		private readonly List<ActionMenuItem> items = new List<ActionMenuItem>();
		/// <summary>
		/// Holds item indices after which a separator is shown, kept sorted ascending and free of
		/// duplicates by AddSeparator.
		/// </summary>
		private readonly List<int> separatorIndices = new List<int>();
		
		/// <summary>
		/// Only code in this assembly can create the collection, so its owner controls its
		/// lifetime.
		/// </summary>
		internal ActionMenuItemCollection() { }
		
		#region internal definitions
		
		internal IEnumerable<int> Separators { get { return separatorIndices; } }
		
		internal int SeparatorCount { get { return separatorIndices.Count; } }
		
		internal bool HasSeparator(int menuItemIndex) { return separatorIndices.Contains(menuItemIndex); }
		
		#endregion
		
		#region Implementation of IList<ActionMenuItem>
		
		/// <summary>
		/// Bestimmt den Index eines bestimmten <see cref="ActionMenuItem"/>-Objekts in der Auflistung.
		/// </summary>
		public int IndexOf(ActionMenuItem item) { return items.IndexOf(item); }
		
		/// <summary>
		/// Fügt ein <see cref="ActionMenuItem"/>-Objekt an der angegebenen Position in die Auflistung ein.
		/// </summary>
		public void Insert(int index, ActionMenuItem item) { items.Insert(index, item); }
		
		/// <summary>
		/// Entfernt das <see cref="ActionMenuItem"/>-Objekt am angegebenen Index aus der Auflistung.
		/// </summary>
		public void RemoveAt(int index) { items.RemoveAt(index); }
		
		/// <summary>
		/// Holt oder setzt das Element am angegebenen Index.
		/// </summary>
		public ActionMenuItem this[int index] {
			get { return items[index]; }
			set { items[index] = value; }
		}
		
		/// <summary>
		/// Fügt einer Auflistung ein <see cref="ActionMenuItem"/>-Objekt hinzu.
		/// </summary>
		public void Add(ActionMenuItem item) { items.Add(item); }
		
		/// <summary>
		/// Fügt nach dem letzten Element ein Trennzeichen ein.
		/// </summary>
		public void AddSeparator() { AddSeparator(items.Count - 1); }
		
		/// <summary>
		/// Fügt an der angegeben Position ein Trennzeichen ein.
		/// </summary>
		public void AddSeparator(int index) {
			// A duplicate index is ignored, so each position holds at most one separator.
			if (!separatorIndices.Contains(index))
				separatorIndices.Add(index);
			// The list is sorted again after every add so that Separators always yields indices in
			// ascending order.
			separatorIndices.Sort();
		}
		
		/// <summary>
		/// Entfernt das Trennzeichen an der gegebenen Indexposition.
		/// </summary>
		public void RemoveSeparator(int index) {
			// Removing an index that is not present does nothing and does not throw.
			if (separatorIndices.Contains(index))
				separatorIndices.Remove(index);
		}

		/// <summary>
		/// Entfernt alle <see cref="ActionMenuItem"/>-Objekte aus der Auflistung.
		/// </summary>
		public void Clear() {
			items.Clear();
			// Separators are cleared along with the items, because any stored index would
			// otherwise point at nothing.
			separatorIndices.Clear();
		}
		
		/// <summary>
		/// Bestimmt, ob sich ein bestimmtes <see cref="ActionMenuItem"/> in der Auflistung befindet.
		/// </summary>
		public bool Contains(ActionMenuItem item) { return items.Contains(item); }
		
		/// <summary>
		/// Kopiert die Elemente einer Auflistung in ein Array.
		/// </summary>
		public void CopyTo(ActionMenuItem[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }
		
		/// <summary>
		/// Ruft die Anzahl der <see cref="ActionMenuItem"/>-Objekte ab, die in der Auflistung enthalten sind.
		/// </summary>
		public int Count { get { return items.Count; } }
		
		/// <summary>
		/// True as soon as one item is visible; an empty collection gives false.
		/// </summary>
		internal bool HasVisibleItems { get { return items.Any(item => item.Visible); } }
		
		/// <summary>
		/// Zählt alle sichtbaren <see cref="ActionMenuItem"/>-Objekte in der Auflistung.
		/// </summary>
		public int VisibleCount { get { return items.Count(item => item.Visible); } }
		
		/// <summary>
		/// Ruft einen Wert ab, mit dem angegeben wird, ob die Auflistung schreibgeschützt ist.
		/// </summary>
		public bool IsReadOnly { get { return false; } }
		
		/// <summary>
		/// Entfernt das erste Vorkommen eines bestimmten <see cref="ActionMenuItem"/>-Objekts aus der Auflistung.
		/// </summary>
		public bool Remove(ActionMenuItem item) { return items.Remove (item); }
		
		/// <summary>
		/// Gibt einen Enumerator zurück, der die Auflistungsobjekte durchläuft.
		/// </summary>
		public IEnumerator<ActionMenuItem> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
		
		#endregion
	}
}
