using System;

using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
    /// <summary>Class provide work with sequence exceptions from sequence programmer's point of view</summary>
    public class SequenceExceptionsHandler
    {
        #region Attributes

        /// <summary>Unhandled exception from the sequence.</summary>
        private Exception _UnhandledException;
        /// <summary>
        /// Storage used by the internal UnhandledException property and by subclasses.
        /// </summary>
        protected Exception UnhandledExceptionInt 
        { 
            get { return this._UnhandledException; } 
            set
            {
                // Asserts the slot is empty, so a second exception before Catch or Rethrow is
                // reported.
                DbC.Assert(this, UnhandledException == null, "An attempt to overwrite an unhandled sequence exception in the sequence with a new one", UnhandledException);

                // While a subscriber exists the exception goes to it and is not stored, so Catch,
                // Rethrow and IsExceptionRaised then see nothing.
                if(this.OnUnhandledException != null)
                {
                    // Assigning null with a subscriber raises nothing and just clears the slot.
                    if (value != null)
                    {
                        this.OnUnhandledException(this._Context, value);
                    }
                    this._UnhandledException = null;
                }
                else
                {
                    this._UnhandledException = value;
                }
            } 
        }
        
        /// <summary>Sequence context</summary>
        private SequenceContext _Context;

        #endregion


        public delegate void UnhandledExceptionEventHandler(SequenceContext context, Exception exception);

        /// <summary>
        /// Event which is raised when unhandled exception is raised in the sequence  
        /// </summary>
        public event UnhandledExceptionEventHandler OnUnhandledException;

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="context"></param>
        internal SequenceExceptionsHandler(SequenceContext context)
            : base()
        {
            DbC.RequireParameterNotNull(this, context);

            _Context = context;
        }

        /// <summary>
        /// Constructor with a dummy parameter to force necessary sanity checks in the descendand!
        /// </summary>
        protected SequenceExceptionsHandler(SequenceContext context, int dummy) 
        {
            // The dummy value is compared only so the parameter counts as used; any other value
            // passes the check.
            if(dummy == 123454321)
            {
                DbC.Fail(this, "This is a dummy DbC only to use the dummy parameter!");
            }

            DbC.RequireParameterNotNull(this, context);

            _Context = context;
        }

        /// <summary>
        /// Access to the sequence's unhandled exception. 
        /// </summary>
        internal Exception UnhandledException
        {
            set
            {
                UnhandledExceptionInt = value;
            }
            get
            {
                return UnhandledExceptionInt;
            }
        }


        /// <summary>
        /// Catch and delete any unhandled exception - doesn't matter that it is CoDIA exception or not.
        /// </summary>
        /// <returns>unhandled exception or null value is there is no exception</returns>
        public Exception Catch()
        {
            Exception unhandledException = _UnhandledException;
            _UnhandledException = null;
            return unhandledException;
        }

        /// <summary>
        /// Catch and delete an exception from specified type. If there isn't any exception
        /// or the exception is from different type, null value is returned.
        /// </summary>
        /// <param name="type">requested exception type</param>
        /// <returns>Catched exception or null value</returns>
        public Exception Catch(Type type)
        {
            Exception unhandledException = _UnhandledException;

            if (unhandledException != null)
            {
                Type exceptionType = unhandledException.GetType();

                // Matches the exact type or a derived type, so Catch(typeof(Exception)) catches
                // everything.
                if (exceptionType == type || exceptionType.IsSubclassOf(type) == true)
                {
                    _UnhandledException = null;
                }
                else
                {
                    // A non-matching exception stays stored and null is returned.
                    unhandledException = null;
                }
            }

            return unhandledException;
        }

        /// <summary>
        /// Catch and delete a CoDIA exception. If there isn't any CoDIA exception,
        /// a empty CoDIAException is returned.
        /// </summary>
        /// <returns>Catched exception or empty CoDIAException</returns>
        public CoDIAException CatchCoDIA()
        {
            Exception exception = _UnhandledException;
            CoDIAException unhandledException = exception as CoDIAException;
            
            // Only a CoDIA exception is removed; any other stored exception stays.
            if (unhandledException != null)
            {
                _UnhandledException = null;
            }
            
            if (unhandledException == null)
            {
                // With no CoDIA exception the shared Success value is returned, never null.
                unhandledException = CoDIAException.Success;
            }

            return unhandledException;
        }

        /// <summary>
        /// Rethrow catched exception with original exception type
        /// </summary>
        /// <exception cref="Exception">thrown original exception</exception>
        public void Rethrow()
        {
            Exception unhandledException = _UnhandledException;
            // Cleared before throwing, so the exception is rethrown only once.
            _UnhandledException = null;

            if (unhandledException != null)
            {
                if (unhandledException is CoDIAException) 
                {
                    CoDIAException codiaException = (CoDIAException)unhandledException;
                    // A CoDIA exception is cloned instead of rebuilt through the constructor.
                    unhandledException = codiaException.Clone() as Exception;
                }
                else 
                {
                    // The original becomes the inner exception; the type needs a (string,
                    // Exception) constructor or this call throws.
                    unhandledException = (Exception)Activator.CreateInstance(unhandledException.GetType(),  
                        unhandledException.Message, unhandledException);
                }
                Log.Warn(this, "Rethrowing sequence execption: " + unhandledException);

                throw unhandledException;
            }
        }

        /// <summary>
        /// Rethrow catched exception in specified exception type. The catched exception
        /// is placed as inner exception into the new exception type.
        /// </summary>
        /// <param name="exceptionType">exception type to rethrow</param>
        /// <param name="message">own exception message</param>
        /// <exception cref="Exception">thrown a new exception</exception>
        public void Rethrow(Type exceptionType, string message)
        {
            Exception unhandledException = _UnhandledException;
            _UnhandledException = null;

            if (unhandledException != null)
            {
                // The given type needs a (string, Exception) constructor; if the instance is not
                // an Exception, the cast yields null and throwing null raises
                // NullReferenceException.
                Exception newException = Activator.CreateInstance(exceptionType, message, 
                    unhandledException) as Exception;

                throw newException;
            }
        }

        /// <summary>
        /// Test whether the sequence raised an exception
        /// </summary>
        /// <returns>true is exception was raised, false otherwise</returns>
        public bool IsExceptionRaised()
        {
            return (_UnhandledException != null);
        }

    }
}
