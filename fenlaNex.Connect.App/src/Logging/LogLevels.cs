/*
 * Provides the log4net levels looked up by name, plus a wrapper that pairs a level with an
 * optional display text.
 */
using System;
using System.Collections.Generic;
using log4net.Core;

namespace fenlaNex.Connect.App.Logging
{
    public class LogLevels
    {
        /// <summary>
        /// Keys are each level's own Name, so a configured level string can be mapped back to its
        /// Level; lookups use the default case-sensitive string comparison, so "debug" does not
        /// match "DEBUG".
        /// </summary>
        public static Dictionary<string, Level> Levels = new Dictionary<string, Level>()
        {
            { Level.Alert.Name, Level.Alert },
            { Level.All.Name, Level.All },
            { Level.Critical.Name, Level.Critical },
            { Level.Debug.Name, Level.Debug },
            { Level.Emergency.Name, Level.Emergency },
            { Level.Error.Name, Level.Error },
            { Level.Fatal.Name, Level.Fatal },
            { Level.Fine.Name, Level.Fine },
            { Level.Finer.Name, Level.Finer },
            { Level.Finest.Name, Level.Finest },
            { Level.Info.Name, Level.Info },
            { Level.Notice.Name, Level.Notice },
            { Level.Off.Name, Level.Off },
            { Level.Severe.Name, Level.Severe },
            { Level.Trace.Name, Level.Trace },
            { Level.Verbose.Name, Level.Verbose },
            { Level.Warn.Name, Level.Warn }
        };
    }

    public class LogLevel
    {
        public Level Level { get; private set; }

        internal string DisplayName { get; private set; }

        public LogLevel(Level level, string displayName = null)
        {
            Level = level ?? throw new ArgumentNullException(nameof(level));
            DisplayName = displayName;
        }

        /// <summary>
        /// Without a display name the log4net level's own text is returned.
        /// </summary>
        public override string ToString() => DisplayName ?? Level.ToString();
    }
}
