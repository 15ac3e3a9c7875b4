/*
 * A combobox control whose value is an unsigned 32-bit number. Once the inherited parameter state
 * is initialized, setting Value converts the incoming object to uint and passes it, wrapped in a
 * U32Value, to SetComboboxValue. It then stores the original object through the base property.
 * Entries are read from "BitEnumerationList" under the control's full data path, and each entry
 * pairs a value with its display text.
 */
using System;
using BrinoLin.BasicDataTypes;
using Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using System.Windows.Forms;
using CoDIA;

namespace Briririx.ZenraFen.Controls {
    public class FFNormalModeSelector : ComboboxBase {

        #region Public Properties

        public override object Value {
            set {
                // Before initialization the value only reaches the base. Convert.ToUInt32 turns an
                // int 5 into 5u but throws OverflowException for -1, and it returns 0 for null.
                if (parameterState.IsInitialized ) {
                    uint val = Convert.ToUInt32 ( value );
                    SetComboboxValue ( new U32Value ( val ) );
                }

                // This runs in both cases and stores the unconverted object, so the getter returns
                // what the caller passed.
                base.Value = value;
            }

            get {
                return base.Value as object;
            }
        }

        #endregion Public Properties

        #region Protected Properties

        protected override DataPath ComboboxEntriesDataPath {
            get {
                // The entry list sits one path step below this control's own data path.
                return this.FullDataPath.Append ( new DataPath ( "BitEnumerationList" ) );
            }
        }

        #endregion Protected Properties

        #region Construction

        public FFNormalModeSelector () {
        }

        #endregion Construction

        #region Nested Types

        /// <summary>
        /// Derived class from ComboboxItem to allow ezier creation of Normal Mode Selector entries
        /// </summary>
        private class FFNormalModeSelectorItem : ComboboxItem {

            #region Construction

            public FFNormalModeSelectorItem ( CoDIAValue listEntry, string label ) {
                this.listEntry = listEntry;
                this.label     = label;
            }

            #endregion Construction

            #region Overrides

            /// <summary>
            /// Returning the label makes the item show its text wherever it is rendered through
            /// ToString.
            /// </summary>
            public override string ToString () {
                return label;
            }

            #endregion Overrides

            #region Properties

            /// <summary>
            /// Label to be shown in GUI
            /// </summary>
            public virtual string Label {
                get { return this.label; }
            }

            #region Membervars

            private readonly CoDIAValue listEntry;
            private readonly string label;

            #endregion Membervars

            #endregion Properties

            #region Protected Members

            /// <summary>
            /// Value associated with label
            /// </summary>
            public override CoDIAValue ListEntry {
                // This is the value that corresponds to the label shown for this item.
                get { return this.listEntry; }
            }

            #endregion Protected Members
        }

        #endregion Nested Types
    }
}
