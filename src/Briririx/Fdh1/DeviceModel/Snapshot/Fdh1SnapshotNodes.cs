using System.Collections.Generic;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment;
using Briririx.Fdh1.DeviceModel.MeiHelper;

namespace Briririx.Fdh1.DeviceModel.Snapshot
{
    // Interface die ALLE Nodes Arrays als IEnumerable zusammenführt. So kann von verschiedenen Klassen die "abstract" von dieser Klasse erben ohne eigenen Node-Container zu benötigen auf die Nodes im ReadSnapshot zugegriffen werden. 
    // Das eigentliche Problem ist, dass man Arrays von Structs nicht generisch implementieren kann.
    //
    // Notes:
    // 1 - Keine Anforderung, dass das IEnumerable interface implementiert wird, sonst wird es nicht so einfach die NodeString verschiedener Nodestrukturen auszugeben. Im ReadSnapshot gibt es ein Textfeld für Nodes, das von den Nodes in dieser Klasse befüllt wird.
    //
    public abstract class Fdh1SnapshotNodes : Fdh1SnapshotBasic
    {
        // Jede Implementierung liefert die eigenen Nodes aus ihrem eigenen Container als IEnumerable<T>
        public abstract IEnumerable<Fdh1SnapshotMeiHelper.NodeBasicData> AllNodes { get; }
    }

    /// <summary>
    /// Holds the node records of the basic snapshot layout; AllNodes exposes the same array without
    /// copying it.
    /// </summary>
    public class Fdh1SnapshotNodesBasic : Fdh1SnapshotNodes
    {
        // Jede Implementierung hält die eigenen Nodes in speziellen Containern:
        public Fdh1SnapshotMeiHelper.NodeBasicData[] Nodes { get; private set; }

        // Parameterloser Constructor darf nicht ninstanzierbar sein.
        protected Fdh1SnapshotNodesBasic() { }

        // Jede Implementierung liefert die eigenen Nodes aus ihrem eigenen Container als IEnumerable<T>
        public override IEnumerable<Fdh1SnapshotMeiHelper.NodeBasicData> AllNodes => Nodes;

        //--------------------------------------------------------------------------
        // Article: http://msdn.microsoft.com/en-us/library/ms364047%28v=vs.80%29.aspx#pattern3
        public static Fdh1SnapshotNodesBasic Parse(Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, Fdh1GeneralMeiHelper.OosLimits oosLimits, byte[] systemSegment, byte[] expert, byte[] nodeData, out bool newNodeTags)
        {
            // Created through the protected constructor, so Parse is the only way outside a
            // subclass to obtain an instance.
            var result = new Fdh1SnapshotNodesBasic();

            // The base data must be parsed first, because the node loop below reads
            // Segment.Actual.C_H1_COMMISSIONED from it.
            Fdh1SnapshotBasic.Parse(result, deviceMapping, oosLimits, systemSegment, expert, out newNodeTags);

            var navStructs = new List<Fdh1SnapshotMeiHelper.NodeBasicData>();

            var reader = Fdh1GeneralMeiHelper.CreateReader(nodeData);

            Fdh1SnapshotMeiHelper.NodeBasicData nav;
            // Reads fixed records until the stream is exhausted; empty nodeData yields an empty,
            // non-null Nodes array.
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                nav = new Fdh1SnapshotMeiHelper.NodeBasicData();
                // Each call must advance the reader, otherwise this loop never ends.
                Fdh1SnapshotMeiHelper.Parse_SNAPSHOT_NODE_BASIC(nav, reader, deviceMapping, result.Segment.Actual.C_H1_COMMISSIONED);
                navStructs.Add(nav);
            }

            result.Nodes = navStructs.ToArray();

            return result;
        }
    }

    /// <summary>
    /// Extended layout; its node records are also returned as NodeBasicData through AllNodes.
    /// </summary>
    public class Fdh1SnapshotNodesExtended : Fdh1SnapshotNodes
    {
        public Fdh1SnapshotMeiHelper.NodeExtData[] Nodes { get; private set; }

        // Parameterloser Constructor darf nicht ninstanzierbar sein.
        protected Fdh1SnapshotNodesExtended() { }

        // Jede Implementierung liefert die eigenen Nodes aus ihrem eigenen Container als IEnumerable<T>
        public override IEnumerable<Fdh1SnapshotMeiHelper.NodeBasicData> AllNodes => Nodes;

        //--------------------------------------------------------------------------
        public static Fdh1SnapshotNodesExtended Parse(Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, Fdh1GeneralMeiHelper.OosLimits oosLimits, byte[] systemSegment, byte[] expert, byte[] nodeData)
        {
            var result = new Fdh1SnapshotNodesExtended();

            bool unused;
            // The new-node-tags flag is discarded here; only the basic parse hands it back to the
            // caller.
            Fdh1SnapshotBasic.Parse(result, deviceMapping, oosLimits, systemSegment, expert, out unused);
            var sysData = result.System;

            var navStructs = new List<Fdh1SnapshotMeiHelper.NodeExtData>();

            var reader = Fdh1GeneralMeiHelper.CreateReader(nodeData);

            Fdh1SnapshotMeiHelper.NodeExtData nav;

            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                nav = new Fdh1SnapshotMeiHelper.NodeExtData();
                // The extended record additionally depends on the fieldbus type from the system
                // data parsed above.
                Fdh1SnapshotMeiHelper.Parse_SNAPSHOT_NODE_EXT((Fdh1SnapshotMeiHelper.NodeExtData)nav, reader, deviceMapping, sysData.C_FIELDBUS_TYPE, result.Segment.Actual.C_H1_COMMISSIONED);
                navStructs.Add(nav);
            }

            // Nodes stays null until parsing succeeds; if a record read throws, no instance is
            // returned.
            result.Nodes = navStructs.ToArray();

            return result;
        }
    }
}
