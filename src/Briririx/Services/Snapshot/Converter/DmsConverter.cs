using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using Briririx.DataTypes;
using Briririx.Services.CommonLibrary;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

namespace Briririx.Services.Snapshot.Converter
{
    public class DmsConverter
    {
        #region Const String

        /// <summary>
        /// Matches one double-quoted value with no embedded quotes, for example "BRIRIRIX".
        /// </summary>
        private const string RegExQuotes = "\"[^\"]*\"";
        private const string RegExModuleType = "ModuleType=";

        #endregion

        #region fields

        private SnapshotItemsList _snapshotItems;
        private string _moduleType = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// returns the ModuleType (ADM1 or BRIRIRIX).
        /// </summary>
        public string ModuleType
        {
            get { return _moduleType; }
        }

        /// <summary>
        /// Returns all snapshots or null in case of an error.
        /// </summary>
        public SnapshotItemsList SnapshotItems
        {
            get { return _snapshotItems; }
        }

        #endregion

        #region Save

        public void Save(SnapshotItem[] items, string filename)
        {
            DbC.RequireParameterNotNull(this, items, filename);
            DbC.Require(this, filename != string.Empty, "Invalid filename!");
            DbC.Require(this, (items.Length > 0), "At least one SnapshotItem is required!");

            // The XML is first written to a temporary Unicode file and read back, so that the
            // compressed output contains the complete document.
            string tmpFile = System.IO.Path.GetTempFileName();
            XmlTextWriter wr = null;
            StreamReader sr = null;
            try
            {
                wr = new XmlTextWriter(tmpFile, Encoding.Unicode);
                wr.Formatting = Formatting.Indented;

                wr.WriteStartDocument();

                wr.WriteStartElement("DMALoggingRoot", SnapshotConverter.DMA_LOGGING_BASE_XSD_URL);
                wr.WriteAttributeString("xmlns:xsd", SnapshotConverter.XSD);
                wr.WriteAttributeString("xmlns:xsi", SnapshotConverter.XSI);

                // A single snapshot sits directly under the root; two or more are wrapped in
                // SnapshotCollection. Load must accept both layouts.
                if (items.Length > 1)
                    wr.WriteStartElement("SnapshotCollection");

                foreach (SnapshotItem item in items)
                {
                    StringReader tr = new StringReader(item.Snapshot);
                    XmlTextReader xmlTr = new XmlTextReader(tr);
                    while (xmlTr.Read())
                    {
                        // Only the first Snapshot element of each item is copied; an item without
                        // one adds nothing.
                        if (xmlTr.NodeType == XmlNodeType.Element && xmlTr.Name == "Snapshot")
                        {
                            wr.WriteNode(xmlTr, false);
                            wr.Flush();
                            break;
                        }
                    }
                }

                if (items.Length > 1)
                    wr.WriteEndElement();

                wr.WriteEndElement(); // root node
                wr.WriteEndDocument();
                // Closed before the file is read back, so that every buffered output has reached
                // the file.
                wr.Close();

                sr = new StreamReader(tmpFile, Encoding.Unicode);
                string xml = sr.ReadToEnd();
                sr.Close();

                CommonFunctions.WriteStringCompressedToFile(xml, filename);
            }
            finally
            {
                if (wr != null)
                    wr.Close();
                if (sr != null)
                    sr.Close();
                // The temporary file is removed on both success and failure.
                if (File.Exists(tmpFile))
                    File.Delete(tmpFile);
            }
        }

        #endregion

        #region Load

        /// <summary>
        /// Loads and converts an Briririx/ Adm1 file into SnapshotItems.
        /// The returned value indicates success or failure.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool Load(string filename)
        {
            DbC.RequireParameterNotNull(this, filename);
            DbC.Require(this, filename != string.Empty, "Invalid filename");
            DateTime start = DateTime.Now;

            bool success = false;

            // Cleared first, so a failed load never leaves results from an earlier file.
            _moduleType = string.Empty;
            _snapshotItems = null;

            FileInfo fi = new FileInfo(filename);
            // Missing or empty files return false without attempting either format.
            if (fi.Exists && fi.Length > 0)
            {
                try
                {
                    // The compressed BRIRIRIX format is tried first; any exception falls back to the
                    // encrypted ADM1 format.
                    success = LoadBriririx(filename);
                }
                catch (Exception briririxLoadError)
                {
                    Log.Debug(this, "File " + filename + " is also not an BRIRIRIX Rev. 1 DMS-file", briririxLoadError);
                    try
                    {
                        using (FileStream fs = fi.OpenRead())
                        {
                            success = LoadAdm1(fs);
                            Log.Debug(this, "Load ADM1 reports from file " + filename + " duration [ms]: " +
                                DateTime.Now.Subtract(start).TotalMilliseconds + " - " + DateTime.Now.ToString("HH:mm:ss,ffff"));
                        }
                    }
                    catch (Exception adm1LoadError)
                    {
                        // Failures of both formats are logged and reported only as false; nothing
                        // is thrown to the caller.
                        Log.Error(this, "Loading " + filename + " failed!", adm1LoadError);
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Loads a BRIRIRIX file into Snapshots. If a snapshot cannot be loaded it is ignored. To check if the 
        /// returned value is null.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool LoadBriririx(string filename)
        {
            string xmlReports = CommonFunctions.ReadCompressedFileToString(filename);
            if (!string.IsNullOrEmpty(xmlReports))
            {
                _moduleType = GetModuleType(xmlReports);
                _snapshotItems = SnapshotConverter.CreateSnapshotItems(xmlReports);

                return _snapshotItems != null;
            }
            else
            {
                _snapshotItems = null;
                return false;
            }
        }

        /// <summary>
        /// Loads a ADM1 file into Snapshots. If a snapshot cannot be loaded it is ignored. To check if the 
        /// returned value is null.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public bool LoadAdm1(Stream stream)
        {
            string xmlReports = CommonFunctions.ReadEncryptedStreamToXml(stream);
            // ADM1 content is converted to the BRIRIRIX snapshot layout before parsing, so both paths
            // share CreateSnapshotItems.
            xmlReports = SnapshotConverter.ConvertAdm1Snapshots(xmlReports);
            if (!string.IsNullOrEmpty(xmlReports))
            {
                _moduleType = GetModuleType(xmlReports);
                _snapshotItems = SnapshotConverter.CreateSnapshotItems(xmlReports);

                return _snapshotItems != null;
            }
            else
            {
                _snapshotItems = null;
                return false;
            }
        }

        #endregion

        #region GetModuleType

        private string GetModuleType(string xmlReports)
        {
            // Takes the first ModuleType="..." anywhere in the text; for ModuleType="BRIRIRIX" the
            // result is BRIRIRIX.
            Match m = Regex.Match(xmlReports, string.Concat(RegExModuleType, RegExQuotes), RegexOptions.Multiline);
            if (m.Length != 0)
            {
                m = Regex.Match(m.Value, RegExQuotes);
                if (m.Length != 0)
                {
                    return m.Value.Replace("\"", "");
                }
            }
            // A missing attribute is reported through DbC and, if that returns, gives an empty
            // module type.
            DbC.Fail(this, "ModuleType not found");
            return string.Empty;
        }

        #endregion
    }
}
