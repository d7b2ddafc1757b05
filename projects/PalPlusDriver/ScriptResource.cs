using Telbezo.Palplus.Base.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Class that fetches an extension from an assembly.
	/// </summary>
	public class ScriptResource
	{

		/// <summary>
		/// If an assembly of a given name cannot be found in the current appdomain, an attempt is made to find it in a specified file.
		/// When the assembly is correct, all classes of that assembly that implement the <see cref="IScriptExtensionProvider"/> interface are returned.
		/// </summary>
		public static IEnumerable<IScriptExtensionProvider> GetScriptProvidersFromAssembly(string assemblyName, string assemblyFile, bool forecLoad)
		{
			// Iterator method: nothing runs until the result is enumerated, and it runs again on
			// every enumeration.
			Assembly assembly = null;
			// check if assembly is already loaded
			if (assemblyName != null)
			{
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					// Compares simple names only, case-sensitively, and the first match wins.
					if (a.GetName().Name.Equals(assemblyName))
					{
						assembly = a;
						break;
					}
				}
			}

			// if not, load it from the file
			if (assembly == null && forecLoad && assemblyFile != null)
			{
				if (!System.IO.File.Exists(assemblyFile))
				{
					// Checked first so that a missing path throws with the file path as its
					// message.
					throw new FileNotFoundException(assemblyFile);
				}
				assembly = Assembly.LoadFrom(assemblyFile);
			}

			// if the assembly exisits return all extension providers from it
			if (assembly != null)
			{
				foreach (Type type in assembly.GetTypes())
				{
					// Matches by interface name, not by type identity; abstract types are skipped, and types
					// without a parameterless constructor make CreateInstance throw.
					if (!type.IsAbstract && type.GetInterface(typeof(IScriptExtensionProvider).Name) != null)
					{
						yield return (IScriptExtensionProvider)Activator.CreateInstance(type);
					}
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ScriptResource" /> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="script">The script.</param>
		public ScriptResource(String name, String script)
		{
			this.Name = name;
			this.Script = script;
			// Defaults to this driver assembly's simple name.
			this.AssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
		}

		/// <summary>
		/// Use this overload when the script belongs to another assembly; the name is not checked.
		/// </summary>
		public ScriptResource(String name, String script, String assemblyName)
		{
			this.Name = name;
			this.Script = script;
			this.AssemblyName = assemblyName;
		}

		/// <summary>
		/// Gets the name of this script resource.
		/// </summary>
		public String Name { get; private set; }

		/// <summary>
		/// Gets the script of this resource.
		/// </summary>
		public String Script { get; private set; }

		/// <summary>
		/// Gets the Name of the assembly containing this resource.
		/// </summary>
		public String AssemblyName { get; private set; }
	}
}
