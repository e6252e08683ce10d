// Stand-in for the product's logging library: one shared trace source that writes through a
// console listener, so the levels that Module1 sets decide what is written.
using System.Diagnostics;

namespace TechSmith.Logging
{
    public sealed class Log
    {
        public static Log Instance { get; } = new Log();

        public TraceSource TraceSource { get; }
        public TraceListener TraceListener { get; }

        Log()
        {
            TraceListener = new ConsoleTraceListener();
            TraceSource = new TraceSource("Identity", SourceLevels.All);
            TraceSource.Listeners.Add(TraceListener);
        }
    }
}
