using System;
using System.Collections.Generic;
using Briririx.DataTypes.Snapshot.QualityAnalyser;
using Briririx.Adm.DeviceModel;
using Briririx.Fdh1.DeviceModel.MeiHelper;
using Briririx.DataTypes.Snapshot;

namespace Briririx.Fdh1.DeviceModel.Snapshot
{
    /// <summary>
    /// Contains device model data about Profibus Snapshot. 
    /// </summary>
    public abstract class Fdh1SnapshotBasic
    {
        /// <summary>
        /// Gets or sets the System from contained MEI parameter file.
        /// </summary>
        /// <value>The System.</value>
        public Fdh1SnapshotMeiHelper.SnapshotSystem System { get; protected set; }

        /// <summary>
        /// Gets or sets the Segment from contained MEI parameter file.
        /// </summary>
        /// <value>The segment for the address.</value>
        public Fdh1SnapshotMeiHelper.SnapshotSegment Segment { get; protected set; }

        /// <summary>
        /// Gets or sets the expert messages from contained MEI expert file.
        /// </summary>
        /// <value>The messages.</value>
        public ExpertSystemRuleResult[] ExpertMessages { get; protected set; }

        /// <summary>
        /// Gets or sets the oos limits.
        /// </summary>
        /// <value>The oos limits.</value>
        public Fdh1GeneralMeiHelper.OosLimits OosLimits { get; protected set; }

        /// <summary>
        /// Parses all values and stores them in the target.
        /// </summary>
        /// <param name="result">The target a-cubed parameter set.</param>
        /// <param name="deviceMapping">The device mapping.</param>
        /// <param name="oosLimits">The oos limits.</param>
        /// <param name="systemSegment">The data form which to parse.</param>
        /// <param name="expert">The expert data.</param>
        /// <param name="newNodeTags">if set to <c>true</c> new node tags.</param>
        protected static void Parse(Fdh1SnapshotBasic result, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
            Fdh1GeneralMeiHelper.OosLimits oosLimits, byte[] systemSegment, byte[] expert, out bool newNodeTags)
        {
            // Store the OOS limits
            result.OosLimits = oosLimits;

            // Parse communication tree
            global::System.IO.BinaryReader reader = Fdh1GeneralMeiHelper.CreateReader(systemSegment);

            // Read new node tags byte
            byte newTagsByte = reader.ReadByte();
            // Any non-zero value of the first byte counts as true, not only 1.
            newNodeTags = (newTagsByte > 0);

            // Start system and segment parsing
            result.System = Fdh1SnapshotMeiHelper.Parse_SNAPSHOT_SYSTEM(reader, deviceMapping);
            // System must be parsed before Segment because both read sequentially from the same
            // reader; swapping them would misalign the stream.
            result.Segment = Fdh1SnapshotMeiHelper.Parse_SNAPSHOT_SEGMENT(reader, deviceMapping);

            // Start expert messages parsing

            // get the expert data and prepare processing
            reader = Fdh1GeneralMeiHelper.CreateReader(expert);
            // Expert data uses a fresh reader over its own buffer, so its position starts at zero
            // independent of the system/segment stream.
            List<ExpertSystemRuleResult> messages = new List<ExpertSystemRuleResult>();

            // Loops until the stream is exhausted; each TranslateExpertMessage call must advance
            // the reader, otherwise this never ends. An empty expert buffer yields an empty array,
            // not null.
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                // Try to translate the message
                ExpertSystemRuleResult expertResult = 
                    Fdh1SnapshotMeiHelper.TranslateExpertMessage(reader, deviceMapping);

                // if the message is invalid, we should not process it any further
                if (expertResult != null)
                {
                    // if it could be translated, we need to get the message so save it
                    // temporarily so it can be reused later
                    messages.Add(expertResult);
                }
            }

            // Sort messages by timestamp (ascending, so the oldest messages
            // are in the front of the array)
            messages.Sort(delegate(ExpertSystemRuleResult x, ExpertSystemRuleResult y)
            {
                // List.Sort is not stable, so messages with equal timestamps may come out in any
                // relative order.
                return x.Timestamp.CompareTo(y.Timestamp);
            });

            // Copy the messages into an array for better controllability
            result.ExpertMessages = messages.ToArray();
        }
    }
}
