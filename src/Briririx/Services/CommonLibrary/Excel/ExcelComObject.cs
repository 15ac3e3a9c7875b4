/*
 * Wraps one COM object and arranges wrappers into an ownership tree. A wrapper built with a parent
 * adds itself to that parent's child list, and disposing a wrapper disposes its children before
 * releasing its own COM reference. Property reads, property writes and method calls pass the
 * wrapped instance to ComWrapper, and they throw once the wrapper is disposed. A null instance is
 * what marks the disposed state, so a derived class that uses the parameterless constructor must
 * assign Instance once before any call succeeds.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Briririx.Services.CommonLibrary.Excel
{
    public class ExcelComObject : IDisposable
    {
        /// <summary>
        /// Null before a derived class assigns it and again after Dispose; IsDisposed reads only
        /// this field.
        /// </summary>
        private object _instance;

        /// <summary>
        /// Cleared on Dispose, so a disposed wrapper no longer reaches its former owner.
        /// </summary>
        private ExcelComObject _parent;

        /// <summary>
        /// Created on first registration through Childs, so a wrapper without children never
        /// allocates a list.
        /// </summary>
        private ArrayList _children;

        /// <summary>
        /// Default ctr to allow derived classes to avoid specifying the instance on initialization.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected ExcelComObject()
        {
        }

        /// <summary>
        /// Default ctr.
        /// </summary>
        /// <param name="instance">COM instance to wrap.</param>
        /// <param name="parent">Owner instance.</param>
        protected ExcelComObject(object instance, ExcelComObject parent)
        {
            // Both arguments are required here, so a root wrapper with no parent has to come
            // through the parameterless constructor.
            if (instance == null) throw new ArgumentNullException("instance");
            if (parent == null) throw new ArgumentNullException("parent");

            _instance = instance;

            _parent = parent;

            // RegisterChild throws InvalidOperationException if the parent is already disposed, so
            // a child cannot be attached to a released owner.
            _parent.RegisterChild(this);
        }

        /// <summary>
        /// Private property just for internal use.
        /// </summary>
        private ArrayList Childs
        {
            get 
            { 
                if (_children == null) _children = new ArrayList();
                return _children;
            }
        }

        /// <summary>
        /// Protected property just for internal use in derived classes.
        /// </summary>
        protected object Instance
        {
            get { return _instance; }
            set 
            {
                // The instance can be assigned only once, and only while it is still null.
                if (_instance != null) throw new InvalidOperationException("COM object instance can not be changed at runtime!");

                if (value == null) throw new ArgumentNullException(string.Format("{0}Instance", "ARG0"));

                _instance = value;
            }
        }

        public ExcelComObject Parent
        {
            get { return _parent; }
        }

        public ExcelApplication Application
        {
            get
            {
                ExcelComObject obj = this;

                // Follows parent links up to the root, which is the object whose Parent is null.
                while (obj.Parent != null)
                {
                    obj = obj._parent;
                }

                // this should be castable!
                return obj as ExcelApplication;
            }
        }

        public object GetProperty(string propertyName, params object[] specifier)
        {
            EnsureNotDisposed();
            return ComWrapper.GetProperty(_instance, propertyName, specifier);
        }

        public void SetProperty(string propertyName, object value)
        {
            EnsureNotDisposed();
            ComWrapper.SetProperty(_instance, propertyName, value);
        }

        public object InvokeMethod(string methodName, params object[] arguments)
        {
            EnsureNotDisposed();
            return ComWrapper.InvokeMethod(_instance, methodName, arguments);
        }

        internal void RegisterChild(ExcelComObject child)
        {
            if (child == null) throw new InvalidOperationException("Can not register a NULL object!");
            
            EnsureNotDisposed();

            // ArrayList.Add keeps duplicates; a child registered twice is disposed once, since
            // DisposeAllChildren skips children that are already disposed.
            Childs.Add(child);
        }

        public bool IsDisposed
        {
            get { return _instance == null; }
        }

        protected void EnsureNotDisposed()
        {
            if (IsDisposed) throw new InvalidOperationException("Can not access any properties or execute ay methods after Dispose!");
        }

        public virtual void Dispose()
        {
            // Later calls do nothing, because the first call sets _instance to null.
            if (!IsDisposed)
            {
                // Children are released first, so their COM references are gone before the owner's
                // reference is released.
                DisposeAllChildren();
                Marshal.ReleaseComObject(_instance);
                _instance = null;
                _parent = null;
            }
        }

        protected virtual void DisposeAllChildren()
        {
            if (_children != null)
            {
                foreach(ExcelComObject obj in _children)
                {
                    if (!obj.IsDisposed) obj.Dispose();
                }

                // Clearing the list drops the references to the disposed children.
                _children.Clear();
            }
        }
    }
}
