using System;
using System.Xml;
using System.Globalization;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Shared.Gui.ProjectBuilder.Data;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Data
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using Adm = Briririx.Shared.Gui.ProjectBuilder.Data.Adm;
    /// <summary>
    /// represents an ADM in the PRM project
    /// </summary>
    public class AdmPrm : Adm
	{
		public AdmPrm(Port Parent) : base(Parent) 
		{
            // Set explicitly so an ADM built only from a parent has id 0 until DeSerialize reads a
            // stored PrmId.
            PrmId = 0;
		}
		
		public AdmPrm(Port Parent, string TagName, int Address) : base(Parent)
		{
			_tagName	= TagName;
			address		= Address;

			// The grandparent must be an AlvatecPrm; any other type gives null here and the next call
			// throws.
			AlvatecPrm prm = Parent.Parent as AlvatecPrm;
            PrmId = prm.GetFreePrmId();
            DbC.Ensure(this, this.PrmId > 0, "PrmId invalid!");

			// insert all segments from 0-3
			for (int i = Segment.MIN_DATA; i <= Segment.MAX_DATA; i++)
			{
				// Each segment registers itself under this ADM, so the created object needs no
				// variable.
				new SegmentPrm(this, String.Empty, i);
			}
		}


		#region XML (Storage and Restore)

		protected internal override void DeSerialize(XmlNode xmlNode)
		{
			base.DeSerialize(xmlNode);
			
			XmlNode attr;
			attr  = xmlNode.Attributes["PrmId"];
			// Files without a PrmId attribute keep the current value instead of failing; a present
			// but non-numeric value throws from Int32.Parse.
			if (attr != null)
			{
				PrmId = Int32.Parse(attr.Value);
			}
		}


		/// <summary>
		/// writes the node to the XML document
		/// </summary>
		/// <param name="xmlElem">xml node to append to</param>
		protected internal override void Serialize(XmlNode xmlElem)
		{	
			// fill segment itesm and ALVATEC device information first
			base.Serialize(xmlElem);

			XmlAttribute attr  = xmlElem.OwnerDocument.CreateAttribute("PrmId");
			// Invariant culture keeps the stored number readable by Int32.Parse on any machine
			// locale.
			attr.Value = PrmId.ToString(CultureInfo.InvariantCulture);
			xmlElem.Attributes.Append(attr);
		}


		#endregion

        public int PrmId { get; set; }

		#region Actions

		/// <summary>
		/// Creates a new segment under the adm
		/// </summary>
		protected override Segment CreateSegment(Adm adm)
		{
			return new SegmentPrm(this);
		}

		#endregion
	}
}
