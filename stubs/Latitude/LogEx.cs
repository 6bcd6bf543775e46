// Stand-in for LogEx of the Latitude.Utils library, which no registry serves here: it writes each
// debug line, with its source, to the trace listeners.
using System.Diagnostics;

namespace Latitude.Utils
{
    public static class LogEx
    {
        public static void DEBUG(string source, string message)
        {
            Trace.WriteLine(source + ": " + message);
        }
    }
}
