using System;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Attribute for assigning parameter names to properties in parameterized classes. Used by <see cref="ParameterFramework.ParametrizedObject"/>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class ParameterAttribute : Attribute
	{
	    /// <summary>
	    /// Properties without this attribute are not bound as parameters.
	    /// </summary>
	    private string name;
		/// <summary>
		/// The name of the parameter to be assigned. The system only binds parameters to properties that have a <see cref="ParameterAttribute"/> attribute assigned.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
	}
}
