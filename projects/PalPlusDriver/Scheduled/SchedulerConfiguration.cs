using System;
using System.Collections.Generic;
using System.ComponentModel;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
	/// <summary>
	/// The Schedulerconfiguration to Control the Schedulerbehaviour
	/// </summary>
	public class SchedulerConfiguration : ParameterCollection
	{
		/// <summary>
		/// An internal constructor for instantiating from an existing base collection.
		/// </summary>
		/// <param name="baseCollection">The ParameterCollection to copy the values from.</param>
		internal SchedulerConfiguration(ParameterCollection baseCollection)
			: this()
		{
			// The parameterless constructor runs first, so its defaults are overwritten by
			// whatever the base collection holds.
			SetValues(baseCollection);
		}

		/// <summary>
		/// Constructor for the SchedulerConfiguration.
		/// </summary>
		public SchedulerConfiguration()
		{
			// Default buffer of 30 seconds, stored as a Quantity in "s"; a value read back is
			// converted to seconds.
			BufferTime = 30;
			ErrorReactionMode = ErrorReactionMode.OnErrorAbortAllSamples;
		}

		/// <summary>
		/// Indicates the Schedulers behaviour while executing single samples
		/// </summary>
		[Category("Scheduler"),
		 DisplayName("Automatic Reset on Abort"),
		 Description("Enables / disables automatic reset if a sample aborts.")]
		public bool? AutomaticResetOnAbort
		{
			get { return (bool?)this["AutomaticResetOnAbort"]; }
			set { this["AutomaticResetOnAbort"] = value; }
		}

		/// <summary>
		/// Indicates the Schedulers behaviour while executing single samples
		/// </summary>
		[Category("Scheduler"),
		 DisplayName("Automatic Reset on Error"),
		 Description("Enables / disables automatic reset on an error.")]
		public bool? AutomaticResetOnError
		{
			get { return (bool?)this["AutomaticResetOnError"]; }
			set { this["AutomaticResetOnError"] = value; }
		}

		/// <summary>
		/// Indicates the Schedulers behaviour while executing single samples
		/// </summary>
		[Category("Scheduler"),
		 DisplayName("Reset Robot when going Idle"),
		 Description("Enables / disables the automatic resets of the robot when the sample list is processed successfully.")]
		public bool? ResetRobotWhenGoingIdle
		{
			get { return (bool?)this["ResetRobotWhenGoingIdle"]; }
			set { this["ResetRobotWhenGoingIdle"] = value; }
		}

		/// <summary>
		/// Indicates the Buffer Time in [s] which is used to execute overlapping samples [Restriction: Only one: use Seconds to specify a different value].
		/// </summary>
		[Category("Scheduler"),
		 DisplayName("Buffer Time [s]"),
		 Description("Buffer time [seconds] to be used for Overlapping")]
		public int BufferTime
		{
			// Casts the converted value to int, so fractional seconds are truncated.
			get { return (int)GetValue("BufferTime", "s"); }
			set { SetPalPlusValueObjectInternal("BufferTime", new Quantity(value, "s")); }
		}

		/// <summary>
		/// Enables / disables the Termianl Stop Button for executed sequences
		/// </summary>
		[Category("Scheduler"),
		 DisplayName("Disabled Terminal Stop Button"),
		 Description("Flag indication wether the TermnalStop Button is disabled during a run")]
		public bool? DisableTerminalStopDuringRun
		{
			get { return (bool?)this["DisableTerminalStopDuringRun"]; }
			set { this["DisableTerminalStopDuringRun"] = value; }
		}

		/// <summary>
		/// Returns all known error reaction modes
		/// </summary>
		static public IEnumerable<ErrorReactionMode> GetErrorReactionModes()
		{
			foreach (ErrorReactionMode mode in Enum.GetValues(typeof(ErrorReactionMode)))
			{
				yield return mode;
			}
		}

		/// <summary>
		/// Tries to parse an error reaction mode from its text
		/// </summary>
		static public bool TryParseErrorReactionMode(string errorModeText, out ErrorReactionMode dReactionMode)
		{
			// The out value is set before parsing so callers get the abort mode when parsing
			// fails.
			dReactionMode = ErrorReactionMode.OnErrorAbortAllSamples;

			try
			{
				// Parsing ignores case and also accepts numeric text; a null or unknown text
				// throws and is reported as false.
				dReactionMode = (ErrorReactionMode)Enum.Parse(typeof(ErrorReactionMode), errorModeText, true);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Indicates the Schedulers error handling mode
		/// </summary>
		[Category("Scheduler"),
		 DisplayName("Error reaction Mode"),
		 Description("The error reaction modes. Tells the Scheduler how to act on Errors")]
		public ErrorReactionMode ErrorReactionMode
		{
			get
			{
				object errorModeObject = this["ErrorReactionMode"];

				// A missing value is written back as the default, so reading this property can
				// change the stored collection.
				if (null == errorModeObject)
				{
					//default ist: Abort
					ErrorReactionMode = ErrorReactionMode.OnErrorAbortAllSamples;
					return ErrorReactionMode.OnErrorAbortAllSamples;
				}

				ErrorReactionMode value;
				if (TryParseErrorReactionMode(errorModeObject.ToString(), out value))
				{
					return value;
				}

				//default ist: Abort
				ErrorReactionMode = ErrorReactionMode.OnErrorAbortAllSamples;
				return ErrorReactionMode.OnErrorAbortAllSamples;
			}
			// Stored as the enum name, which the getter parses back case-insensitively.
			set { SetPalPlusValueObjectInternal("ErrorReactionMode", value.ToString()); }
		}
	}
}
