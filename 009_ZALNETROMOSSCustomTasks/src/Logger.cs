using System.Diagnostics;

namespace ZALNETRO.MOSS.CustomTasks
{
    /// <summary>
    /// Writes events to the Event Viewer
    /// </summary>
    public class Logger
    {
        private string m_source = string.Empty;
        private EventLog m_eventLog = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="Logger"/> class.
        /// </summary>
        /// <param name="source">The source of the Logger</param>
        public Logger(string source)
        {
            // The source must be set before any entry is written, so it is stored ahead of
            // creating the event log.
            m_source = source;
            RegisterLog();
        }

        /// <summary>
        /// Logs the info.
        /// </summary>
        /// <param name="message">The message.</param>
        public void LogInfo(string message)
        {
            // This repeats the constructor's registration and does nothing once the log exists.
            RegisterLog();
            m_eventLog.WriteEntry(message, EventLogEntryType.Information);
        }

        /// <summary>
        /// Logs the warning.
        /// </summary>
        /// <param name="message">The message.</param>
        public void LogWarning(string message)
        {
            RegisterLog();
            m_eventLog.WriteEntry(message, EventLogEntryType.Warning);
        }

        /// <summary>
        /// Logs the error.
        /// </summary>
        /// <param name="message">The message.</param>
        public void LogError(string message)
        {
            RegisterLog();
            m_eventLog.WriteEntry(message, EventLogEntryType.Error);
        }

        /// <summary>
        /// Registers the log if it has not been done already.
        /// </summary>
        private void RegisterLog()
        {
            // The EventLog is created once and reused by every later call, so only the first call
            // sets its Source.
            if (m_eventLog == null)
            {
                m_eventLog = new EventLog();
                m_eventLog.Source = m_source;
            }
        }
    }
}
