/*
 * Carries a chunk's payload either as raw bytes or as a list of file paths whose contents are
 * written instead of the bytes. Binary reading always yields Data and clears Files, while XML
 * reading can fill both. Binary writing uses Files when any exist and falls back to Data only
 * otherwise. XML writing emits one File element per path plus a Data element, recording the
 * encoding in an attribute when it differs from Base64.
 */
namespace PrireLin.Tools.FirmwareFileFramework
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	using System.Xml;

	public class GenericChunk : FirmwareChunk
	{
    private const string XmlDataTag = "Data";
    private const string XmlDataEncodingAttr = "encoding";

    private const string XmlFileTag = "File";

		public byte[] Data
		{
			get;
			set;
		}

    /// <summary>
    /// XML reading updates this through the out argument, so a later XML write keeps the encoding
    /// that was read.
    /// </summary>
    private SerializationHelper.DataEncoding encoding = SerializationHelper.DataEncoding.Base64;
    public SerializationHelper.DataEncoding Encoding
    {
      get { return this.encoding; }
      set { this.encoding = value; }
    }

    private List<string> files = new List<string>();
    public List<string> Files
    {
      get { return this.files; }
    }

		public GenericChunk(ushort chunkType)
			: base(chunkType)
		{
		}

		protected override bool IsEmpty
		{
			// Always reported as non-empty, even with no data and no files.
			get { return false; }
		}

    protected override void DeserializeData(FirmwareReader firmwareReader, uint dataLength)
    {
      this.files.Clear();

      if (dataLength > 0)
      {
        // Convert.ToInt32 throws OverflowException for lengths above int.MaxValue.
        this.Data = firmwareReader.ReadBytes(Convert.ToInt32(dataLength));
      }
      else
        this.Data = new byte[0];
    }

    protected internal override void SerializeData(FirmwareWriter firmwareWriter)
    {
      // Files take precedence: when any are listed, Data is not written at all, even if it is set.
      if(this.files.Count > 0)
      {
        for (int i = 0; i < this.files.Count; ++i)
        {
          string file = this.files[i];
          // Indirection identifiers are resolved through the writer's resolver to a real path
          // before the existence check. Resolver failures are rethrown with the identifier in the
          // message.
          if (IndirectionResolver.IsIndirectionIdentifier(file))
          {
            try
            {
              file = firmwareWriter.IndirectionResolver.Resolve(file, false);
            }
            catch (Exception ex)
            {
              throw new FirmwareWriterException(this.GetType(), string.Format("Exception during dissolving of indirection ID '{0}': {1}", file, ex.Message), ex);
            }
          }

          if (!File.Exists(file))
            throw new FirmwareWriterException(this.GetType(), string.Format("Unable to find file '{0}'!", file), null);

          try
          {
            FileStream fileStream = File.OpenRead(file);
            firmwareWriter.WriteStream(fileStream);
            fileStream.Close();
          }
          catch(Exception ex)
          {
            throw new FirmwareWriterException(this.GetType(), "Exception while writing firmware stream to file!", ex);
          }
        }
      }
      else if (this.Data != null && this.Data.Length > 0)
      {
        firmwareWriter.WriteBytes(this.Data);
      }
    }

    protected override void DeserializeData(XmlNode contentNode, Version version)
    {
      this.files.Clear();

      XmlNodeList fileNodes = contentNode.SelectNodes(XmlFileTag);
      foreach (XmlNode fileNode in fileNodes)
      {
        // File nodes with empty text are skipped.
        if (!string.IsNullOrEmpty(fileNode.InnerText))
          this.Files.Add(fileNode.InnerText);
      }

      XmlNode dataNode = contentNode.SelectSingleNode(XmlDataTag);

      if (dataNode != null && !string.IsNullOrEmpty(dataNode.InnerText))
      {
        XmlAttribute dataEncodingAttr = dataNode.Attributes[XmlDataEncodingAttr];

        // A missing encoding attribute is passed to the helper as null.
        this.Data = SerializationHelper.DeserializeData(dataNode.InnerText, dataEncodingAttr != null ? dataEncodingAttr.Value : null, out this.encoding);
      }
      else
        Data = null;
    }

    protected override void SerializeData(XmlNode contentNode, Version version)
    {
      if (this.Files.Count > 0)
      {
        foreach(string file in this.Files)
        {
          XmlElement fileElem = contentNode.OwnerDocument.CreateElement(XmlFileTag);
          fileElem.InnerText = file;
          contentNode.AppendChild(fileElem);
        }
      }

      if (this.Data != null && this.Data.Length > 0)
      {
        XmlElement dataElem = contentNode.OwnerDocument.CreateElement(XmlDataTag);
        dataElem.InnerText = SerializationHelper.SerializeData(this.Data, this.encoding);
        // The attribute is omitted for Base64, which is the field's default.
        if (this.Encoding != SerializationHelper.DataEncoding.Base64)
          dataElem.SetAttribute(XmlDataEncodingAttr, this.Encoding.ToString());
        contentNode.AppendChild(dataElem);
      }
    }
	}
}
