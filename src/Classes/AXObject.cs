/*
 * Wraps a Business Connector AxaptaObject and keeps the connection returned by
 * AXConnectionSingelton.Instance() at construction; the wrapped object is assigned afterwards
 * through objectAX and released by Dispose.
 */
using System;
using Microsoft.Dynamics.BusinessConnectorNet;
using AxWrapper.Connection;

namespace AxWrapper.Classes
{
    public class AXObject : IDisposable
    {
        protected AxaptaObject iAxObject;
        protected Axapta iAx;

        /// <summary>
        /// Set by the first Dispose, so later calls do nothing.
        /// </summary>
        private bool disposed;

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // objectAX must have been assigned by now; only the wrapped object is
                    // disposed, not the connection in iAx.
                    iAxObject.Dispose();
                }
                disposed = true;
            }
        }

        #endregion

        public AXObject()
        {
            this.iAx = AXConnectionSingelton.Instance().connection();
        }

        public AxaptaObject objectAX
        {
            get { return iAxObject; }
            set { iAxObject = value; }
        }

        public static int ClassID()
        {
            return 0;
        }
    }
}
