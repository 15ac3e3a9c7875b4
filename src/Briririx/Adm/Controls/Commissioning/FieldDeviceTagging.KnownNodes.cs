namespace Briririx.Adm.Controls.Commissioning
{
    using System;
    using System.Collections.Generic;
    using BrinoLin.BasicDataTypes;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Services.Application.DataAccess;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.StandardControls.Grid;

    public partial class FieldDeviceTagging
    {
        /// <summary>
        /// KnownNodesIndexList holds the slot indexes of the known nodes: each gets a row of the tag
        /// grid (bound to NodeTag[index], a cached row reused first); the row of a node no longer
        /// known is hidden and goes back into the cache.
        /// </summary>
        private void KnownNodesObserverUpdate(object sender, ObserverUpdateEventArgs e)
        {
            foreach (BaseSubscriptionService.SubscriptionData data in e.Updates)
            {
                if (data.ValueChanged)
                {
                    DbC.Require(this, data.Value is ByteArrayValue, "Unexpected value type! Expected ByteArrayValue.");
                    byte[] indices = (data.Value as ByteArrayValue).Value ?? new byte[0];
                    _knownNodesUpdateRevision++;

                    foreach (byte index in new List<byte>(_knownNodeIndices.Keys))
                    {
                        if (Array.IndexOf(indices, index) < 0)
                        {
                            Xceed.Grid.DataRow row = _knownNodeIndices[index];
                            _knownNodeIndices.Remove(index);
                            row.Visible = false;
                            ((CodiaRow)row).DataPathValid = false;
                            _cachedKnownNodeRows.Add(row);
                        }
                    }
                    foreach (byte index in indices)
                    {
                        if (!_knownNodeIndices.ContainsKey(index))
                        {
                            _knownNodeIndices[index] = AddGridFieldDeviceTagsRow(index);
                        }
                    }
                }
            }
        }
    }
}
