/*
 * Declares a contract for reading a frame file and building device selection and topology XML
 * documents.
 */
using System;
using System.Collections.Specialized;
using System.Xml;

namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging
{
  public interface IFrameDataImporter
  {
    /// <summary>
    /// Returns an Exception object rather than void, so callers get the outcome as a value to
    /// inspect.
    /// </summary>
    Exception ReadFrameFile(String filename);
    XmlDocument CreateDeviceSelectionVTXml(StringCollection cachedFrameTopologySegmentIDs);
    void CreateDgwTopologyVTXml(XmlDocument deviceSelectionVTXml, XmlDocument dgwTopologyXml);
  }
}
