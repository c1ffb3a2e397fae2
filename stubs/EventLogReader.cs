// Stand-in for the Windows event log (System.Diagnostics.Eventing.Reader), which this machine lacks:
// Mono's System.Core has these types, but they throw NotSupportedException. Only what MainForm calls.
// The log is read from files: $EVENTLOG_DIR/<computer>/<log>.csv, one event a line,
// "yyyy-MM-dd HH:mm:ss,<event id>". <computer> is "localhost" for a query with no session.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;

namespace System.Diagnostics.Eventing.Reader
{
    public enum PathType { LogName = 1, FilePath = 2 }

    public enum SessionAuthentication { Default = 0, Negotiate = 1, Kerberos = 2, Ntlm = 3 }

    public class EventLogException : Exception
    {
        public EventLogException(string message) : base(message) { }
    }

    public class EventLogSession
    {
        internal readonly string Computer;

        /// <summary>
        /// Only the server is kept. The domain, user, password and logon type are ignored here,
        /// whereas the real session uses them to log on to the remote computer.
        /// </summary>
        public EventLogSession(string server, string domain, string user, SecureString password, SessionAuthentication logOnType)
        {
            Computer = server;
        }
    }

    public class EventLogQuery
    {
        internal readonly string Path;
        internal readonly string Query;

        public EventLogQuery(string path, PathType pathType, string query)
        {
            Path = path;
            Query = query;
        }

        public EventLogSession Session { get; set; }
    }

    public class EventRecord
    {
        public DateTime? TimeCreated { get; internal set; }
        public int Id { get; internal set; }
    }

    public class EventLogReader
    {
        private readonly Queue<EventRecord> records = new Queue<EventRecord>();

        public EventLogReader(EventLogQuery eventQuery)
        {
            string computer = eventQuery.Session == null ? "localhost" : eventQuery.Session.Computer;
            string folder = System.IO.Path.Combine(Environment.GetEnvironmentVariable("EVENTLOG_DIR") ?? "", computer);
            if (!Directory.Exists(folder))
            {
                if (eventQuery.Session != null)
                {
                    throw new EventLogException("The RPC server is unavailable: " + computer);
                }
                return;
            }
            string file = System.IO.Path.Combine(folder, eventQuery.Path + ".csv");
            if (!File.Exists(file))
            {
                return;
            }

            var ids = new HashSet<int>();
            // Only EventID=n terms are taken from the query, and any other XPath condition is
            // ignored; the real reader evaluates the whole query.
            foreach (Match m in Regex.Matches(eventQuery.Query ?? "", @"EventID\s*=\s*(\d+)"))
            {
                ids.Add(int.Parse(m.Groups[1].Value));
            }
            foreach (string line in File.ReadAllLines(file))
            {
                string[] cols = line.Split(',');
                if (cols.Length < 2)
                {
                    continue;
                }
                int id = int.Parse(cols[1].Trim());
                if (ids.Count == 0 || ids.Contains(id))
                {
                    records.Enqueue(new EventRecord
                    {
                        TimeCreated = DateTime.ParseExact(cols[0].Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                        Id = id
                    });
                }
            }
        }

        public EventRecord ReadEvent()
        {
            return records.Count > 0 ? records.Dequeue() : null;
        }
    }
}
