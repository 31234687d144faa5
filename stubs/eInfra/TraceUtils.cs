// Stand-in for MELNELIN.eInfra.DiagnosticsSetup.TraceUtils of the maker's tracing library (not
// available; EET.eInfra is the same library under its older name). Written from its callers in
// part 006, which name it DiagnosticsSetup.TraceUtils under "using MELNELIN.eInfra;", so
// DiagnosticsSetup is a type here; only the members they call. Writes through
// System.Diagnostics.Trace, so the listeners of the host's configuration receive the entries.
using System.Diagnostics;

namespace MELNELIN.eInfra
{
    public static class DiagnosticsSetup
    {
        public static class TraceUtils
        {
            public static void TraceMethodEntry(string methodName)
            {
                Trace.WriteLine("Entering " + methodName);
            }

            public static void TraceMethodExit(string methodName)
            {
                Trace.WriteLine("Leaving " + methodName);
            }

            public static void TraceInformation(string message)
            {
                Trace.TraceInformation(message);
            }

            public static void TraceError(string errorMessage, string Source = "", string Username = "", string CompanyName = "", string AdditionalInformation = "")
            {
                Trace.TraceError("{0} (Source: {1}, Username: {2}, Company: {3}) {4}", errorMessage, Source, Username, CompanyName, AdditionalInformation);
            }
        }
    }
}
