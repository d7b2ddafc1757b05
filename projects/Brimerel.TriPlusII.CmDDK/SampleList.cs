/*
 * Holds the samples of the current sequence and timestamps for method script start, injection and
 * script end, all guarded by one lock object. SaveSequence loads a sequence and Clear resets it.
 * Each Set_ method stamps the clock and also cancels any pending prep-ahead timer. These stamps
 * drive IsAScriptRunning and GetTimeSpanToStartPrepAhead, whose TimeSpan can be passed to
 * StartPrepAheadTimer. Position lookups index into the copied sample list using the sequence's
 * running or last preparing index.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Dionex.Chromeleon.Symbols;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.CmDDK
{
	class SampleList
	{
		/// <summary>
		/// One monitor for all state. C# locks are re-entrant, so methods that hold it and then
		/// call CancelTimer or GetPosition do not deadlock.
		/// </summary>
		object m_lock = new Object();
		List<ISamplePreflight> m_samplesList = new List<ISamplePreflight>();

		ISequencePreflight m_CurrentSequence;
		DateTime m_MethodScriptStarted_TimeStamp;
		string m_namedPosition;
		DateTime m_Injected_TimeStamp;
		DateTime m_MethodScriptDone_TimeStamp;
		System.Timers.Timer m_timerPrepAhead = null;
		/// <summary>
		/// Kept so CancelTimer can unsubscribe exactly the delegate that StartPrepAheadTimer
		/// attached.
		/// </summary>
		ElapsedEventHandler m_elapsedEventHandler = null;

		internal void SaveSequence (Dionex.Chromeleon.Symbols.SequencePreflightEventArgs args)
		{
			lock (m_lock) {
				// Clearing first keeps samples and stamps from an earlier sequence out of the new
				// one.
				Clear ();

				m_CurrentSequence = args.SequencePreflight;
				m_CurrentSequence.UpdatesWanted = true;

				foreach (ISamplePreflight samplePreflight in m_CurrentSequence.Samples) {
					m_samplesList.Add (samplePreflight);
				}
			}
		}

		internal void Clear ()
		{
			lock (m_lock) {
				m_samplesList.Clear ();
				m_CurrentSequence = null;
				// DateTime.MinValue means "not stamped yet", which IsAScriptRunning tests for.
				m_MethodScriptStarted_TimeStamp = DateTime.MinValue;
				m_Injected_TimeStamp = DateTime.MinValue;
				m_MethodScriptDone_TimeStamp = DateTime.MinValue;
			}
		}
				
		internal bool IsSampleListEmpty ()
		{
			if (m_CurrentSequence == null || m_samplesList.Count == 0)
				return true;
			else
				return false;
		}

		void CancelTimer ()
		{
			lock (m_lock) {
				// Detach the stored handler, then stop and dispose the timer, and null the field
				// so a second call does nothing.
				if (m_timerPrepAhead != null) {
					m_timerPrepAhead.Elapsed -= m_elapsedEventHandler;
					m_timerPrepAhead.Stop ();
					m_timerPrepAhead.Dispose ();
					m_timerPrepAhead = null;
				}
			}
		}
	
		internal void Set_MethodScriptStarted_TimeStamp (string namedPosition)
		{
			lock (m_lock) {
				m_MethodScriptStarted_TimeStamp = DateTime.Now;
				m_namedPosition = namedPosition;

				//Vof-55037
				CancelTimer ();
			}
		}
		
		internal void Set_Injected_TimeStamp ()
		{
			lock (m_lock) {
				m_Injected_TimeStamp = DateTime.Now;

				//Vof-59639
				CancelTimer ();
			}
		}

		internal void Set_MethodScriptDone_TimeStamp (string expectedNamedPosition)
		{
			lock (m_lock) {
				// If a start position was recorded, the done call must name the same position.
				// Otherwise the exception is thrown before any state changes.
				if (m_namedPosition != null)
					NamedPositionMismatchException.Assert (expectedNamedPosition, m_namedPosition);

				// Cleared so the next script start records its own position.
				m_namedPosition = null;
				m_MethodScriptDone_TimeStamp = DateTime.Now;

				//Vof-55037
				CancelTimer ();
			}
		}

		internal bool IsAScriptRunning ()
		{
			bool ScriptRunning = false;
			// A script counts as running when it started but never finished, or when the latest
			// start is later than the latest finish. For example, a start stamped 5 minutes after
			// the last done gives a positive difference.
			if (m_MethodScriptStarted_TimeStamp != DateTime.MinValue && m_MethodScriptDone_TimeStamp == DateTime.MinValue) {
				ScriptRunning = true;
			} else if (m_MethodScriptStarted_TimeStamp != DateTime.MinValue && m_MethodScriptDone_TimeStamp != DateTime.MinValue) {
				ScriptRunning = m_MethodScriptStarted_TimeStamp.Subtract (m_MethodScriptDone_TimeStamp).TotalMilliseconds > 0;
				}

			//VOF-60561
			string currentNamedPosition = null;
			double currentVolume = Double.MinValue;
			// While a script runs, the sequence's current position must equal the one stamped at
			// start, or the mismatch exception reaches the caller.
			if (ScriptRunning && GetCurrentPosition (ref currentNamedPosition, ref currentVolume))
				NamedPositionMismatchException.Assert (currentNamedPosition, m_namedPosition);

			return ScriptRunning;
		}

		internal bool GetTimeSpanToStartPrepAhead (LcTriPlusII2017MethodData m_method, ref TimeSpan minutesLeftToWaitInMinutesTimeSpan, ref string msg)
		{
			lock (m_lock) {
				bool prepAheadNeeded = false;
				if (m_method != null && m_method.EnablePrepAhead) {
					// Prep-ahead is computed only after an injection that followed the latest
					// script start. Otherwise the difference is zero or negative and false is
					// returned.
					if ((m_Injected_TimeStamp - m_MethodScriptStarted_TimeStamp).TotalSeconds > 0) {
						double minutesSinceLastInjection = (DateTime.Now - m_Injected_TimeStamp).TotalMinutes;

						// Example: MinimumWaitTimeAfterInjection 5 with 3 minutes since injection
						// leaves 2 minutes. With 7 minutes since, the result is -2, which is
						// replaced below by 0.1 minutes (6 seconds).
						double minutesLeftToWaitInMinutes = Convert.ToDouble (m_method.MinimumWaitTimeAfterInjection) - minutesSinceLastInjection;

						//VOF-56550
						double saveMinutesLeftToWaitInMinutes = minutesLeftToWaitInMinutes;
						if (minutesLeftToWaitInMinutes < 0)
							saveMinutesLeftToWaitInMinutes = 0.1; // non-zero a call started immediately with IsPrepAheadOnlyPossibleAfterInjection = false

						// The message reports both the calculated wait and the wait actually used.
						msg = string.Format ("SingleSampleOverlapping-MinimumWaitTimeAfterInjection: {0}, minutesSinceLastInjection: {1}, calculated MinutesLeftToWaitInMinutes: {2}, used MinutesLeftToWaitInMinutes: {3}", m_method.MinimumWaitTimeAfterInjection, minutesSinceLastInjection, minutesLeftToWaitInMinutes, saveMinutesLeftToWaitInMinutes);

						minutesLeftToWaitInMinutesTimeSpan = TimeSpan.FromMinutes (saveMinutesLeftToWaitInMinutes);
						prepAheadNeeded = true;
					}
				}

				return prepAheadNeeded;
			}
		}

		internal void StartPrepAheadTimer (TimeSpan timeSpan, ElapsedEventHandler elapsedEventHandler)
		{
			lock (m_lock) {
				//convert to milliseconds
				double timeInMilliseconds = timeSpan.TotalMilliseconds;

				//VOF-56689
				CancelTimer ();
				// Any earlier timer is cancelled first, so at most one prep-ahead timer exists.
				// The interval is in milliseconds, so a 0.1-minute span becomes 6000.
				m_timerPrepAhead = new System.Timers.Timer (timeInMilliseconds);
				m_timerPrepAhead.Elapsed += elapsedEventHandler;
				m_timerPrepAhead.Start ();
				m_timerPrepAhead.AutoReset = false;

				//Vof-55037
				m_elapsedEventHandler = elapsedEventHandler;
			}
		}

		internal bool GetCurrentPosition (ref string namedPosition, ref double volume)
		{
			lock (m_lock)
			{
				if (m_CurrentSequence != null)
				{
					// RunningIndex is used as an index into the copied list, so the list must
					// match the sequence's sample order.
					return GetPosition (m_CurrentSequence.RunningIndex, ref namedPosition, ref volume);
				}
				return false;
			}
		}

		internal void Set_PreparingPosition_OneAfter_RunningPosition ()
		{
			// Marks the sample after the running one as being prepared. This requires a saved
			// sequence.
			m_CurrentSequence.LastPreparingIndex = m_CurrentSequence.RunningIndex + 1;
		}

		internal bool GetPreparingPosition (ref string namedPosition, ref double volume)
		{
			lock (m_lock) {
				bool positionFound = false;
				if (!IsSampleListEmpty ()) {
					// A null LastPreparingIndex maps to -1, which is rejected, so no position is
					// reported until one is set.
					int lastPreparingIndex = m_CurrentSequence.LastPreparingIndex ?? -1;
					if (m_CurrentSequence != null && lastPreparingIndex >= 0)	//Workaround for bug in New Simple Runs - see: Vof-53822
						positionFound = GetPosition (lastPreparingIndex, ref namedPosition, ref volume);
				}

				return positionFound;
			}
		}

		internal bool GetPosition (int sampleListIndex, ref string nextNamedPosition, ref double nextVolume)
		{
			lock (m_lock) {
				bool positionFound = false;

				// Fails unless both RunningIndex and the requested index lie inside the list. When
				// false is returned, the ref outputs are left untouched.
				if (m_CurrentSequence.RunningIndex < m_samplesList.Count && sampleListIndex >= 0 && sampleListIndex < m_samplesList.Count) {
					ISamplePreflight sampleData = m_samplesList [sampleListIndex];

					nextNamedPosition = sampleData.Position;
					nextVolume = sampleData.InjectVolume;

					positionFound = true;
				}
				return positionFound;
			}
		}
	}
}
