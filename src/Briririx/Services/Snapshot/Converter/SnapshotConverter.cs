/*
 * Converts old ADM1 snapshot XML into documents that the current snapshot model can deserialize,
 * and splits snapshot reports into list items for display. ConvertAdm1Snapshots runs two stages:
 * first it patches the DOM of an ExtendedXmlDocument (enum texts renamed, min/max values removed,
 * L_ value nodes cloned). Then it deserializes that text into DMALoggingRoot and wraps each report
 * in a SnapshotDataStore, which gets a new ID, quality ranges and alarm entries, an analyzer pass
 * and revision 2 before being serialized again. CreateSnapshotItems streams a report string, lifts
 * each Snapshot element into its own DMALoggingRoot document and keys it by segment number.
 * CreateSnapshotListItem later turns one such item into a summary row, and no method keeps state
 * between calls.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using PrireLin.Infrastructure.Helper;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;
using Briririx.DataTypes.Snapshot.QualityAnalyser;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Services.Snapshot.Converter
{
    /// <summary>
    /// Responsible for the conversion of ADM1 snapshot(s) to current BRIRIRIX snapshot(s).
    /// </summary>
    public static class SnapshotConverter
    {
        /// <summary>
        /// Namespace of a snapshot document (schema DMALoggingBase) and of the schema and instance
        /// namespaces declared on its root.
        /// </summary>
        public const string DMA_LOGGING_BASE_XSD_URL = "http://www.welvonia.com/2005/DMALoggingBase.xsd";
        public const string XSD = "http://www.w3.org/2001/XMLSchema";
        public const string XSI = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// Patches input ADM1 snapshot(s) to make it (them) deserializeable for current BRIRIRIX data model.
        /// </summary>
        /// <param name="input">ADM1 snapshot (report(s))</param>
        /// <returns>Empty string if no input is provided, else patched value that is deserializeable for current BRIRIRIX data model</returns>
        public static string ConvertAdm1Snapshots(string input)
        {
            // Stays empty when the input is null or empty, and also when any step below throws,
            // because the catch only logs; callers get an empty string in both cases.
            string result = string.Empty;
            try
            {
                DateTime start_time = DateTime.Now;
                // The DOM-level patches run first on the raw text, and their output string is what
                // PatchDeserializeableAdm1Reports then deserializes.
                if (!string.IsNullOrEmpty(input))
                {
                    ExtendedXmlDocument adm1 = new ExtendedXmlDocument(input);
                    string step_1_result = PatchNonDeserializeableAdm1Reports(adm1);
                    result = PatchDeserializeableAdm1Reports(step_1_result);
                }
                // Logs the milliseconds elapsed since start_time, also when the input was empty
                // and nothing was converted.
                Log.Debug(typeof(SnapshotConverter), "Convert ADM1 reports duration [ms]: " + DateTime.Now.Subtract(start_time).TotalMilliseconds + " - " + DateTime.Now.ToString("HH:mm:ss,ffff"));
            }
            catch (Exception e)
            {
                Log.Debug(typeof(SnapshotConverter), "Failed to convert ADM1 Snapshot(s)", e);
            }
            return result;
        }

        /// <summary>
        /// Searches and returns the Snapshots revision
        /// </summary>
        /// <param name="input">All Snapshots</param>
        /// <returns>Revision of the first found Snapshot, otherwise 1</returns>
        public static int GetSnapshotRevision(string input)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), input);
            DbC.Require(typeof(SnapshotConverter), input != string.Empty, "Input string is empty!");
            // Returned when no Snapshot element in the input carries a Revision attribute.
            int snapshotRevision = 1;
            StringReader stringReader = new StringReader(input);
            XmlTextReader reader = new XmlTextReader(stringReader);
            // With no resolver the reader does not fetch external DTDs or entities that the input
            // refers to.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                // A Snapshot element without a Revision attribute is passed over and the scan goes
                // on to the next one; MoveToAttribute both tests for the attribute and positions
                // the reader on it, so reader.Value is its text. Example: first Snapshot has no
                // Revision, second has Revision="2", so the method returns 2.
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "Snapshot" && reader.MoveToAttribute("Revision"))
                {
                    // Convert.ToInt32 throws on non-numeric text, and nothing here catches it.
                    snapshotRevision = Convert.ToInt32(reader.Value);
                    break;
                }
            }
            reader.Close();
            stringReader.Close();
            return snapshotRevision;
        }

        /// <summary>
        /// Create a new SnapshotItemsList instance containing one SnapshotItem per found snapshot
        /// </summary>
        /// <param name="report">Snapshot report(s)</param>
        /// <returns>A SnapshotItemsList instance with the found snapshots</returns>
        /// Warning: Do not rename this method, this name is used by the new user interface!
        public static SnapshotItemsList CreateSnapshotItems(string report)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), report);
            DbC.Require(typeof(SnapshotConverter), report != string.Empty, "Report string is empty!");
            DateTime start_time = DateTime.Now;
            StringReader stringReader = new StringReader(report);
            XmlTextReader reader = new XmlTextReader(stringReader);
            reader.XmlResolver = null;
            SnapshotItemsList items = new SnapshotItemsList();
            int reportCounter = 0;
            while (reader.Read())
            {
                // reader.Name includes any prefix, so the match is on the literal element name
                // Snapshot.
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "Snapshot")
                {
                    // Consumes the whole Snapshot subtree from the reader, so elements inside it
                    // are not visited by this loop.
                    XmlDocument doc = CreateSnapshotReportXmlDocument(reader);
                    XmlNamespaceManager namespaceNanager = new XmlNamespaceManager(doc.NameTable); ;
                    // Same namespace as DMA_LOGGING_BASE_XSD_URL; the pf prefix has to match the
                    // one GetSnapshotInfos uses in its XPath queries.
                    namespaceNanager.AddNamespace("pf", "http://www.welvonia.com/2005/DMALoggingBase.xsd");
                    Guid id;
                    int segmentNr;
                    GetSnapshotInfos(doc, namespaceNanager, out id, out segmentNr);
                    // Keeps the wrapped document's full XML, DMALoggingRoot included, not only the
                    // Snapshot element.
                    SnapshotItem item = new SnapshotItem(id, doc.OuterXml);
                    // Keyed by the segment number read from the Nr attribute of SegmentData.
                    items.AddSnapshot(segmentNr, item);
                    ++reportCounter;
                }
            }
            reader.Close();
            stringReader.Close();
            Log.Debug(typeof(SnapshotConverter), "Created " + reportCounter + " SnapshotItem(s). Duration [ms]: " + DateTime.Now.Subtract(start_time).TotalMilliseconds + " - " + DateTime.Now.ToString("HH:mm:ss,ffff"));
            return items;
        }

        /// <summary>
        /// Create a new SnapshotListItem instance from a SnapshotItem instance
        /// </summary>
        /// <param name="snapshotItem">Snapshot information</param>
        /// <param name="resourceManager">Resource manager which contains the localized strings</param>
        /// <returns>A SnapshotListItem instance containing the snapshot information</returns>
        /// Warning: Do not rename this method, this name is used by the new user interface!
        public static SnapshotListItem CreateSnapshotListItem(SnapshotItem snapshotItem, IResourceManager resourceManager)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), snapshotItem);
            SnapshotReader reader = new SnapshotReader(snapshotItem.Snapshot);
            SnapshotAnalysis analysis = new SnapshotAnalysis(reader);
            // The segment column is the analysis summary, a comma and the localized name of the
            // analysis result.
            string segment = analysis.ResultSummary + ", " + resourceManager.GetString(SnapshotResourceReader.GetResultLocalizedString(analysis.Result));
            // Only Environment.NewLine sequences are replaced by spaces, so the description shows
            // on one line in the list.
            string description = reader.Description.Replace(Environment.NewLine, " ");
            // Compares the ID parsed from the stored XML with the ID captured when
            // CreateSnapshotItems built the item.
            DbC.Ensure(typeof(SnapshotConverter), snapshotItem.Id == reader.Id, "SnapshotItem's ID and actual Snapshot ID are different!");
            return new SnapshotListItem(reader.Id, reader.StartTime, analysis.IconResult, segment, description);
        }

        private static void GetSnapshotInfos(XmlDocument doc, XmlNamespaceManager namespaceManager, out Guid id, out int segmentNr)
        {
            // Expects the shape built by CreateSnapshotReportXmlDocument: a DMALoggingRoot in the
            // pf namespace with the Snapshot as its child.
            XmlNode snapshotNode = doc.SelectSingleNode("pf:DMALoggingRoot/pf:Snapshot", namespaceManager); DbC.Assert(snapshotNode, snapshotNode != null, "No Snapshot node found");
            XmlAttribute snapshotIdAttribute = snapshotNode.Attributes["Id"];
            DbC.Assert(typeof(SnapshotConverter), snapshotIdAttribute != null, "Snapshot's ID not found");
            // The Guid constructor throws FormatException when Id is not valid GUID text.
            id = new Guid(snapshotIdAttribute.Value);
            XmlNode segmentNode = snapshotNode.SelectSingleNode("pf:SegmentData", namespaceManager);
            DbC.Assert(typeof(SnapshotConverter), segmentNode != null, "No SegmentData node found in current report");
            XmlAttribute segmentNrAttribute = segmentNode.Attributes["Nr"];
            DbC.Assert(typeof(SnapshotConverter), segmentNrAttribute != null, "No Nr attribute found in current report");
            // Nr must be integer text; Convert.ToInt32 throws otherwise.
            segmentNr = Convert.ToInt32(segmentNrAttribute.Value);
        }

        private static XmlDocument CreateSnapshotReportXmlDocument(XmlTextReader reader)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), reader);
            // An empty root object is serialized only to get a DMALoggingRoot element with the
            // serializer's namespace declarations, into which the snapshot read from the stream is
            // then placed.
            DMALoggingRoot doc = new DMALoggingRoot();
            // Serialize and Deserialize, because of null value elements!
            MemoryStream stream = new MemoryStream();
            XmlSerializer ser = PrecompiledXmlSerializer.CreateSerializer(typeof(DMALoggingRoot));
            ser.Serialize(stream, doc);
            stream.Position = 0;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(stream);
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(xmlDoc.NameTable);
            namespaceManager.AddNamespace("pf", "http://www.welvonia.com/2005/DMALoggingBase.xsd");
            XmlNode rootNode = xmlDoc.SelectSingleNode("pf:DMALoggingRoot", namespaceManager); DbC.Assert(rootNode, rootNode != null, "No Snapshot root found");
            // ReadNode creates the node in xmlDoc's own context, so it can be appended to rootNode
            // without importing it; it also moves the reader past the Snapshot's end tag.
            XmlNode snapshotNode = xmlDoc.ReadNode(reader);
            rootNode.AppendChild(snapshotNode);
            return xmlDoc;
        }

        #region ADM1 2 BRIRIRIX data model conversion

        /// <summary>
        /// Eliminates issues with enumerations that have no effect on the reporting function
        /// S408058: Serialization of enumerations caused a problem (xxx_enum)
        /// S408060: Only enum string values will occur in the xml document (B0005_2)
        /// </summary>
        private static string PatchNonDeserializeableAdm1Reports(ExtendedXmlDocument xmlDoc)
        {
            // The document is changed in place in this order (enum texts, min/max removal, L_
            // clones), and its InnerXml is returned.
            RenameOldEnums(xmlDoc);
            RemoveMinMaxValues(xmlDoc);
            CreateLValues(xmlDoc);
            return xmlDoc.InnerXml;
        }

        /// <summary>
        /// Rename old enums due to catalog tool requirements (only one xml.Name may exist per value)
        /// </summary>
        /// <param name="xmlDoc">Non deserializeable Xml document</param>
        private static void RenameOldEnums(ExtendedXmlDocument xmlDoc)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), xmlDoc);
            // map old values to new value(s) (of one already existing entry)
            string mapTodefaultEnumeration = SnapshotReader.GetEnumSerializationName(STEBoardType.D_BC_500mA_NONIS);
            string mapTo360mATheoreticalEnumeration = SnapshotReader.GetEnumSerializationName(STEBoardType.D_BC_360mA_THEORETICAL);
            string mapTo500mATheoreticalEnumeration = SnapshotReader.GetEnumSerializationName(STEBoardType.D_BC_500mA_THEORETICAL);

            // One query covers both board-type fields, the configured one and the reported one.
            XmlNodeList boardTypeNodes = xmlDoc.SelectNodes("//default:SystemConfiguration/default:C_BOARD_TYPE_enum | //default:SystemData/default:D_BOARD_TYPE_enum");
            DbC.RequireMemberNotNull(typeof(SnapshotConverter), boardTypeNodes);
            foreach (XmlNode node in boardTypeNodes)
            {
                // Several legacy texts collapse onto three targets; for example a node reading
                // "Compact Power Hub" becomes the serialization name of D_BC_360mA_THEORETICAL.
                // Texts not listed, including ones already current, are left untouched.
                switch (node.InnerText)
                {
                    case "Standard non-IS 500mA":
                        node.InnerText = mapTodefaultEnumeration;
                        break;
                    case "Standard 500mA":
                        node.InnerText = mapTodefaultEnumeration;
                        break;
                    case "Compact non-IS 500mA":
                        node.InnerText = mapTo360mATheoreticalEnumeration;
                        break;
                    case "Default (0x02)":
                        node.InnerText = mapTo360mATheoreticalEnumeration;
                        break;
                    case "Compact 360mA":
                        node.InnerText = mapTo360mATheoreticalEnumeration;
                        break;
                    case "Compact Power Hub":
                        node.InnerText = mapTo360mATheoreticalEnumeration;
                        break;
                    case "Default (0x05)":
                        node.InnerText = mapTo500mATheoreticalEnumeration;
                        break;
                }
            }
        }

        /// <summary>
        /// Remove Min Max Values
        /// </summary>
        /// <param name="xmlDoc">Xml Document</param>
        private static void RemoveMinMaxValues(ExtendedXmlDocument xmlDoc)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), xmlDoc);
            // Matches Value elements anywhere whose type attribute is exactly min or max; Value
            // elements with another type or none stay.
            XmlNodeList minMaxValues = xmlDoc.SelectNodes("//default:Value[@type='min'] | //default:Value[@type='max']");
            DbC.RequireMemberNotNull(typeof(SnapshotConverter), minMaxValues);
            foreach (XmlNode node in minMaxValues)
            {
                // Removes the element together with its children from whatever parent holds it.
                node.ParentNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// Duplicate single value L_H1 values -Required for reports, but irrelevant for current R/L support in snapshots!
        /// </summary>
        /// <param name="xmlDoc">Xml Document</param>
        private static void CreateLValues(ExtendedXmlDocument xmlDoc)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), xmlDoc);
            XmlNodeList numericValues = xmlDoc.SelectNodes("//default:SegmentData/default:NumericValue");
            DbC.RequireMemberNotNull(typeof(SnapshotConverter), numericValues);
            foreach (XmlNode node in numericValues)
            {
                // Every NumericValue under SegmentData must carry a Name attribute, otherwise the
                // check fails.
                XmlAttribute nameAttribute = node.Attributes["Name"];
                DbC.RequireMemberNotNull(typeof(SnapshotConverter), nameAttribute);
                switch (nameAttribute.Value)
                {
                    case "D_H1_NOISE_LEVEL":
                        // CloneNode(false) copies the element and its attributes but none of its
                        // child nodes, so the new entry carries the name and other attributes
                        // without the original's content. Example: a NumericValue named
                        // D_H1_NOISE_LEVEL gains an empty sibling named L_H1_NOISE_LEVEL at the
                        // end of the same parent.
                        XmlNode noiseLvlNode = node.CloneNode(false);
                        noiseLvlNode.Attributes["Name"].Value = "L_H1_NOISE_LEVEL";
                        // Clones are appended at the end of the parent; their names start with L_,
                        // so they match no case here.
                        node.ParentNode.AppendChild(noiseLvlNode);
                        break;
                    case "D_H1_JITTER_LEVEL":
                        XmlNode jitterLvlNode = node.CloneNode(false);
                        jitterLvlNode.Attributes["Name"].Value = "L_H1_JITTER_LEVEL";
                        node.ParentNode.AppendChild(jitterLvlNode);
                        break;
                    case "D_H1_SIGNAL_LEVEL_MIN":
                        XmlNode sigLvlMinNode = node.CloneNode(false);
                        sigLvlMinNode.Attributes["Name"].Value = "L_H1_SIGNAL_LEVEL_MIN";
                        node.ParentNode.AppendChild(sigLvlMinNode);
                        break;
                    case "D_H1_SIGNAL_LEVEL_MAX":
                        XmlNode sigLvlMaxNode = node.CloneNode(false);
                        sigLvlMaxNode.Attributes["Name"].Value = "L_H1_SIGNAL_LEVEL_MAX";
                        node.ParentNode.AppendChild(sigLvlMaxNode);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Serializes input --> deserializes --> patches DMA_Logging_Root --> result is serializeable Xml --> serialize
        /// </summary>
        /// <param name="input">Input document</param>
        /// <returns>Deserialeable Xml document</returns>
        private static string PatchDeserializeableAdm1Reports(string input)
        {
            // An empty string here means the first stage produced no XML, and the check fails
            // instead of deserializing nothing.
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), input);
            DbC.Require(typeof(SnapshotConverter), input != string.Empty, "Input string is empty!");
            DMALoggingRoot rootConfig = SnapshotReader.Deserialize(input);
            DbC.RequireMemberNotNull(typeof(SnapshotConverter), rootConfig);

            // A root holding a collection has each report patched and replaced in place, a root
            // holding a single report is patched the same way, and any other Item kind is
            // serialized back unchanged.
            if (rootConfig.Item is DMALoggingRootSnapshotCollection)
            {
                DMALoggingRootSnapshotCollection coll = rootConfig.Item as DMALoggingRootSnapshotCollection;
                // A collection with no Snapshot array is left as it is.
                if (coll.Snapshot != null)
                {
                    for (int i = 0; i < coll.Snapshot.Length; i++)
                    {
                        SnapshotDataStore store = new SnapshotDataStore(coll.Snapshot[i]);
                        PatchDeserializeableAdm1Report(store);
                        // The array entry is replaced by the store's serializable form so that the
                        // patches reach the serialized output.
                        coll.Snapshot[i] = store.SerializableReport;
                    }
                }
            }
            else if (rootConfig.Item is CTDMALoggingReport)
            {
                SnapshotDataStore store = new SnapshotDataStore(rootConfig.Item as CTDMALoggingReport);
                PatchDeserializeableAdm1Report(store);
                rootConfig.Item = store.SerializableReport;
            }
            // The result comes from the patched object model, not from the first-stage text.
            return SnapshotReader.Serialize(rootConfig); ;
        }

        private static void PatchDeserializeableAdm1Report(SnapshotDataStore store)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), store);
            // The quality ranges and alarm entries are added before the analyzer runs, so
            // Calculate sees them; the revision is set last.
            SetSnapshotId(store);
            AddPowerSupplyQualityRanges(store);
            AddNodeSignalLevelQualities(store);
            AddAlarmQualities(store);

            NonBaselineQualityAnalyzer analyzer = new NonBaselineQualityAnalyzer(store);
            analyzer.Calculate(false);
            store.Revision = 2;

            Log.Debug(typeof(SnapshotConverter), "Converted ADM1 Report, GUID: " + store.Id);
        }

        private static void SetSnapshotId(SnapshotDataStore store)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), store);
            // A fresh GUID on each call, so converting the same ADM1 input twice gives different
            // snapshot IDs.
            store.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Quality Ranges for Power Supply Status
        /// </summary>
        /// <param name="store">Deserialized snapshot</param>
        private static void AddPowerSupplyQualityRanges(SnapshotDataStore store)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), store);
            // Fallbacks used when the stored minimum or maximum is absent or cannot be read.
            double min = 19.2; // default value as of ICF_FW 2.10.3
            double max = 35;   // default value as of ICF_FW 2.10.3

            try
            {
                // Only the first entry of each Value array is used; an empty array throws, the
                // catch logs it, and a bound already read is kept. Example: MIN present at 20 and
                // MAX array empty gives a range of 20 to 35.
                if (store.System.D_U_PWR_PRI_MIN_A != null)
                    min = store.System.D_U_PWR_PRI_MIN_A.Value[0].Value;
                else
                    Log.Debug(typeof(SnapshotConverter), "D_U_PWR_PRI_MIN_A value not found!");
                if (store.System.D_U_PWR_PRI_MAX_A != null)
                    max = store.System.D_U_PWR_PRI_MAX_A.Value[0].Value;
                else
                    Log.Debug(typeof(SnapshotConverter), "D_U_PWR_PRI_MAX_A value not found!");
            }
            catch (Exception ex)
            {
                Log.Debug(typeof(SnapshotConverter), "No D_U_PWR_PRI_XXX_A values found!", ex);
            }
            store.Quality.D_U_PWR_PRI = AddPowerSupplyQualityRange("D_U_PWR_PRI", min, max);

            // The secondary pass starts from the min and max the primary pass left, so a missing
            // secondary bound takes the primary value rather than the fallback.
            try
            {
                if (store.System.D_U_PWR_SEC_MIN_A != null)
                    min = store.System.D_U_PWR_SEC_MIN_A.Value[0].Value;
                else
                    Log.Debug(typeof(SnapshotConverter), "D_U_PWR_SEC_MIN_A value not found!");
                if (store.System.D_U_PWR_SEC_MAX_A != null)
                    max = store.System.D_U_PWR_SEC_MAX_A.Value[0].Value;
                else
                    Log.Debug(typeof(SnapshotConverter), "D_U_PWR_SEC_MAX_A value not found!");
            }
            catch (Exception ex)
            {
                Log.Debug(typeof(SnapshotConverter), "No D_U_PWR_SEC_XXX_A values found!", ex);
            }
            store.Quality.D_U_PWR_SEC = AddPowerSupplyQualityRange("D_U_PWR_SEC", min, max);
        }

        private static CTQualifiedVar AddPowerSupplyQualityRange(string name, double min, double max)
        {
            // Builds a quality variable in volts whose good band and out-of-spec band share the
            // same bounds; with min 19.2 and max 35, GoodLo and OutOfSpecLo are 19.2 and GoodHi
            // and OutOfSpecHi are 35. The Specified flags tell the XML serializer to write GoodLo
            // and GoodHi.
            CTQualifiedVar qVar = new CTQualifiedVar();
            qVar.name = name;
            qVar.unit = "V";
            qVar.Item = new CTComplexQualityLimits();
            qVar.Item.GoodLo = qVar.Item.OutOfSpecLo = min;
            qVar.Item.GoodLoSpecified = true;
            qVar.Item.GoodHi = qVar.Item.OutOfSpecHi = max;
            qVar.Item.GoodHiSpecified = true;
            return qVar;
        }

        /// <summary>
        /// Node Signal Level Quality (equals segment quality)
        /// </summary>
        /// <param name="store">Deserialized snapshot</param>
        private static void AddNodeSignalLevelQualities(SnapshotDataStore store)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), store);

            // Every field device gets a new NodeQuality, replacing any it had, with the low bounds
            // copied from the segment's D_H1_SIGNAL_LEVEL_MIN quality and the high bounds from
            // D_H1_SIGNAL_LEVEL_MAX. Both segment qualities and their Item must already be present
            // in the store.
            foreach (FieldDeviceDataStore node in store.Segment.Nodes.Fielddevice)
            {
                node.Quality = new NodeQuality();
                node.Quality.D_NODE_SIGNAL_LEVEL = new CTQualifiedVar();
                node.Quality.D_NODE_SIGNAL_LEVEL.Item = new CTComplexQualityLimits();
                node.Quality.D_NODE_SIGNAL_LEVEL.Item.OutOfSpecLo = store.Quality.D_H1_SIGNAL_LEVEL_MIN.Item.OutOfSpecLo;
                node.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodLo = store.Quality.D_H1_SIGNAL_LEVEL_MIN.Item.GoodLo;
                node.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodLoSpecified = true;
                node.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodHi = store.Quality.D_H1_SIGNAL_LEVEL_MAX.Item.GoodHi;
                node.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodHiSpecified = true;
                node.Quality.D_NODE_SIGNAL_LEVEL.Item.OutOfSpecHi = store.Quality.D_H1_SIGNAL_LEVEL_MAX.Item.OutOfSpecHi;
            }
        }

        /// <summary>
        /// Additional created quality attributes -Required for reports, but irrelevant for current snapshots!
        /// </summary>
        /// <param name="store">Deserialized snapshot</param>
        private static void AddAlarmQualities(SnapshotDataStore store)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConverter), store);
            // Each alarm gets a new empty CTQualityValues, replacing whatever the report held, at
            // system and segment level here and per field device below.
            store.System.A_BOARD_CFG_MISMATCH = new CTQualityValues();
            store.System.A_BOARD_RED_MISMATCH = new CTQualityValues();
            store.Segment.A_H1_MODULE_FAILURE_A = new CTQualityValues();
            store.Segment.A_H1_MODULE_FAILURE_B = new CTQualityValues();
            store.Segment.A_H1_MODULE_MISMATCH = new CTQualityValues();
            store.Segment.A_H1_MODULE_MISMATCH_A = new CTQualityValues();
            store.Segment.A_H1_MODULE_MISMATCH_B = new CTQualityValues();
            store.Segment.H1_LL_NODE_MISSING = new CTQualityValues();
            store.Segment.H1_LL_NODE_UNKNOWN = new CTQualityValues();
            store.Segment.A_H1_TRUNKALARM = new CTQualityValues();
            foreach (FieldDeviceDataStore node in store.Segment.Nodes.Fielddevice)
            {
                node.A_NODE_COUPLER_ERROR = new CTQualityValues();
                node.A_NODE_UNKNOWN_MISSING = new CTQualityValues();
                node.A_NODE_UNSTABLE = new CTQualityValues();
            }
        }
        #endregion
    }
}
