/*
 * Base for disposable types: subclasses put their cleanup in ExecuteDispose, which runs when
 * Dispose or the finalizer first calls it; the flag is set only after it returns, so an exception
 * leaves it unset.
 */
using System;

namespace MDBaaSCommonLib.CustomImplementation
{
    public abstract class IDisposableImpl:IDisposable
    {
        private bool disposed = false;

        public abstract void ExecuteDispose();

        public void Dispose()
        {
            ExecuteDisposeIfNotYetExecuted();
            GC.SuppressFinalize(this);
        }

        private void ExecuteDisposeIfNotYetExecuted()
        {
            if (!disposed)
            {
                ExecuteDispose();
            }
            disposed = true;
        }

        ~IDisposableImpl()
        {
            ExecuteDisposeIfNotYetExecuted();
        }
    }
}
