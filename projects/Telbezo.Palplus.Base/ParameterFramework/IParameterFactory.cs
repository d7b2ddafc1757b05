#pragma warning disable 1591

using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// Parameter factory interface, the return type defines the parameter type
	/// </summary>
	public interface IParameterFactory
	{
		/// <summary>
		/// Create a parameter description
		/// </summary>
		IParameterDescription Create();

        /// <summary>
        /// Parameter name
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Unit
        /// </summary>
        Unit Unit { get; set; }
        /// <summary>
        /// Display name
        /// </summary>
        string DisplayName {  get; set; }
        /// <summary>
        /// Attributes
        /// </summary>
        ParameterAttributes Attributes {  get; set; }
        /// <summary>
        /// Has bounds
        /// </summary>
        bool HasBounds {  get; set; }

        /// <summary>
        /// Has default
        /// </summary>
        bool HasDefault {  get; set; }

    }
}
