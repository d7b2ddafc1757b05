namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The protocol features available with the connected controller, and those of them in use.
	/// </summary>
	public interface IProtocolFeatures
	{
		/// <summary>
		/// The features in use.
		/// </summary>
		ProtocolFeatures Active { get; }

		/// <summary>
		/// The features client and controller support.
		/// </summary>
		ProtocolFeatures Available { get; }

		/// <summary>
		/// True if the feature is available and in use.
		/// </summary>
		bool IsActive(ProtocolFeatures feature);

		/// <summary>
		/// True if the feature is available.
		/// </summary>
		bool IsAvalable(ProtocolFeatures feature);

		/// <summary>
		/// Puts an available feature in use.
		/// </summary>
		/// <param name="feature">The feature.</param>
		/// <param name="throwException">True to throw NotSupportedException for a feature that is not available.</param>
		/// <returns>False if the feature is not available.</returns>
		bool Enable(ProtocolFeatures feature, bool throwException);

		/// <summary>
		/// Stops using the feature.
		/// </summary>
		void Disable(ProtocolFeatures feature);
	}
}
