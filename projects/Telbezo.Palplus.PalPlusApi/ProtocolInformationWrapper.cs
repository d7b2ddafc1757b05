using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Wraps the positional protocol info array: 0 version, 1 feature code, 2 activity version, 3
    /// machine object version, 4 change set.
    /// </summary>
    public class ProtocolInformationWrapper
	{
		private readonly string[] _infos;

		/// <summary>
		/// Nulls become empty strings in place, so the stored array itself changes and is returned
		/// without copying.
		/// </summary>
		public string[] ToArray()
		{
			// old version will not have to change part
			for (var i = 0; i < _infos.Length; i++)
			{
				if (_infos[i] == null)
					_infos[i] = string.Empty;
			}
			return _infos;
		}

		/// <summary>
		/// The array length follows the input; a short array makes the indexed setters throw, and
		/// ChangeSet reads as empty below length 5.
		/// </summary>
		public ProtocolInformationWrapper(IEnumerable<string> infos)
		{
			_infos = infos.ToArray();
		}

		/// <summary>
		/// Default layout: the fixed protocol version, activity and machine object version "0.0",
		/// and null feature code and change set.
		/// </summary>
		public ProtocolInformationWrapper()
		{
			_infos = new String[5];
			_infos[0] = "ProtocolVersion:2.0.0";
			ActivityVersion = new Version(0,0).ToString();
			MachineObjectVersion = ActivityVersion;
		}

		/// <summary>
		/// Protocol Vesion
		/// In the server this is fixed!
		/// </summary>
		public string Version
		{
			get { return _infos[0]; }
		}

		/// <summary>
		/// The Palplus Feature Code.
		/// Contains a numeric value that presents a list of main feature
		/// which combatilty is TRUE
		/// </summary>
		public string FeatureCode
		{
			get { return _infos[1]; }
			set { _infos[1] = value; }
		}
		/// <summary>
		/// The ACtivity Version
		/// </summary>
		public string ActivityVersion
		{
			get { return _infos[2]; }
			set { _infos[2] = value; }
		}

		/// <summary>
		/// The Minachine Object Version
		/// </summary>
		public string MachineObjectVersion
		{
			get { return _infos[3]; }
			set { _infos[3] = value; }
		}

		/// <summary>
		/// Releasse version Code. Something like a Changeset in SVN!
		/// i.E. 3.0.3 Changeset 1234
		/// </summary>
		public string ChangeSet
		{
			get
			{
				if (_infos.Length < 5)
					return string.Empty;
				return _infos[4];
			}
			set { _infos[4] = value; }
		}

		/// <summary>
		/// Make a one string of version and activity and machineobject for cache check
		/// </summary>
		public string DescriptionVersion
		{
			// Example: change set "1234" with both versions "0.0" gives "1234_A0.0_M0.0".
			get { return String.Format("{2}_A{0}_M{1}", ActivityVersion, MachineObjectVersion, ChangeSet); }
		}
	}
}
