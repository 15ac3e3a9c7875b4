/*
 * Serializes a module's transaction management requests onto one background thread. Every public
 * request only queues a closure, and the comm thread runs the closures in arrival order. So the
 * derived server's device work and the shared _openHandle and _lockReference state are touched
 * from that one thread only. Each closure ends by answering the client. An exception from the
 * device work is turned by Run into the request's failed result. Once AbortWorkerThread is called,
 * new requests are refused and the thread ends after the closure in hand.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation;
using PrireLin.Infrastructure.Threading;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Frameworks.Communication.CommServer
{
    /// <summary>
    /// Transaction management server of a communication module that talks to its device on a
    /// thread of its own: every request is queued and handled one after the other on the comm
    /// thread (started with the first request), which answers the client. A derived class does the
    /// device work: open and close of the one connection it holds, single transactions on it and
    /// connectionless ones (handle null). The module aborts the thread (IModuleWorkerThread) when
    /// it stops; Dispose does the same.
    /// </summary>
    public abstract class ThreadedCommServerBase : ServiceBase, ITransactionManagementServer, IModuleWorkerThread
    {
        private readonly string _sequenceDomain;
        private readonly ICommunicationManagementServer _parent;
        private readonly ITransactionManagementClient _client;
        /// <summary>
        /// The queue is also the monitor that Enqueue, CommThread and AbortWorkerThread lock, pulse
        /// and wait on.
        /// </summary>
        private readonly Queue<Action> _requests = new Queue<Action>();
        /// <summary>
        /// The thread is created once, on the first request, and never reset. After a stop, no
        /// thread is started again.
        /// </summary>
        private Thread _commThread;
        /// <summary>
        /// Once set, this stays true: it ends the comm thread, and from then on Enqueue refuses
        /// requests.
        /// </summary>
        private bool _stopRequested;

        /// <summary>
        /// The connection that is open, null while none is.
        /// </summary>
        private ConnectionHandle _openHandle;
        /// <summary>
        /// The reference handed out by a successful lock, or null while unlocked. A successful
        /// open, a successful close of the open handle, and every abort also reset it to null.
        /// </summary>
        private string _lockReference;

        protected ThreadedCommServerBase(string sequenceDomain, ICommunicationManagementServer parent, ITransactionManagementClient client)
        {
            // Only the client is required, since every request answers it; the parent may be null.
            DbC.RequireParameterNotNull(this, client);
            _sequenceDomain = sequenceDomain;
            _parent = parent;
            _client = client;
        }

        /// <summary>
        /// Sequence domain of the module the server belongs to.
        /// </summary>
        protected string SequenceDomain { get { return _sequenceDomain; } }

        /// <summary>
        /// The parent communication the module is bound to (null when there is none).
        /// </summary>
        protected ICommunicationManagementServer Parent { get { return _parent; } }

        #region device work of the derived server

        /// <summary>
        /// The handle and response parameters set here are kept as the open connection only when
        /// the result is success.
        /// </summary>
        protected abstract CoDIAException HandleOpenRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters openRequestParameters, out ConnectionHandle handle, out OpenResponseParameters openResponseParameters);

        protected abstract CoDIAException HandleCloseRequest(int requestId, ConnectionHandle handle, CloseRequestParameters closeRequestParameters, out CloseResponseParameters closeResponseParameters);

        /// <summary>
        /// A transaction on the open connection; isError tells that the transaction failed (the
        /// request then gets a failed result).
        /// </summary>
        protected abstract TransactionResponseBase HandleSingleTransaction(TransactionRequestBase request, ConnectionHandle handle, out bool isError);

        /// <summary>
        /// A transaction requested without a connection handle.
        /// </summary>
        protected abstract TransactionResponseBase HandleConnectionlessSingleTransaction(TransactionRequestBase request);

        /// <summary>
        /// The answer to a transaction on a handle that is not the open connection.
        /// </summary>
        protected abstract TransactionResponseBase CreateErrorResponseInvalidHandle(TransactionRequestBase request, ConnectionHandle wrongHandle);

        /// <summary>
        /// Drops the device connection at once (abort request).
        /// </summary>
        protected abstract void ConnectionAbort();

        /// <summary>
        /// Runs on the comm thread before its first request is taken.
        /// </summary>
        protected abstract void CommThreadStarted();

        /// <summary>
        /// This sits in the finally block, so it also runs when the loop is left by an exception.
        /// </summary>
        protected abstract void CommThreadStopped();

        #endregion

        #region ITransactionManagementServer

        public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
        {
            Enqueue(delegate
            {
                ConnectionHandle handle = null;
                OpenResponseParameters responseParameters = null;
                CoDIAException result = Run(delegate { return HandleOpenRequest(requestId, clientReference, connectionName, parameters, out handle, out responseParameters); });
                if (result.IsSuccess())
                {
                    // A successful open replaces any earlier open handle and drops a lock left
                    // from before.
                    _openHandle = handle;
                    _lockReference = null;
                }
                _client.OpenConnectionResponse(requestId, result, handle, responseParameters);
            });
        }

        public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            Enqueue(delegate
            {
                CloseResponseParameters responseParameters = null;
                CoDIAException result = Run(delegate { return HandleCloseRequest(requestId, handle, parameters, out responseParameters); });
                // Closing a handle other than the open one leaves the open handle and the lock as
                // they are.
                if (result.IsSuccess() && object.Equals(handle, _openHandle))
                {
                    _openHandle = null;
                    _lockReference = null;
                }
                _client.CloseConnectionResponse(requestId, result, responseParameters);
            });
        }

        public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
        {
            Enqueue(delegate
            {
                CoDIAException result = Run(delegate { ConnectionAbort(); return CoDIAException.Success; });
                // Cleared whatever ConnectionAbort returned, so after an abort no handle counts as
                // open.
                _openHandle = null;
                _lockReference = null;
                _client.AbortConnectionResponse(requestId, result, new AbortResponseParameters());
            });
        }

        public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
        {
            Enqueue(delegate
            {
                CoDIAException result = CoDIAException.Success;
                TransactionResponseBase[] responses = new TransactionResponseBase[transactions.Length];
                // The lock only guards requests with a handle. A locked connection rejects them
                // unless they carry the lock's reference, and a null reference fails too.
                // Connectionless requests (handle null) pass regardless.
                if (handle != null && _lockReference != null && lockReference != _lockReference)
                {
                    result = new ConnectionAlreadyLockedException();
                    // On a lock rejection the client gets no responses array at all, not an array
                    // of nulls.
                    responses = null;
                }
                else
                {
                    // One failing transaction does not stop the loop; the rest of the batch still
                    // runs and fills its slots.
                    for (int i = 0; i < transactions.Length; i++)
                    {
                        TransactionRequestBase request = transactions[i];
                        bool isError = false;
                        // Run calls the delegate at once, so i and isError are this iteration's
                        // values when it writes them.
                        CoDIAException transactionResult = Run(delegate
                        {
                            if (handle == null)
                                responses[i] = HandleConnectionlessSingleTransaction(request);
                            else if (!object.Equals(handle, _openHandle))
                            {
                                responses[i] = CreateErrorResponseInvalidHandle(request, handle);
                                isError = true;
                            }
                            else
                                responses[i] = HandleSingleTransaction(request, handle, out isError);
                            return CoDIAException.Success;
                        });
                        // An exception's result overwrites any earlier one, so the last one wins.
                        // A reported failure is only kept while nothing has failed yet. Example:
                        // with a failure at 0 and an exception at 2, the client sees the exception
                        // from 2.
                        if (!transactionResult.IsSuccess())
                            result = transactionResult;
                        else if (isError && result.IsSuccess())
                            result = new CommunicationErrorException("Transaction failed: " + request);
                    }
                }
                _client.ExecuteTransactionsResponse(requestId, result, handle, responses);
            });
        }

        public void LockConnectionRequest(int requestId, ConnectionHandle handle)
        {
            Enqueue(delegate
            {
                // Only one lock exists at a time. The handle is not compared with the open one.
                if (_lockReference != null)
                {
                    _client.LockConnectionResponse(requestId, new ConnectionAlreadyLockedException(), handle, null);
                    return;
                }
                // A fresh GUID string is the reference that later transactions and the unlock must
                // present.
                _lockReference = Guid.NewGuid().ToString();
                _client.LockConnectionResponse(requestId, CoDIAException.Success, handle, _lockReference);
                _client.LockStateChangedNotification(handle, true);
            });
        }

        public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference)
        {
            Enqueue(delegate
            {
                // Unlocking needs the exact reference. With no lock held, unlock fails too.
                if (_lockReference == null || lockReference != _lockReference)
                {
                    _client.UnlockConnectionResponse(requestId, new CannotUnlockConnectionException(), handle);
                    return;
                }
                _lockReference = null;
                _client.UnlockConnectionResponse(requestId, CoDIAException.Success, handle);
                _client.LockStateChangedNotification(handle, false);
            });
        }

        #endregion

        #region comm thread

        /// <summary>
        /// An exception out of the derived server's work is the failed result of its request.
        /// </summary>
        private CoDIAException Run(Func<CoDIAException> work)
        {
            try
            {
                // Only the work's exceptions are caught here, so a failure in the client callback
                // after Run is left to CommThread.
                return work();
            }
            catch (CoDIAException ex)
            {
                Log.Warn(this, "Comm server request failed", ex);
                return ex;
            }
            catch (Exception ex)
            {
                Log.Warn(this, "Comm server request failed", ex);
                return new CommunicationErrorException(ex);
            }
        }

        private void Enqueue(Action request)
        {
            lock (_requests)
            {
                // Once AbortWorkerThread has begun, the contract check refuses the request instead
                // of queuing it.
                DbC.Require(this, !_stopRequested, "Comm server is stopped");
                _requests.Enqueue(request);
                if (_commThread == null)
                {
                    _commThread = new Thread(CommThread);
                    _commThread.Name = GetType().Name;
                    _commThread.IsBackground = true;
                    _commThread.Start();
                }
                // Wakes the comm thread if it waits on an empty queue. The pulse is sent under the
                // lock, so it cannot fall between the thread's check and its wait.
                Monitor.Pulse(_requests);
            }
        }

        private void CommThread()
        {
            CommThreadStarted();
            try
            {
                while (true)
                {
                    Action request;
                    lock (_requests)
                    {
                        // The condition is rechecked after every wake, so a pulse for a request
                        // already taken does not dequeue from an empty queue.
                        while (_requests.Count == 0 && !_stopRequested)
                            Monitor.Wait(_requests);
                        // A stop wins over queued requests. AbortWorkerThread has cleared the
                        // queue anyway.
                        if (_stopRequested)
                            break;
                        request = _requests.Dequeue();
                    }
                    try
                    {
                        request();
                    }
                    catch (Exception ex)
                    {
                        // A throwing closure, such as a failing client callback, is logged, and
                        // the thread goes on with the next request.
                        Log.Error(this, "Comm server could not answer a request", ex);
                    }
                }
            }
            finally
            {
                CommThreadStopped();
            }
        }

        /// <summary>
        /// Stops the comm thread after the request in hand; queued requests are dropped.
        /// </summary>
        public void AbortWorkerThread()
        {
            Thread commThread;
            lock (_requests)
            {
                _stopRequested = true;
                _requests.Clear();
                // Wakes a waiting comm thread so it sees the flag and leaves its loop.
                Monitor.Pulse(_requests);
                commThread = _commThread;
            }
            // Join waits for the closure in hand to finish. It is skipped when a request on the
            // comm thread stops its own thread, which would otherwise wait on itself.
            if (commThread != null && commThread != Thread.CurrentThread)
                commThread.Join();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                AbortWorkerThread();
            base.Dispose(disposing);
        }

        #endregion
    }
}
