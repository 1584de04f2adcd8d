using System;
using System.Collections.Generic;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    /// <summary>
    /// Monitors events happening in the application and keeps a log of the events
    /// </summary>
    public class EventLog : IEventLog
    {
        /// <summary>
        /// Entries are kept only in memory for the life of this instance; nothing trims the list,
        /// so it grows with every Add.
        /// </summary>
        private readonly List<string> _events = new List<string>();

        /// <summary>
        /// Adds a new string event to this event log and appends the current date and time at the end of the event in the form of <i>yy-MMM-dd hh:mm:ss.fff</i>.
        /// Example: &gt;&gt;&gt; 18-Dec-12 03:33:30.046
        /// </summary>
        public void Add(string message)
        {
            // The format uses "hh", a 12-hour clock with no AM/PM marker, so 03:33 and 15:33
            // produce the same text.
            _events.Add(string.Format("{0:yy-MMM-dd hh:mm:ss.fff} >>> {1}", DateTime.Now, message));
        }

        /// <summary>
        /// Returns a collection that contains a copy of all the elements saved in this event log
        /// </summary>
        public List<string> ToStringList()
        {
            // Callers get a new list, so adding to or clearing the result leaves this log
            // unchanged.
            List<string> temp = new List<string>();
            temp.AddRange(_events);
            return temp;
        }
    }
}
