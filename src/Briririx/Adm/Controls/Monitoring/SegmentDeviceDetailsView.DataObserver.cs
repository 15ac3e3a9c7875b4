/*
 * Routes the data observer's updates by client reference: 0 is the node count, 1 the selected tag
 * identifier and 2 the identifier enumeration list. The count drives ShowNodes, which hides rows
 * whose node index (the row's Tag) reaches the count and adds rows for indexes above the highest
 * one still visible. The selection and the label table built from the list are both kept in
 * fields, so ShowTagTitle can run after either update and sets the column title only once both are
 * known. IntegerOf reads signed or unsigned 32-bit values and gives 0 for anything else.
 */
namespace Briririx.Adm.Controls.Monitoring
{
    using System;
    using System.Collections;
    using BrinoLin.BasicDataTypes;
    using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
    using Xceed.Grid;

    /// <summary>
    /// The data observer's updates: the segment's active node count gives the grid one row per
    /// node (rows past it are hidden), the node tag selection and its enumeration list the title
    /// of the tag column.
    /// </summary>
    public partial class SegmentDeviceDetailsView
    {
        private int nodeTagSelection = -1;

        private void DataObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (SubscriptionData update in e.Updates)
            {
                switch (update.ClientReference)
                {
                    case 0:
                        ShowNodes(IntegerOf(update.Value));
                        break;
                    case 1:
                        nodeTagSelection = IntegerOf(update.Value);
                        ShowTagTitle();
                        break;
                    case 2:
                        EnumerationListValue entries = update.Value as EnumerationListValue;
                        if (entries != null && ResourceManager != null)
                        {
                            // A new table replaces the old one, so labels from an earlier list
                            // don't linger, and entries without a label are left out.
                            nodeTagIdentifierLabels = new Hashtable();
                            foreach (EnumerationListEntry entry in entries.Value)
                            {
                                if (entry != null && entry.Label != null)
                                {
                                    nodeTagIdentifierLabels[entry.Value.Value] = ResourceManager.GetString(entry.Label.Value);
                                }
                            }
                            ShowTagTitle();
                        }
                        break;
                }
            }
        }

        private void ShowNodes(int nodeCount)
        {
            gridDeviceMeasurements.BeginInit();
            int highestVisibleNodeIndex = -1;
            foreach (DataRow row in gridDeviceMeasurements.InnerGridControl.DataRows)
            {
                if (row.Visible)
                {
                    // Suppose rows 0 to 4 are visible and the count is 3: rows 3 and 4 are hidden,
                    // the highest visible index stays 2, and nothing is added. A later count of 6
                    // then adds new rows 3 to 5 through AddNewRow, while the hidden rows stay
                    // hidden.
                    if ((int)row.Tag >= nodeCount)
                    {
                        row.Visible = false;
                        ((CodiaRow)row).DataPathValid = false;
                    }
                    else
                    {
                        highestVisibleNodeIndex = Math.Max(highestVisibleNodeIndex, (int)row.Tag);
                    }
                }
            }
            for (int i = highestVisibleNodeIndex + 1; i < nodeCount; i++)
            {
                AddNewRow(i);
            }
            gridDeviceMeasurements.EndInit();
        }

        private void ShowTagTitle()
        {
            // A missing label leaves the title as it was.
            if (nodeTagIdentifierLabels != null && nodeTagIdentifierLabels[nodeTagSelection] != null)
            {
                colNodeTag.Title = (string)nodeTagIdentifierLabels[nodeTagSelection];
            }
        }

        private static int IntegerOf(CoDIAValue value)
        {
            if (value is I32Value)
            {
                return ((I32Value)value).Value;
            }
            if (value is U32Value)
            {
                return (int)((U32Value)value).Value;
            }
            return 0;
        }
    }
}
