/*
 * Represents one entry in the list of recently viewed oscilloscope recordings. It wraps an
 * oscilloscope data store, and can also hold a file name, the oscilloscope control showing it and
 * a state. The date, description and tab title are read from the store's Data on every call, so a
 * store must be set before they are used. The tab page is found as the assigned control's parent.
 */
using System;
using System.ComponentModel;
using PrireLin.Components.GUI;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using PrireLin.Components.GUI.ShellControls;

namespace Briririx.Adm.Controls.Oscilloscope
{
    /// <summary>
    /// Eintrag der Liste der zuletzt angesehenen Oszillografen-Aufzeichnungen.
    /// </summary>
    public class RecentOsciRecording
    {
        private PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeDataStore osciDataStore;
        private string fileName;
        /// <summary>
        /// Stays null when the entry is built from a data store alone; AssignedTabPage then returns
        /// null.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope assignedOsciControl;
        private RecentOsciRecordingState state;


        /// <summary>
        /// Initializes a new instance of the <see cref="RecentOsciRecording"/> class.
        /// </summary>
        /// <param name="assignedOsciControl">The assigned oscilloscope control.</param>
        public RecentOsciRecording(PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope assignedOsciControl)
            : this(
            assignedOsciControl.DataStore
            )
        {
            // The chained constructor has already stored the control's DataStore, so only the
            // control itself is kept here.
            this.assignedOsciControl = assignedOsciControl;
        }

        public RecentOsciRecording(OscilloscopeDataStore osciDataStore)
        {
            this.osciDataStore = osciDataStore;
        }


        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        
        public OscilloscopeDataStore OsciDataStore
        {
            get { return osciDataStore; }
            set { osciDataStore = value; }
        }


        public DateTime RecordDate
        {
            get 
            {
                return osciDataStore.Data.RecordDate;
            }
        }

        public string Description
        {
            get
            {
                // Newlines are replaced so that a multi-line description fits on one line, e.g.
                // "Line A" + NewLine + "Line B" becomes "Line A | Line B".
                return osciDataStore.Data.Description.Replace(Environment.NewLine, " | ");
            }
        }

        public RecentOsciRecordingState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }


        public PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope AssignedOsciControl
        {
            get
            {
                return assignedOsciControl;
            }
            set
            {
                assignedOsciControl = value;
            }
        }


        public PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPageBase AssignedTabPage
        {
            get
            {
                if (assignedOsciControl != null)
                {
                    // Returns null through "as" when the control's parent is not an
                    // AdvancedTabPageBase.
                    return assignedOsciControl.Parent as PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPageBase;
                }

                return null;
            }
        }


        public string TabTitle
        {
            get
            {
                // A non-empty file name wins and the directory part is dropped, e.g. a path ending
                // in "run1.osc" gives "run1.osc".
                if ((fileName != null) && (fileName.Length > 0))
                {
                    return System.IO.Path.GetFileName(fileName);
                }
                else
                {
                    string anfang;

                    if (osciDataStore.Data.RecordDate != DateTime.Now.Date)
                    {
                        anfang = osciDataStore.Data.RecordDate.ToShortDateString() + " ";
                    }
                    else
                    {
                        anfang = String.Empty;
                    }

                    // Without a file name the title is built from the optional date prefix, the
                    // time and the description, e.g. "14:30 - Test", formatted in the current
                    // culture.
                    return anfang + osciDataStore.Data.RecordDate.ToShortTimeString() + " - "
                            + Description;
                }

            }
        }
    }
}
