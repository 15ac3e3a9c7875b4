/*
 * Groups a fixed set of builders and runs each operation over all of them in array order: loading
 * and saving their browsable settings, checking for existing output files, and executing into an
 * output folder. Save and execute handle each builder in its own try block, so one failure is
 * reported through the Error event and the remaining builders still run. Execute rethrows instead
 * when no handler is attached. The ICollection members and the indexer forward to the array, so
 * the count is fixed at construction.
 */
namespace Briririx.Shared.Gui.ProjectBuilder.Builder
{
    using System;
    using System.Collections;

    public class BuilderCollection : ICollection
    {
        /// <summary>
        /// When a caller passes an array instead of separate arguments, this is that same array, so
        /// indexer writes are visible to the caller.
        /// </summary>
        private BuilderBase[] builder;

        public BuilderCollection(params BuilderBase[] build)
        {
            this.builder = build;
        }

        /// <summary>
        /// Has no try block, so the first builder that throws stops loading for the rest and the
        /// exception reaches the caller.
        /// </summary>
        public void LoadProperties()
        {
            foreach (BuilderBase bb in builder)
            {
                Settings.Settings.LoadBrowsableProperties(bb);
            }
        }

        public void SaveProperties()
        {
            foreach (BuilderBase bb in builder)
            {
                try
                {
                    Settings.Settings.SaveBrowsableProperties(bb);
                }
                catch (Exception ex)
                {
                    // With no handler attached, the save failure is dropped and the loop moves to
                    // the next builder.
                    if (this.Error != null)
                    {
                        this.Error(this, new ErrorEventArgs("Error saving settings", ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if any builder's file already exists in the folder, and false for an empty
        /// collection.
        /// </summary>
        public bool CheckFileExists(string folder)
        {
            bool result = false;
            foreach (BuilderBase bb in builder)
            {
                // The |= operator does not short-circuit, so every builder is asked even after a
                // match.
                result |= bb.CheckFileExists(folder);
            }
            return result;
        }

        public void Execute(string folder, bool overwrite)
        {
            foreach (BuilderBase bb in builder)
            {
                try
                {
                    // This reduces to overwrite or not exists. With overwrite false, a builder
                    // whose file is present is skipped while the others still run.
                    if (overwrite || (!overwrite && !bb.CheckFileExists(folder)))
                    {
                        bb.Execute(folder);
                    }
                }
                catch (Exception ex)
                {
                    if (Error != null)
                    {
                        // The inner exception's message is appended on a new line so the handler
                        // sees both causes.
                        if (ex.InnerException == null)
                            Error(this, new ErrorEventArgs("Error exporting file", ex.Message));
                        else
                            Error(this, new ErrorEventArgs("Error exporting file", ex.Message + Environment.NewLine + ex.InnerException.Message));
                    }
                    else
                    {
                        // Without a handler, the first failure aborts the remaining builders, and
                        // the original exception is kept as the inner exception.
                        throw new Exception("Error exporting file.", ex);
                    }
                }
            }
        }

        #region Interface ICollection Members
        public bool IsSynchronized
        {
            get { return builder.IsSynchronized; }
        }

        public int Count
        {
            get { return builder.Length; }
        }

        public void CopyTo(Array array, int index)
        {
            builder.CopyTo(array, index);
        }

        public object SyncRoot
        {
            get { return builder.SyncRoot; }
        }

        public IEnumerator GetEnumerator()
        {
            return builder.GetEnumerator();
        }
        #endregion

        #region Indexer
        /// <summary>
        /// Uses the same index range as the array; an out-of-range index throws
        /// IndexOutOfRangeException.
        /// </summary>
        public BuilderBase this[int index]
        {
            get { return builder[index]; }
            set { builder[index] = value; }
        } 
        #endregion

        #region Error Event
        public delegate void ErrorMessageDelegate(object sender, ErrorEventArgs arg);

        public event ErrorMessageDelegate Error;

        public class ErrorEventArgs : EventArgs
        {

            private string title;
            private string message;

            public ErrorEventArgs(string title, string message)
            {
                this.title = title;
                this.message = message;
            }

            public string Title
            {
                get { return title; }
            }

            public string Message
            {
                get { return message; }
            }
        }

        #endregion

    }
}
