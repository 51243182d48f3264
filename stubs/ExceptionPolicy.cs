// Stand-in for Microsoft.Practices.EnterpriseLibrary.ExceptionHandling (the package is not served
// here): the one member the App calls. It writes the policy name and the exception to Trace, where
// the App.config listener puts it in the log file.
namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Handles exceptions by policy name.
    /// </summary>
    public static class ExceptionPolicy
    {
        /// <summary>
        /// Logs the exception under the policy.
        /// </summary>
        /// <param name="exceptionToHandle">The exception.</param>
        /// <param name="policyName">The name of the policy.</param>
        /// <returns>False: the caller need not rethrow.</returns>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            Trace.TraceError("{0}: {1}", policyName, exceptionToHandle);
            Trace.Flush();
            return false;
        }
    }
}
