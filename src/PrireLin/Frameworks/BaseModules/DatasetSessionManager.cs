using System;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.DefaultTrees;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The session manager of a port's session: freezing holds the user's changes, applying hands
    /// them on (the offline port writes them into the dataset), resetting takes the values they
    /// started from again; the listeners hear before and after each step.
    /// </summary>
    public class DatasetSessionManager : IDatasetSessionManager
    {
        private readonly DataObjectSession _session;
        private IDataReferenceFilter _filter;

        public DatasetSessionManager(DataObjectContainerBase session, Action apply, Action reset)
        {
            _session = new DataObjectSession(session, apply, reset);
        }

        public IDataObjectSession SessionManager
        {
            get { return _session; }
        }

        /// <summary>
        /// The session's own form of the data references its clients name (null: as they are).
        /// </summary>
        public void SetDataReferenceFilter(IDataReferenceFilter filter)
        {
            _filter = filter;
        }

        /// <summary>
        /// The session's own filter of the data references: the session itself where it is an
        /// IDataReferenceFilter, else none.
        /// </summary>
        public void SetDataReferenceFilter(object session)
        {
            SetDataReferenceFilter(session as IDataReferenceFilter);
        }

        /// <summary>
        /// The path of a data reference as the session holds it (through its filter).
        /// </summary>
        public string FilterReference(string path)
        {
            return _filter == null ? path : string.Join(".", _filter.Filter(path.Split('.')));
        }

        public event DataObjectSessionEventDelegate PreApplyEvent
        {
            add { _session.PreApplyEvent += value; }
            remove { _session.PreApplyEvent -= value; }
        }

        private sealed class DataObjectSession : IDataObjectSession
        {
            private readonly DataObjectContainerBase _session;
            private readonly Action _apply;
            private readonly Action _reset;
            private bool _frozen;

            public DataObjectSession(DataObjectContainerBase session, Action apply, Action reset)
            {
                DbC.RequireParameterNotNull(this, session, apply, reset);
                _session = session;
                _apply = apply;
                _reset = reset;
            }

            public PrireLin.Frameworks.DataObjects.Framework.IDataObjectTreeNode Session
            {
                get { return _session.Treenode; }
            }

            public bool Frozen
            {
                get { return _frozen; }
            }

            public void Freeze()
            {
                SetFrozen(true);
                Raise(PostFreezeEvent);
            }

            public void Unfreeze()
            {
                SetFrozen(false);
            }

            /// <summary>
            /// The session's SessionState tells it too (a session root that has one).
            /// </summary>
            private void SetFrozen(bool frozen)
            {
                _frozen = frozen;
                SessionStateContainer state = _session is OfflineSessionBase ? ((OfflineSessionBase)_session).SessionState
                    : _session is OnlineSessionBase ? ((OnlineSessionBase)_session).SessionState : null;
                if (state != null)
                    state.SessionFrozen.Value = frozen;
            }

            public void Apply()
            {
                Raise(PreApplyEvent);
                _apply();
                SetFrozen(false);
                Raise(PostApplyEvent);
            }

            public void Reset()
            {
                _reset();
                SetFrozen(false);
                Raise(PostRevertEvent);
            }

            private void Raise(DataObjectSessionEventDelegate handler)
            {
                if (handler != null)
                    handler(this);
            }

            public event DataObjectSessionEventDelegate PreApplyEvent;

            public event DataObjectSessionEventDelegate PostApplyEvent;

            public event DataObjectSessionEventDelegate PostFreezeEvent;

            public event DataObjectSessionEventDelegate PostRevertEvent;
        }
    }
}
