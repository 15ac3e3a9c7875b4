/*
 * Shows a double-valued grid column as a read-only ValueRangesBar inside an Xceed grid cell. A
 * ValueRangesBarDataTypeAdapter supplies the value, the min/max bounds, the format strings and the
 * limits and tooltips of four coloured ranges, and the constructor's event handlers copy each
 * change onto one shared bar control. The control is never hosted in a window: the nested viewer
 * manager resizes it to each cell and paints it there, and any invalidation of the bar is passed
 * on to the assigned cell so the grid repaints. The AssignedCell setter must run before the data
 * type adapter raises events, since those handlers write to the cell without a null check.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Xceed.Grid;

using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Components.GUI.NativeControls;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;

using System.Drawing;
using System.Drawing.Design;
using Xceed.Grid.Viewers;


namespace Briririx.Adm.Controls
{
    /// <summary>
    /// CellAdapter zur Darstellung eines ValueRangesBars innerhalb eines Grid.
    /// </summary>
    public class ValueRangesBarCellAdapter : CodiaCellAdapterBase
    {
        /// <summary>
        /// Keys into barCtrl.BarRanges. Each adapter change event uses one of them to find the
        /// range whose limits or tooltip it updates.
        /// </summary>
        private const string GOOD_RANGE_ID          = "GoodRange";
        private const string EXCELLENT_RANGE_ID     = "ExcellentRange";
        private const string MAINTENANCE_RANGE_ID   = "MaintenanceRange";
        private const string NOERROR_RANGE_ID       = "NoErroRange";

        /// <summary>
        /// One bar instance serves every paint of this adapter's cell. The viewer manager changes
        /// its Size, ForeColor and Font just before it measures or draws.
        /// </summary>
        private ValueRangesBar barCtrl;

        private ValueRangesBarDataTypeAdapter dataTypeAdapter;

        /// <summary>
        /// Datentyp der Spalte.
        /// </summary>
        public static readonly Type ColumnDataType = typeof(double);

        /// <summary>
        /// Erzeugt ein Objekt der Klasse CellAdapter und legt die
        /// Grenzen, die Höhe und die Farbe des Balkens fest.
        /// </summary>
        public ValueRangesBarCellAdapter(double barLowLimit, double barHighLimit, int barHeight = 6, Color? barColor = null)
        {
            // Bar-Control zur Darstellung von Werten innerhalb von Wertebereichen.
            barCtrl                             = new ValueRangesBar();
            // Stays disabled until dataTypeAdapter_StateChanged reports an enabled state. This
            // matches the GrayText fore colour that the AssignedCell setter applies first.
            barCtrl.Enabled                     = false;            // Initial disabled!
            barCtrl.Padding                     = new Padding(1);   // Padding um das Bar-Control bevor ein Rahmen kommt
            barCtrl.ShowMinMaxValues            = true;             // Min-/Max-Wert sollen mit angezeigt werden.
            barCtrl.BarColor                    = barColor ?? Color.FromArgb(255, 255, 48);
            barCtrl.BarHeight                   = barHeight;
            barCtrl.BarLowLimit                 = barLowLimit;
            barCtrl.BarHighLimit                = barHighLimit;
            // Insertion order sets the integer indexes. GetTooltip walks them backwards, so
            // Excellent is listed first and Maintenance last. Every range starts with an empty
            // tooltip, and its limits come only from the adapter's change events.
            barCtrl.BarRanges.AddRange
            (
                new ValueRangesBar.BarRange(MAINTENANCE_RANGE_ID, Color.Blue, ""),
                new ValueRangesBar.BarRange(GOOD_RANGE_ID, Color.FromArgb(158, 158, 158), ""),
                new ValueRangesBar.BarRange(NOERROR_RANGE_ID, Color.ForestGreen, ""),
                new ValueRangesBar.BarRange(EXCELLENT_RANGE_ID, Color.ForestGreen, "")
            );
            // The bar has no window of its own, so this handler passes its repaints on to the grid
            // cell.
            barCtrl.Invalidated += new InvalidateEventHandler(barCtrl_Invalidated);

            // Erzeugen des Datatype-Adapters.
            dataTypeAdapter                     = new ValueRangesBarDataTypeAdapter();
            dataTypeAdapter.ControlType         = ParameterControlType.ValueRangesBar;
            dataTypeAdapter.StateChanged        += dataTypeAdapter_StateChanged;
            dataTypeAdapter.ValueChanged        += dataTypeAdapter_ValueChanged;
            dataTypeAdapter.Reseted             += dataTypeAdapter_Reseted;            
            // The handlers below each copy a single adapter property onto the matching bar
            // property or range. No other code in this class writes those bar values, except the
            // reset handler, which clears the value and the min/max.
            dataTypeAdapter.ValueFormatStringChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.CurrentValueFormatString = dataTypeAdapter.ValueFormatString;
            };
            dataTypeAdapter.MinimumValueChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.MinValue = dataTypeAdapter.MinimumValue;
            };
            dataTypeAdapter.MinimumValueFormatStringChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.MinValueFormatString = dataTypeAdapter.MinimumValueFormatString;
            };
            dataTypeAdapter.MaximumValueChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.MaxValue = dataTypeAdapter.MaximumValue;
            };
            dataTypeAdapter.MaximumValueFormatStringChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.MaxValueFormatString = dataTypeAdapter.MaximumValueFormatString;
            };
            dataTypeAdapter.ExcellentRangeLowLimitChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[EXCELLENT_RANGE_ID].LowLimit = dataTypeAdapter.ExcellentRangeLowLimit;
            };
            dataTypeAdapter.ExcellentRangeHighLimitChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[EXCELLENT_RANGE_ID].HighLimit = dataTypeAdapter.ExcellentRangeHighLimit;
            };
            dataTypeAdapter.ExcellentRangeTooltipChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[EXCELLENT_RANGE_ID].Tooltip = dataTypeAdapter.ExcellentRangeTooltip;
            };
            dataTypeAdapter.GoodRangeLowLimitChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[GOOD_RANGE_ID].LowLimit = dataTypeAdapter.GoodRangeLowLimit;
            };
            dataTypeAdapter.GoodRangeHighLimitChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[GOOD_RANGE_ID].HighLimit = dataTypeAdapter.GoodRangeHighLimit;
            };
            dataTypeAdapter.GoodRangeTooltipChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[GOOD_RANGE_ID].Tooltip = dataTypeAdapter.GoodRangeTooltip;
            };
            dataTypeAdapter.NoErrorRangeLowLimitChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[NOERROR_RANGE_ID].LowLimit = dataTypeAdapter.NoErrorRangeLowLimit;
            };
            dataTypeAdapter.NoErrorRangeHighLimitChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[NOERROR_RANGE_ID].HighLimit = dataTypeAdapter.NoErrorRangeHighLimit;
            };
            dataTypeAdapter.NoErrorRangeTooltipChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[NOERROR_RANGE_ID].Tooltip = dataTypeAdapter.NoErrorRangeTooltip;
            };
            dataTypeAdapter.MaintenanceRequiredRangeLowLimitChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[MAINTENANCE_RANGE_ID].LowLimit = dataTypeAdapter.MaintenanceRequiredRangeLowLimit;
            };
            dataTypeAdapter.MaintenanceRequiredRangeHighLimitChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[MAINTENANCE_RANGE_ID].HighLimit = dataTypeAdapter.MaintenanceRequiredRangeHighLimit;
            };
            dataTypeAdapter.MaintenanceRequiredRangeTooltipChanged += delegate(object sender, EventArgs e)
            {
                barCtrl.BarRanges[MAINTENANCE_RANGE_ID].Tooltip = dataTypeAdapter.MaintenanceRequiredRangeTooltip;
            };
        }

        /// <summary>
        /// Gibt die DataTypeAdapter aller im Editor angezeigten Parameter zurück,
        /// um deren aktuellen Status abfragen zu können.
        /// </summary>
        public override DataTypeAdapterBaseBase[] DataTypeAdapters
        {
            // A new one-element array is built on every get. The caller sees the single adapter
            // that backs this cell.
            get { return new DataTypeAdapterBaseBase[] { this.dataTypeAdapter }; }
        }

        /// <summary>
        /// Setzt die assoziierte Zelle, wobei nur CodiaCells unterstützt werden.
        /// </summary>
        /// <value>The Grid-Cell-Value.</value>
        public override ExtendedDataCell AssignedCell
        {
            get { return base.AssignedCell; }
            set
            {
                // The as-cast returns null for any cell that is not a CodiaCell and for a null
                // value, so both cases throw.
                CodiaCell codiaCell = value as CodiaCell;
                if (codiaCell == null)
                    throw new InvalidOperationException("Only CodiaCell or derived classed may be assigned!");

                base.AssignedCell = codiaCell;

                // The custom viewer draws the shared bar. A null editor manager together with
                // ReadOnly means the cell can never be edited in the grid.
                base.AssignedCell.CellViewerManager = new ValueRangesBarCellViewerManager(this.barCtrl);
                base.AssignedCell.CellEditorManager = null;

                base.AssignedCell.CellAdapterBackColor  = SystemColors.Control;
                base.AssignedCell.CellAdapterForeColor  = SystemColors.GrayText;
                base.AssignedCell.ReadOnly              = true;

                #region DataTypeAdapter
                // The cell is both the state summarizer and the root path provider for the
                // adapter. DataPathValid is set only after the adapter has these links.
                this.dataTypeAdapter.StateSummarizer        = codiaCell;
                this.dataTypeAdapter.RootPathProvider       = codiaCell;
                this.dataTypeAdapter.DataPathValid          = true;
                #endregion
            }
        }

        /// <summary>
        /// Gibt an, ob der CellAdapter den Wert "DefaultHorizontalAaligmnent" unterstützt.
        /// </summary>
        public override bool IsDefaultHorizontalAlignmentDefined
        {
            // Returning true makes the grid use DefaultHorizontalAlignment below, which centres
            // the cell.
            get { return true; }
        }

        /// <summary>
        /// Default-Ausrichtung der Zelle.
        /// </summary>
        public override Xceed.Grid.HorizontalAlignment DefaultHorizontalAlignment
        {
            get { return Xceed.Grid.HorizontalAlignment.Center; }
        }

        #region Event: dataTypeAdapter_StateChanged
        /// <summary>
        /// Aktuallisierung der Darstellung, wenn sch der Status geändert hat.
        /// </summary>
        /// <param name="sender">Quelle: DataTypeAdapter.</param>
        /// <param name="e">Enthält Informationen zum neuen Status.</param>
        private void dataTypeAdapter_StateChanged(object sender, ControlStateChangedEventArgs e)
        {
            // When disabled, the cell greys out and cannot become the current cell. When enabled,
            // both settings go back to their defaults instead of being given explicit values.
            if (!e.Enabled)
            {
                this.AssignedCell.CellAdapterForeColor  = SystemColors.GrayText;
                this.AssignedCell.CanBeCurrent          = false;
            }
            else
            {
                this.AssignedCell.ResetCellAdapterForeColor();
                this.AssignedCell.ResetCanBeCurrent();
            }

            this.barCtrl.Enabled = e.Enabled;
        }
        #endregion

        #region Event: dataTypeAdapter_ValueChanged
        /// <summary>
        /// Aktuallisierung der Darstellung, wenn sich der Wert geändert hat.
        /// </summary>
        private void dataTypeAdapter_ValueChanged(object sender, EventArgs e)
        {
            // The cell keeps the nullable value. The bar needs a double, so null is drawn as NaN,
            // meaning no current value.
            this.AssignedCell.Value = this.dataTypeAdapter.Value;
            this.barCtrl.CurrentValue = this.dataTypeAdapter.Value ?? double.NaN;
        }
        #endregion

        #region Event: dataTypeAdapter_Reseted
        /// <summary>
        /// Aktualiserung der Darstellung, wenn der Wert nullifiziert wurde.
        /// </summary>
        private void dataTypeAdapter_Reseted(object sender, EventArgs e)
        {
            // Clears the value and the min/max shown on the bar. The range limits and tooltips
            // stay as they were.
            this.AssignedCell.Value = null;
            this.barCtrl.CurrentValue = double.NaN;

            this.barCtrl.MinValue = double.NaN;
            this.barCtrl.MaxValue = double.NaN;
        }
        #endregion

        #region Event: barCtrl_Invalidated
        /// <summary>
        /// Das GRID muss bei jeder Änderung des ValueRangesBars ebenfalls neu gezeichnet werden.
        /// </summary>
        private void barCtrl_Invalidated(object sender, InvalidateEventArgs e)
        {
            // AssignedCell is null until the setter runs, so invalidations raised before that are
            // ignored.
            if (this.AssignedCell != null)
                this.AssignedCell.Invalidate();
        }
        #endregion

        #region GetTooltip
        /// <summary>
        /// Erstellt den Tooltip mit der Hilfe und den Wertebereichen der Baransicht.
        /// </summary>
        public override ITooltipTemplate GetTooltip(TooltipEvent ttEvent)
        {
            // The text is the adapter's help, if any, followed by one line per visible range.
            // Every appended part ends with a newline, which is what lets the trim after the loop
            // remove exactly one trailing newline.
            StringBuilder stringBuilder = new StringBuilder();

            if (!string.IsNullOrEmpty(this.dataTypeAdapter.Help))
            {
                stringBuilder.Append(this.dataTypeAdapter.Help);
                stringBuilder.Append(Environment.NewLine);
            }

            // The flag becomes true once a range has been written. From then on, lowLimit and
            // highLimit hold the limits of the range written most recently.
            bool first = false;
            double lowLimit = double.NaN;
            double highLimit = double.NaN;
            // The walk goes from the last index to the first, which with the constructor's order
            // is Excellent, NoError, Good, Maintenance.
            for (int i = this.barCtrl.BarRanges.Count - 1; i >= 0; i--)
            {
                ValueRangesBar.BarRange range = this.barCtrl.BarRanges[i];
                // A range is skipped when both limits are NaN or when the two limits are equal.
                if (double.IsNaN(range.LowLimit) == false || double.IsNaN(range.HighLimit) == false)
                {
                    if (range.LowLimit != range.HighLimit)
                    {
                        // Nach dem ersten Bereich werden nur die Teile angezeigt, 
                        // die außerhalb des zuvor angezeigten Bereichs liegen.
                        if (first)
                        {
                            // Only the new lower piece is written. For example, Excellent 8..10
                            // followed by NoError 6..10 gives a line for 6..8, and since the high
                            // limits match, no upper line is added.
                            if (!range.LowLimit.Equals(lowLimit))
                            {
                                // Each range tooltip is a composite format string: {0} is the low
                                // bound, {1} the high bound and {2} the adapter's unit.
                                stringBuilder.AppendFormat(range.Tooltip,
                                    FormatString(this.barCtrl.MinValueFormatString, range.LowLimit),
                                    FormatString(this.barCtrl.MaxValueFormatString, lowLimit),
                                    dataTypeAdapter.Unit);
                                stringBuilder.Append(Environment.NewLine);
                            }

                            // The new upper piece runs from the previous high limit to this
                            // range's high limit. For example, previous 2..5 and this range 2..7
                            // give a line for 5..7.
                            if (!range.HighLimit.Equals(highLimit))
                            {
                                stringBuilder.AppendFormat(range.Tooltip,
                                    FormatString(this.barCtrl.MinValueFormatString, highLimit),
                                    FormatString(this.barCtrl.MaxValueFormatString, range.HighLimit),
                                    dataTypeAdapter.Unit);
                                stringBuilder.Append(Environment.NewLine);
                            }
                        }
                        else
                        {
                            // The first visible range is written with its full span.
                            stringBuilder.AppendFormat(range.Tooltip,
                                FormatString(this.barCtrl.MinValueFormatString, range.LowLimit),
                                FormatString(this.barCtrl.MaxValueFormatString, range.HighLimit),
                                dataTypeAdapter.Unit);
                            stringBuilder.Append(Environment.NewLine);
                        }

                        // Only the latest range is remembered, not the union of all ranges written
                        // so far. Each range is therefore compared with the one directly before
                        // it.
                        lowLimit = range.LowLimit;
                        highLimit = range.HighLimit;

                        first = true;
                    }
                }
            }

            // Drops the final newline. The builder is empty only when there is no help and no
            // visible range.
            if (stringBuilder.Length > 0)
                stringBuilder.Remove(stringBuilder.Length - Environment.NewLine.Length, Environment.NewLine.Length);

            // The caption is the adapter's label. An icon is added only when DataState is not Ok.
            TooltipTemplate template = TooltipTemplate.CreateByEvent(ttEvent, null);
            template.Text = stringBuilder.ToString();
            template.Caption = dataTypeAdapter.Label;

            // Only Ok leaves the tooltip without a state icon.
            if (this.dataTypeAdapter.DataState != DataState.Ok)
                template.Icon = this.dataTypeAdapter.DataStateImage;

            // Platzierung des Tooltips
            AlignTooltipTemplateToCell(template);

            return template;
        }

        /// <summary>
        /// When the format is non-empty it is used as a composite format, so it must contain {0},
        /// for example "{0:F1}" turns 3.14159 into "3.1". Otherwise the current culture's
        /// ToString() is used.
        /// </summary>
        private static string FormatString(string format, double value)
        {
            if (!string.IsNullOrEmpty(format))
                return string.Format(format, value);
            return value.ToString();
        }
        #endregion

        #region GetAccessibleObjects
        /// <summary>
        /// Zugriff auf die sich innerhalb der Zelle befindlichen Objekte.
        /// </summary>
        public override void GetAccessibleObjects(System.Collections.Specialized.StringCollection objectIdentifiers)
        {
            // Identifiers from the base come first, then the bar's own accessible objects.
            base.GetAccessibleObjects(objectIdentifiers);

            if (this.barCtrl != null)
                this.barCtrl.GetAccessibleObjects(objectIdentifiers);
        }

        /// <summary>
        /// Über den übergebenen Identifier ist das GridElement eindeutig ansprechbar. 
        /// Wird "null" zurückgegeben, so ist dieses Element unbekannt.
        /// </summary>
        public override object GetAccessibleObject(string objectIdentifier)
        {
            // The base lookup takes priority, and the bar is asked only when the base returns
            // null. A null result means the identifier is unknown.
            object obj = base.GetAccessibleObject(objectIdentifier);

            if (obj == null)
                obj = this.barCtrl.GetAccessibleObject(objectIdentifier);

            return obj;
        }
        #endregion
        
        /// <summary>
        /// ViewerManager für ein ValueRangesBar innerhalb eines Grid.
        /// </summary>
        private class ValueRangesBarCellViewerManager : CellViewerManager
        {
            /// <summary>
            /// This is the same instance the adapter updates, so drawing always shows the latest
            /// values without copying them.
            /// </summary>
            private ValueRangesBar barCtrl;

            /// <summary>
            /// Initialisiert eine neue Instanz der <see cref="ValueRangesBarCellViewerManager"/> Klasse.
            /// </summary>
            /// <param name="barCtrl">ValueRangesBar, der innerhalb des Grid dargestellt werden soll.</param>
            public ValueRangesBarCellViewerManager(ValueRangesBar barCtrl)
            {
                this.barCtrl = barCtrl;
            }

            /// <summary>
            /// Bestimmung der Zeilenhöhe.
            /// </summary>
            protected override int GetFittedHeightCore(Cell cell, AutoHeightMode mode, int cellDisplayWidth, Graphics graphics, bool printing)
            {
                // The font is copied first because the preferred height depends on it. The width
                // is fixed to the cell and the height left unbounded, so the bar's own layout
                // decides the row height.
                this.barCtrl.Font = cell.Font;

                return this.barCtrl.GetPreferredSize(new Size(cellDisplayWidth, int.MaxValue)).Height;
            }

            /// <summary>
            /// Zeichnen des ValueRagesBar.
            /// </summary>
            protected override void PaintCellForeground(Cell cell, GridPaintEventArgs e, ref bool handled)
            {
                // The shared control is sized and coloured for this cell right before drawing,
                // because the same instance may have been set up for another size earlier.
                this.barCtrl.Size = cell.DisplayRectangle.Size;
                this.barCtrl.ForeColor = cell.ForeColor;

                this.barCtrl.PaintForeGround(e.Graphics, e.ClientRectangle);
                
                // Marking the paint as handled stops the grid from also drawing the cell's default
                // foreground on top of the bar.
                handled = true;
            }
        }
    }
}
