using System.Windows.Forms;

namespace Brimerel.TriPlusII.Controls
{
	/// <summary>
	/// A combo box that completes the typed text from its items.
	/// </summary>
	public class AutoCompleteComboBox : ComboBox
	{
		public AutoCompleteComboBox()
		{
			AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			AutoCompleteSource = AutoCompleteSource.ListItems;
		}
	}
}
