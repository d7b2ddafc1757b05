using System;
using System.Collections.Generic;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// A helper class generic functions regarding NLog.
	/// </summary>
	public static class NLogConfigHelper
	{
		/// <summary>
		/// Set the Loglevel of the active info file. (Infologlevel)
		/// This method will modify the Infofile Rule of the LoggingConfiguration. The 
		/// LoggingConfiguration (LogManager.Configration) will be removed and needs to be
		/// reloaded. 
		/// </summary>
		/// <param name="logLevel">The loglevel to apply to the Infofile target. (The loglevel of the rule is set accordingly.)</param>
		/// <exception cref="ArgumentNullException">The loglevel is null.</exception>
		public static void SetInfoFileLevel(LogLevel logLevel)
		{
			if (logLevel == null)
				throw new ArgumentNullException("logLevel");
			_logger.Info(string.Format("Setting LogLevel for Infofile to {0}" , logLevel));
			LoggingRule infoFileRule = GetInfoFileRule(LogManager.Configuration);

			Exception exception = null;

			// Without a matching rule nothing is changed, but the success message below is still
			// logged.
			if (infoFileRule != null)
			{
				try
				{
					// Logging is suspended so that no message is written while the rule is only
					// partly updated.
					LogManager.DisableLogging();
					UpdateLoggingRule(infoFileRule, logLevel);
					LogManager.ReconfigExistingLoggers();
				}
			catch (Exception ex){
				exception = ex;
			}finally
				{
					// Logging is re-enabled before the exception is logged and rethrown, so a
					// failure never leaves logging disabled.
					LogManager.EnableLogging();
					if (exception != null)
					{
						_logger.Error(string.Format("SetInfoFileLevel ({0}) failed. {1}", logLevel, exception.Message));
						throw exception;
					}
				}
			}
			_logger.Info(string.Format("Set LogLevel for Infofile to {0}", logLevel));
		}

		/// <summary>
		/// The logger for this helper;
		/// </summary>
		private static readonly Logger _logger = LogManager.GetLogger(typeof (NLogConfigHelper).FullName);

		/// <summary>
		/// Reads the Level set for the Infofile in the LoggingConfiguration.
		/// </summary>
		/// <returns>The LogLevel set for the Infofile.</returns>
		public static LogLevel ReadLevel()
		{
			LogLevel logLevel = LogLevel.Off;
			LoggingRule infoFileRule = GetInfoFileRule(LogManager.Configuration);
			if (infoFileRule != null)
			{
				// Returns the lowest enabled level, since the list is ordered from Trace upwards.
				// Returns Off when no level is enabled.
				foreach (LogLevel level in _allLevels)
				{
					if (infoFileRule.IsLoggingEnabledForLevel(level))
					{
						logLevel = level;
						break;
					}
				}
			}
			return logLevel;
		}
		
		private static readonly List<LogLevel> _allLevels = new List<LogLevel>()
		{
			LogLevel.Trace,
			LogLevel.Debug,
			LogLevel.Info,
			LogLevel.Warn,
			LogLevel.Error,
			LogLevel.Fatal
		};

		/// <summary>
		/// Enables every level at or above newLevel and disables the others. For example Warn
		/// enables Warn, Error and Fatal.
		/// </summary>
		private static void UpdateLoggingRule(LoggingRule infoFileRule, LogLevel newLevel)
		{
			foreach (var level in _allLevels)
			{
				if (newLevel<= level)
				{
					infoFileRule.EnableLoggingForLevel(level);
				}
				else
				{
					infoFileRule.DisableLoggingForLevel(level);
				}
			}
		}

		/// <summary>
		/// 	Gets the infofile rule of the specified logging configuration.
		/// </summary>
		/// <param name="logConfig">The LoggingConfiguration. If null, null is returned.</param>
		/// <returns>The LoggingRule Telbezo.Palplus.* to INFO file.</returns>
		private static LoggingRule GetInfoFileRule(LoggingConfiguration logConfig)
		{
			if (logConfig == null)
			{
				return null;
			}
			LoggingRule infoFileLoggingRule = null;
			foreach (var rule in logConfig.LoggingRules)
			{
				//normally there should be a rule on 'telbezo.palplus.*', therefore first only look for those rules to avoid matching targets
				// might be the case when resharper is used.
				if (rule.LoggerNamePattern.ToLower().Contains("telbezo.palplus.*"))
				{
					foreach (var target in rule.Targets)
					{
						if (target.Name.ToLower().Equals("infofile"))
						{
							infoFileLoggingRule = rule;
							break;
						}
					}
					if (infoFileLoggingRule != null)
						break;
				}
			}
			return infoFileLoggingRule;
		}
	}
}
