namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	using Telbezo.Palplus.PalPlusObjects.Spezialized;

	/// <summary>
	/// ViewModel for a rack (a tray of vials) in a slot.
	/// </summary>
	public class Rack : Tray
	{
		public Rack(TrayHolder container, int slotIndex)
			: base(container, slotIndex)
		{
		}

		public override TrayKind TrayKind
		{
			get
			{
				return TrayKind.Rack;
			}
		}
	}
}
