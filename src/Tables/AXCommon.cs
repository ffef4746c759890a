/*
 * Wraps a Business Connector AxaptaRecord and keeps the connection from
 * AXConnectionSingelton.Instance(), passing insert, delete and update on to the record and reading
 * its TableId field. The record must be assigned through common before any of these calls or
 * Dispose, which releases only the record, and only once.
 */
using System;
using Microsoft.Dynamics.BusinessConnectorNet;
using AxWrapper.Connection;

namespace AxWrapper.Tables
{
    public class AXCommon : IDisposable
    {
        protected Axapta iAx;
        protected AxaptaRecord iAxObject;

        /// <summary>
        /// Set by the first Dispose, so later calls leave the record untouched.
        /// </summary>
        private bool disposed;


        public AxaptaRecord common
        {
            set
            {
                this.iAxObject = value;
            }
            get
            {
                return this.iAxObject;
            }
        }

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
                    // The connection in iAx is kept; only the record is released.
                    iAxObject.Dispose();
                }
                disposed = true;
            }
        }

        #endregion

        public AXCommon()
        {
            this.iAx = AXConnectionSingelton.Instance().connection();
        }

        public void insert()
        {
            try
            {
                iAxObject.Insert();
            }
            catch (Exception e)
            {
                // throw e rethrows the same exception object but restarts its stack trace at this
                // line.
                throw e;
            }
        }

        public void delete()
        {
            try
            {
                iAxObject.Delete();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void update()
        {
            try
            {
                iAxObject.Update();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public int TableID()
        {
            try
            {
                // get_Field returns object, so this cast unboxes and throws InvalidCastException
                // unless the field value is a boxed int.
                return (int)iAxObject.get_Field("TableId");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
