namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	/// <summary>
	/// PAL3-implementation of the <see cref="ActionBlock.Clone"/> function.
	/// </summary>
    public class EmptyActionBlock : ActionBlock
    {
		public override ActionBlock Clone()
		{
			// Shallow copy of all fields.
			return (EmptyActionBlock)this.MemberwiseClone();
		}
	}
}
