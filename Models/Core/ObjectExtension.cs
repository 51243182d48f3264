namespace IXVEVO.Models.Core
{
    using System;

    /// <summary>
    /// Helpers for object lifetime.
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// Disposes the object, if any, and sets the reference to null.
        /// </summary>
        /// <typeparam name="T">The disposable type.</typeparam>
        /// <param name="value">The reference to the object.</param>
        public static void DisposeObject<T>(ref T value) where T : class, IDisposable
        {
            if (value != null)
            {
                value.Dispose();
                value = null;
            }
        }
    }
}
