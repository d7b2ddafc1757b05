/*
 * Measures the jog knob on a thread-pool worker and turns its speed into a scaled edit increment.
 * StartMeasureKnobSpeed sets the shared flag and queues MeasuringProcedure, which reads the wheel
 * in a loop until StopMeasureKnobSpeed clears the flag. Speed, direction and the flag are static
 * fields guarded by the one syncHandle lock. GetDynamicIncrement takes a factor from a table
 * filled in the static constructor from terminal settings, indexed by slow mode and the current
 * speed, and caps it by the value range. HardwareAccess has to be set before a start, or the
 * worker returns at once.
 */
using System;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System.Threading;
using System.Diagnostics;


namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{

	internal class TerminalHelper
	{
		static readonly Logger logger =  LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Utilities.TerminalHelper");

		#region Static knob measurement

		static int currentKnobSpeed = 0;
		static readonly object syncHandle = new object();

		static KnobDirection direction = KnobDirection.Undefined;

		static bool isMeasuring = false;

		static IHardwareAccessService hardwareAccess;

		static UserActivityTimer userActivityTimer;

		public static event EventHandler<EventArgs> MeasurementChanged;

		public static void StartMeasureKnobSpeed()
		{
			lock (syncHandle)
			{
				// A second start while measuring is ignored, so only one worker loop is queued per
				// start/stop cycle.
				if (isMeasuring)
				{
					return;
				}

				isMeasuring = true;
				currentKnobSpeed = 0;
				direction = KnobDirection.Undefined;
			}

			// Queued outside the lock, because the worker polls IsMeasuring, which takes the same
			// lock.
			ThreadPool.QueueUserWorkItem(MeasuringProcedure);
		}

		public static void StopMeasureKnobSpeed()
		{
			lock (syncHandle)
			{
				if (!isMeasuring)
				{
					return;
				}

				// Clearing the flag only asks the worker to stop; it leaves the loop after its
				// current read returns and then disables the wheel.
				isMeasuring = false;
				currentKnobSpeed = 0;
				direction = KnobDirection.Undefined;
			}
		}

		static void MeasuringProcedure(object stateInfo)
		{
			// Off Windows CE, or with no hardware access set, the worker returns without enabling
			// the wheel.
			if (!AppEnvironment.IsWindowsCE || hardwareAccess == null)
			{
				return;
			}
			hardwareAccess.EnableWheel();

			Stopwatch sw = new Stopwatch();
			while (IsMeasuring)
			{
				sw.Reset();
				sw.Start();
				// Each read waits at most 100 ms, so a stop is noticed within one read timeout.
				WheelData wheelData = hardwareAccess.WaitForKnobReading(100);
				sw.Stop();

				// Only reads that took more than 1 ms update speed and direction and raise
				// MeasurementChanged.
				if (sw.ElapsedMilliseconds > 1)
				{
					lock (syncHandle)
					{
						currentKnobSpeed = wheelData.Increments;
						// Any direction other than In is taken as counter-clockwise.
						direction = wheelData.Direction == WheelData.WheelDirection.In ? KnobDirection.ClockWise : KnobDirection.CounterClockWise;

						// Turning the knob counts as user activity and restarts a running activity
						// timer.
						if (currentKnobSpeed > 0 && userActivityTimer != null && userActivityTimer.IsStarted)
						{
							userActivityTimer.Reset();
						}

					}

					//Raising event without lock to avoid dead locks
					EventHandler<EventArgs> changedEvent = MeasurementChanged;
					if (changedEvent != null)
					{
						changedEvent(null, EventArgs.Empty);
					}
				}
			}

			lock (syncHandle)
			{
				//Resetting the values
				currentKnobSpeed = 0;
				direction = KnobDirection.Undefined;
			}

			hardwareAccess.DisableWheel(); 
		}

		public static int CurrentKnobSpeed
		{
			get
			{
				lock (syncHandle)
				{
					return currentKnobSpeed;
				}
			}
		}

		public static KnobDirection Direction
		{
			get
			{
				lock (syncHandle)
				{
					return direction;
				}
			}
		}


		public static bool IsMeasuring
		{
			get
			{
				lock (syncHandle)
				{
					return isMeasuring;
				}
			}
		}

		#endregion Static knob measurement

		#region Knob dynamic increment calculation

		const int FirstKnobSpeedBorder = 2;

		const int SecondKnobSpeedBorder = 25;

		/// <summary>
		/// Dimensions: dimension 1:    0 - normal mode 1 - slowmode
		///                             dimension 2:    knob speed (0 - SecondKnobSpeedBorder)
		/// </summary>
		static readonly double[,] DynamicIncrementFactors = new double[5, SecondKnobSpeedBorder + 1];
						
		/// <summary>
		/// Row 0 is normal mode and row 1 slow mode; the column is the knob speed. Speed 0 gives 0,
		/// and speeds 1–2 give the constant factor. In normal mode, speed 3 gives floor(2^3.6) = 12
		/// and speed 10 gives 4096. Slow mode grows linearly with (maxFactor - 1) / 4 per step.
		/// Without settings the table stays zero, so every increment is 0.
		/// </summary>
		static TerminalHelper()
		{
			TerminalSettings.KnobParameters knobSpeedSettings = TerminalSettings.Instance.KnobSpeed;
			if (knobSpeedSettings != null)
			{
				double constantFactor = knobSpeedSettings.ConstantFactorSpeedRange1;
				double maxFactor = knobSpeedSettings.MaxFactorSlowModeSpeedRange2;

				DynamicIncrementFactors[0, 0] = 0;
				DynamicIncrementFactors[1, 0] = 0;

				for (int i = 1; i <= FirstKnobSpeedBorder; i++)
				{
					DynamicIncrementFactors[0, i] = knobSpeedSettings.ConstantFactorSpeedRange1;
					DynamicIncrementFactors[1, i] = knobSpeedSettings.ConstantFactorSpeedRange1;
				}
				for (int i = (FirstKnobSpeedBorder + 1); i <= SecondKnobSpeedBorder; i++)
				{
					DynamicIncrementFactors[0, i] = Math.Floor(Math.Pow(2, (i * 1.2)));
					DynamicIncrementFactors[1, i] = Math.Floor((maxFactor - 1) / 4 * (i - FirstKnobSpeedBorder) + constantFactor);
				}
			}
		}

		/// <summary>
		/// Converts an editor value for an int parameter: a value outside the int range is clamped to
		/// it, then Convert.ToInt32 rounds to the nearest integer, halves to even.
		/// </summary>
		public static int ToInt32Clamped(double value)
		{
			return Convert.ToInt32(Math.Max(int.MinValue, Math.Min(int.MaxValue, value)));
		}

		const double MaxRangeIncrementsFactor = 100d / 300d;

		public static double GetDynamicIncrement(double baseIncrement, double minValue, double maxValue, bool slowMode)
		{
			lock (syncHandle)
			{
				if (!IsMeasuring)
				{
					return 0;
				}
				else
				{
					double maxIncrements = 1e6;
					if (baseIncrement != 0)
					{
						// Limits one step to a third of the range: for range 0–300 with base 1,
						// the cap is ceil(300 / 1 / 3) = 100. A base of 0 keeps the cap at 1e6.
						maxIncrements = Math.Ceiling((maxValue - minValue) / baseIncrement * MaxRangeIncrementsFactor);
					}

					int knobSpeed = CurrentKnobSpeed;
					// Speeds of 25 and above are clamped to 24.
					if (knobSpeed >= SecondKnobSpeedBorder)
					{
						knobSpeed = SecondKnobSpeedBorder - 1;
					}

					int slow = slowMode ? 1 : 0;

					double factor = DynamicIncrementFactors[slow, knobSpeed];
					if (factor > maxIncrements)
					{
						factor = maxIncrements;
					}
					// NaN or infinity becomes 1e6, and so does any factor above 1e6.
					if (double.IsNaN(factor) || double.IsInfinity(factor) || factor > 1e6)
					{
						factor = 1e6;
					}

					return baseIncrement * factor;
				}
			}
		}

		public static decimal GetDynamicIncrement(decimal baseIncrement, decimal minValue, decimal maxValue, bool slowMode)
		{
			lock (syncHandle)
			{
				if (!IsMeasuring)
				{
					return 0;
				}
				else
				{
					decimal maxIncrements = 1e6M;
					if (baseIncrement != 0)
					{
						// Decimal ceiling of range / 3 / base: for range 0–10 and base 0.3, 3.333…
						// / 0.3 = 11.1…, and a positive remainder lifts it to 12.
						decimal rangeLength = (maxValue - minValue) * (decimal)MaxRangeIncrementsFactor;
						decimal quotient = rangeLength / baseIncrement;
						decimal remainder = decimal.Remainder(rangeLength, baseIncrement);
						maxIncrements = decimal.Floor(quotient) + (remainder > 0 ? 1 : 0);
					}

					int knobSpeed = CurrentKnobSpeed;
					if (knobSpeed >= SecondKnobSpeedBorder)
					{
						knobSpeed = SecondKnobSpeedBorder - 1;
					}

					int slow = slowMode ? 1 : 0;

					decimal factor = decimal.Floor((decimal)DynamicIncrementFactors[slow,knobSpeed]);
					factor = Math.Min(factor, maxIncrements);
					factor = Math.Min(factor, 1e6M);

					return baseIncrement * factor;
				}
			}
		}
        #endregion Knob dynamic increment calculation

		#region ScreenActivityTimer handling

		public static UserActivityTimer UserActivityTimer
		{
			set
			{
				// A null timer is rejected, so once a timer is set it can only be replaced.
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				userActivityTimer = value;
			}
		}

		#endregion ScreenActivityTimer handling

        #region HardwareAccess handling

		public static IHardwareAccessService HardwareAccess
        {
            get
            {
                return hardwareAccess;
            }
			set
			{
				hardwareAccess = value;
			}
        }
        #endregion HardwareAccess handling
    }
}
