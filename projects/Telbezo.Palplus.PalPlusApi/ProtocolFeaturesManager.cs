/*
 * Tracks two ProtocolFeatures flag sets: what the peer makes available and what is currently
 * active. The SetBy methods fill both sets from a numeric feature code, a product version or a
 * list of feature names. Enable and Disable change only the active set, and Enable refuses any
 * feature that is not available. IsActive needs a feature to be in both sets.
 */
using System;
using Telbezo.Palplus.Base;
using NLog;

namespace Telbezo.Palplus.PalPlusApi
{
	internal class ProtocolFeaturesManager : IProtocolFeatures
	{
		/// <summary>
		/// Same text that the ProtocolInformationWrapper constructor stores as its protocol
		/// version.
		/// </summary>
		internal const string Version = "ProtocolVersion:2.0.0";

		private ProtocolFeatures _available;
		private ProtocolFeatures _active;

		private static readonly Logger logger = LogManager.GetLogger(typeof(ProtocolFeaturesManager).FullName);


		/// <summary>
		/// Default wrapper containing featurecode but without server core features!
		/// </summary>
		/// <returns></returns>
		internal static ProtocolInformationWrapper GetDefaultWrapper()
		{
			return new ProtocolInformationWrapper()
			{
				FeatureCode = GetThisVersionFeatureCode(),
			};
		}

		internal static string GetThisVersionFeatureCode()
		{
			// Decimal text of a ulong flag value, the same form that SetByFeatureCode parses back.
			const ulong features = 1791;
			return string.Format("{0}", features);
		}


		public ProtocolFeatures Active { get { return _active; } }
		public ProtocolFeatures Available { get { return _available; } }

		/// <summary>
		/// Sets the available and active feature bits from the server
		/// </summary>
		internal void SetByFeatureCode(string code)
		{

			try
			{
				// A non-numeric or out-of-range code throws and is only logged, so both sets stay
				// unchanged. A valid code only adds bits and clears none.
				var value = (ProtocolFeatures)ulong.Parse(code);
				Set(value,true);
			}
			catch (Exception ex)
			{
				logger.Error("SetFeatureCode {0} Error! {1}", code, ex.Message);
			}
		}

		internal void SetByVersion(string productVersion)
		{
			try
			{
				// Each check below sets or clears its feature in both sets, so an older version
				// removes bits that an earlier feature code added. A parse failure throws before
				// any feature changes.
				var version = PalVersion.Parse(productVersion);

			// Version-based features
			Set(ProtocolFeatures.SequenceTimingStatusUpdateEvent, version >= new PalVersion(new Version(2, 1, 3)));

			// >= Rx400
			Set(ProtocolFeatures.SimpleMachineDataChangedEvent, version >= new PalVersion(new Version(2, 2)));

				// >= 3.3.2016
				Set(ProtocolFeatures.GetMachineObjectByGuid, version >= new PalVersion(new Version(2, 4)));
				Set(ProtocolFeatures.MachineDataCangedEventWithParent, version >= new PalVersion(new Version(2, 4)));
				Set(ProtocolFeatures.MachineObjectDataWithParent, version >= new PalVersion(new Version(2, 4)));
			}
			catch (Exception ex)
			{
				logger.Error("SetByVersion Error!" + ex.Message);
			}
		}

		internal void SetByProtocolFeaturesEnumStrings(string[] capabilities)
		{
			foreach (string f in capabilities)
			{
				try
				{
					// Names match case-insensitively; an unknown name is logged at Debug and
					// skipped, and the remaining names still apply.
					var value = (ProtocolFeatures)Enum.Parse(typeof(ProtocolFeatures), f, true);
					Set(value, true);
				}
				catch (Exception ex)
				{
					logger.Debug("SetByProtocolFeaturesEnumStrings[" + f + "] Error!" + ex.Message);
				}
			}
		}

		public bool IsActive(ProtocolFeatures feature)
		{
			if (!IsAvalable(feature))
				return false;
			return VisibilityEnumFlagExtension.HasFlag(_active, feature);
		}

		public bool IsAvalable(ProtocolFeatures feature)
		{
			return VisibilityEnumFlagExtension.HasFlag(_available, feature);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="feature"></param>
		/// <param name="value">If True the featrure will be active if avalable.</param>
		internal void Set(ProtocolFeatures feature, bool value)
		{
			if (value)
			{
				// True marks a feature as available and active at once. False clears it from both
				// sets, so a later Enable of that feature fails.
				_active = _active | feature;
				_available = _available | feature;
			}
			else
			{
				_active = _active & ~feature;
				_available = _available & ~feature;
			}
		}


		public bool Enable(ProtocolFeatures feature, bool throwException)
		{
			if (!IsAvalable(feature))
			{
				if (throwException)
					throw new NotSupportedException(string.Format("The [{0}] Feature is not available!", feature));
				return false;
			}
			// Availability stays exactly as it was set from the server.
			_active = _active | feature;
			logger.Info("Enabled [{0}] feature", feature);
			return true;
		}

		public void Disable(ProtocolFeatures feature)
		{
			// Disable skips the availability check; clearing a bit that is not set leaves the
			// value unchanged.
			_active = _active & ~feature;
			logger.Info("Disabled [{0}] feature", feature);
		}

		public override string ToString()
		{
			return string.Format("Active:{0} | Available:{1}", _active, _available);
		}
	}
}
