namespace IXVEVO.Models.Core
{
    using System.Diagnostics;

    /// <summary>
    /// Helpers that make development errors visible.
    /// </summary>
    public static class DebugUtilities
    {
        /// <summary>
        /// Traces a development error and breaks into an attached debugger.
        /// </summary>
        /// <param name="message">What went wrong.</param>
        /// <param name="location">Where it went wrong.</param>
        public static void BreakDevelopmentError(string message, string location)
        {
            Trace.TraceError("{0}: {1}", location, message);
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
    }
}
