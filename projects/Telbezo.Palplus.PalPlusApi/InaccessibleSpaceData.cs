using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A space the robot must not enter, and the machine object it belongs to.
	/// </summary>
	public class InaccessibleSpaceData
	{
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="owner">The machine object the space belongs to.</param>
		/// <param name="cuboid">The space, in machine coordinates.</param>
		public InaccessibleSpaceData(MachineObjectReference owner, Cuboid cuboid)
		{
			Owner = owner;
			Cuboid = cuboid;
		}

		public MachineObjectReference Owner { get; private set; }

		public Cuboid Cuboid { get; private set; }
	}
}
