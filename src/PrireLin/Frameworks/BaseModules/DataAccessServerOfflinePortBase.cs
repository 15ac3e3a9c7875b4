using System;
using System.Collections.Generic;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// An offline port that gives a GUI its session's data objects by path: subscriptions publish
    /// the values (or, for a path ending in an attribute name, the data object's label, help or
    /// enumeration list) and every change; reads and writes go to the session, which a commit writes into
    /// the dataset (at once in direct access mode).
    /// </summary>
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    public abstract class DataAccessServerOfflinePortBase : OfflinePortBase, ISessionDataAccessPort
    {
        private DataAccessMode _accessMode = DataAccessMode.BlockMode;
        private int _subscriptionId;

        DataAccessMode ISessionDataAccessPort.AccessMode
        {
            get { return _accessMode; }
            set { _accessMode = value; }
        }

        int ISessionDataAccessPort.NextSubscriptionId()
        {
            return ++_subscriptionId;
        }

        protected DataAccessServerOfflinePortBase(bool instancePerConnection, OfflineSessionBase session)
            : base(instancePerConnection, session)
        {
        }

        /// <summary>
        /// A port that may lock the module's dataset while it is active (as the online ports).
        /// </summary>
        protected DataAccessServerOfflinePortBase(bool instancePerConnection, bool lockDataset, OfflineSessionBase session)
            : this(instancePerConnection, session)
        {
            LockDataset = lockDataset;
        }

        public bool LockDataset { get; private set; }

        /// <summary>
        /// The co-routine's diagnostics (automatic breakpoints) for the port's sequence bodies.
        /// </summary>
        protected static SequenceDiagnostic Diagnostic
        {
            get { return BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic; }
        }

        /// <summary>
        /// Gets the servers of the port's dynamically required services (DynamicRequiredService
        /// attributes) by alias: the sequence answers with a RequiredServices holding those the
        /// configuration binds to the port.
        /// </summary>
        protected void Sequence_GetDynamicServices(SequenceContext context, System.Collections.ArrayList serviceAliasNames)
        {
            BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices services = new BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices();
            foreach (DynamicRequiredServiceAttribute attribute in GetType().GetCustomAttributes(typeof(DynamicRequiredServiceAttribute), true))
            {
                if (serviceAliasNames.Contains(attribute.Alias))
                {
                    services.Bind(attribute.Alias, attribute.Service, BoundServices.GetService(attribute.Alias, attribute.Service));
                }
            }
            FinishSequence(context, services);
        }

        /// <summary>
        /// Gives the dynamically required services back; the bound servers stay with the port.
        /// </summary>
        protected void Sequence_ReleaseDynamicServices(SequenceContext context, string[] serviceAliasNames)
        {
            FinishSequence(context);
        }

        private static void FinishSequence(SequenceContext context, params object[] responseParameters)
        {
            context.ContextInformation.SequenceFunction = Sequence_Answer;
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, responseParameters);
        }

        [SequenceImplementationFound]
        private static void Sequence_Answer(SequenceContext context)
        {
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            context.SetSequenceResult(CoDIAException.Success, context.SequenceParameters);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IDataAccessServer) || serviceName == typeof(IExtendedBaseSubscriptionServer) || serviceName == typeof(IBaseSubscriptionServer))
                return new SessionDataAccessServer(this, client);
            return base.GetService(serviceName, client);
        }

        /// <summary>
        /// The sequence scope of an offline port's sequence body (using (CoRoutine.ExecuteSequence(context)) { ... }):
        /// the context's sequence runs to its end as the body has run.
        /// </summary>
        protected static class CoRoutine
        {
            private sealed class Scope : IDisposable
            {
                private readonly SequenceContext _context;

                public Scope(SequenceContext context)
                {
                    _context = context;
                }

                [SequenceImplementationFound]
                private static void Finish(SequenceContext context)
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                }

                public void Dispose()
                {
                    if (_context == null)
                        return;
                    _context.ContextInformation.SequenceFunction = Finish;
                    BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(_context);
                }
            }

            public static IDisposable ExecuteSequence(SequenceContext context)
            {
                return new Scope(context);
            }

            /// <summary>
            /// The co-routine's own: a sequence started with its parameters, the diagnostics.
            /// </summary>
            public static void ExecuteSequence(SequenceContext context, params object[] sequenceParameters)
            {
                BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sequenceParameters);
            }

            public static SequenceDiagnostic Diagnostic
            {
                get { return BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic; }
            }

            /// <summary>
            /// The frame calls of a sequence run in one piece (see the co-routine's).
            /// </summary>
            public static void BeginSequenceImplementation(SequenceContext context, params object[] sequenceParameters)
            {
                BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.BeginSequenceImplementation(context, sequenceParameters);
            }

            public static void PersistentVariable<T>(out T variable)
            {
                BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.PersistentVariable(out variable);
            }

            public static void EnterSequence()
            {
                BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.EnterSequence();
            }

            public static void After(SequenceContext context)
            {
                BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.After(context);
            }

            public static void ExitSequence()
            {
                BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExitSequence();
            }
        }
    }
}
