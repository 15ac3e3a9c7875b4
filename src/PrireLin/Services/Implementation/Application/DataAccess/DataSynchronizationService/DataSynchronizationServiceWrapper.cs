/*
 * Exposes an IDataSynchronizationServer by forwarding each lock and unlock request, unchanged, to
 * the implementation passed to the constructor. The wrapper also disposes that implementation when
 * it is disposed itself.
 */
using System;
using PrireLin.Services.Implementation;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Services.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Infrastructure;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Implementation;

namespace PrireLin.Services.Implementation.Application.DataAccess.DataSynchronizationService
{
    /// <summary>
    /// <para>Facade Service that controls the synchronization of datastores.</para>
    /// <para>[Design-Text]: Service (Server): 'DataSynchronization'</para>
    /// <para>[Design-Text]: Service-URI(s), seperated by a semicolon: 'CoDIA:/DataSynchronization;'</para>
    /// <para>[Design-Text]: Service-GUID: 'b407a899-7068-488f-b395-e1e40f6aa062'</para>
    /// </summary>
    /// <version> $Revision: 1.0 $ </version>
    public class DataSynchronizationServiceWrapper : ServiceBase, IDataSynchronizationServer
    {
        /// <summary>
        /// Set once in the constructor and cleared by Dispose. It is never checked for null, so a
        /// request made with a null implementation, or after disposal, throws
        /// NullReferenceException.
        /// </summary>
        private BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer _implementation;

        public DataSynchronizationServiceWrapper(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer implementation) :
            base()
        {
            _implementation = implementation;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The implementation is disposed only if it implements IDisposable. Either way the
                // reference is dropped afterwards.
                if ((null != _implementation) && (_implementation is IDisposable))
                {
                    (_implementation as IDisposable).Dispose();
                }
                _implementation = null;
            }

            // The base class is disposed on both paths. A call with disposing false leaves the
            // implementation untouched.
            base.Dispose(disposing);
        }

        #region IDataSynchronizationServer Members

        /// <summary>
        /// Adds no checks or logging, and any exception from the implementation reaches the caller
        /// unchanged.
        /// </summary>
        public void LockDatasetRequest(int requestId)
        {
            _implementation.LockDatasetRequest(requestId);
        }

        public void UnlockDatasetRequest(int requestId)
        {
            _implementation.UnlockDatasetRequest(requestId);
        }

        #endregion
    }

}
