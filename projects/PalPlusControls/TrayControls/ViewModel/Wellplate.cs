namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	using Telbezo.Palplus.PalPlusObjects.Spezialized;

	/// <summary>
	/// ViewModel for a well plate in a slot.
	/// </summary>
	public class Wellplate : Tray
	{
		public Wellplate(TrayHolder container, int slotIndex)
			: base(container, slotIndex)
		{
		}

		public override TrayKind TrayKind
		{
			get
			{
				return TrayKind.Wellplate;
			}
		}
	}
}
