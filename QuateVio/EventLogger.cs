/*
 * Writes a message to the Windows Application event log under a fixed source name and creates that
 * source first if it is missing. Any exception is swallowed, so logging never throws to callers.
 */
using System;
using System.Diagnostics;

namespace QuateVio
{
    static class EventLogger
    {
        public static void WriteToSystemEventLog(EventLogEntryType eventLogEntryType, String message)
        {
            try
            {
                // Create the source, if it does not already exist.
                if (!EventLog.SourceExists("SYRETIA Updater Timer Service"))
                {
                    // Creating an event source usually needs administrative rights. If it fails,
                    // the empty catch drops the entry silently.
                    EventLog.CreateEventSource("SYRETIA Updater Timer Service", "Application");
                }

                EventLog.WriteEntry("SYRETIA Updater Timer Service", message, eventLogEntryType, 5232);
            }
            catch
            {
            }
        }
    }
}
