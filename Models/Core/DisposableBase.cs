namespace IXVEVO.Models.Core
{
    using System;

    /// <summary>
    /// Base class of disposable objects: <see cref="DisposeManagedResources"/> runs once, on the
    /// first call of <see cref="Dispose"/>.
    /// </summary>
    public abstract class DisposableBase : IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Releases the managed resources of this object.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                DisposeManagedResources();
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Releases the managed resources; overrides call the base implementation.
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
        }
    }
}
