/*
 * Event data carrying a thread id; AccessPerformanceStatistics.OnDbCommandAttached accepts it but
 * does not read ThreadContextId.
 */
using System;

namespace JaltaRen.Communication.Entities.Events
{
    public class DbCommandAttachedEventArgs : EventArgs
    {
        public int ThreadContextId { get; set; }

        public DbCommandAttachedEventArgs(int currentThreadId)
        {
            this.ThreadContextId = currentThreadId;
        }
    }
}
