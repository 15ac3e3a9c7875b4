using System.Xml;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.FdtParametersAdapter;
using PrireLin.Services.Extensions.Fdt.Helper;

namespace Briririx.Adm.FdtAdapter
{
    /// <summary>
    /// This class special knowledge about the ADM related xml fragments.
    /// </summary>
    internal class AdmConverter : TagSpecialAddressConverter
    {
        /// <summary>
        /// Reference to the parameter data
        /// </summary>
        private readonly Dataset _dataset;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdmConverter"/> class.
        /// </summary>
        /// <param name="dataset">Reference to the ADM implementation specific dataset</param>
        public AdmConverter(Dataset dataset) : base(dataset)
        {
            DbC.RequireParameterNotNull(this, dataset);
            _dataset = dataset;
        }

        /// <summary>
        /// Format string used for the address part of fake tags
        /// </summary>
        /// <returns>Three digit decimal format string</returns>
        protected override string GetAddressFormatString()
        {
            // Pads to three digits, for example address 7 becomes "007".
            return "{0:000}";
        }

        /// <summary>
        /// Return the address as stored in the dataset object
        /// </summary>
        /// <returns></returns>
        protected override U32Value GetSlaveAddress()
        {
            DbC.RequireMemberNotNull(this, _dataset);
            // A non-zero PrmId takes priority over both the autodetect flag and the plain address.
            var prmAddress = _dataset.Container.PrmId.VariantValue as U32Value;
            if (prmAddress.Value != 0)
                return prmAddress;
            // fake prm address if address is to be auto detected
            if (_dataset.Container.AddressAutodetected.Value)
                return new U32Value(999);
            return new U32Value(_dataset.Container.Address.Value);
        }

        /// <summary>
        /// Sets the address to be used for the special port/error report screen
        /// </summary>
        /// <param name="address">The address to be set</param>
        protected override void SetSlaveAddress(uint address)
        {
            DbC.RequireMemberNotNull(this, _dataset);

            // Values 0 to 255 are bus addresses, 999 is autodetect, and anything else is stored as
            // PrmId; in that last case Address keeps its old value.
            if (address <= 255) // real
            {
                // The cast cannot overflow because the branch allows at most 255.
                _dataset.Container.Address.Value = (byte)address;
                _dataset.Container.PrmId.Value = 0;
                _dataset.Container.AddressAutodetected.Value = false;
            }
            else if (address == 999) // fake autodetect
            {
                _dataset.Container.Address.Value = 1;
                _dataset.Container.PrmId.Value = 0;
                _dataset.Container.AddressAutodetected.Value = true;
            }
            else // simulated fake number -> D1x0 / T9x0
            {
                _dataset.Container.PrmId.Value = address;
                _dataset.Container.AddressAutodetected.Value = false;
            }
        }

        /// <summary>
        /// Appends special XML fragments, which are required to pass errors back to the port
        /// Currently used for:
        /// - Report read/write problems in the PortDtmView
        /// </summary>
        /// <param name="dtmDeviceNode">the XML node to append - dtmDeviceNode - fragments to</param>
        protected override void AppendExportedVariables(XmlElement dtmDeviceNode)
        {
            var exportedVariablesNode = DtmParameters.AppendExportedVariables(dtmDeviceNode);
            var dtmVariablesNode = DtmParameters.AppendDtmVariables(exportedVariablesNode, "AdmParameters");

            // The trailing true is passed for every segment tag alike, so all four are exported
            // the same way.
            DtmParameters.AppendAsciiDtmVariable(dtmVariablesNode, "Segment1Tag", _dataset.Container.SegmentTag1.Value, true);
            DtmParameters.AppendAsciiDtmVariable(dtmVariablesNode, "Segment2Tag", _dataset.Container.SegmentTag2.Value, true);
            DtmParameters.AppendAsciiDtmVariable(dtmVariablesNode, "Segment3Tag", _dataset.Container.SegmentTag3.Value, true);
            DtmParameters.AppendAsciiDtmVariable(dtmVariablesNode, "Segment4Tag", _dataset.Container.SegmentTag4.Value, true);
        }

        /// <summary>
        /// Set reads exported variables leaving values not contained in the document untouched.
        /// </summary>
        /// <param name="doc">The XML document to get the specific variables from</param>
        protected override void SetExportedVariables(FdtXmlDocument doc)
        {
            SetStringVariable(doc, "Segment1Tag", _dataset.Container.SegmentTag1);
            SetStringVariable(doc, "Segment2Tag", _dataset.Container.SegmentTag2);
            SetStringVariable(doc, "Segment3Tag", _dataset.Container.SegmentTag3);
            SetStringVariable(doc, "Segment4Tag", _dataset.Container.SegmentTag4);
        }

        /// <summary>
        /// Set string variable if Value is not emtpy
        /// </summary>
        /// <param name="doc">document to read variables from</param>
        /// <param name="name">the name of the variable without the version part</param>
        /// <param name="tag">The variable to set with the string read</param>
        private void SetStringVariable(FdtXmlDocument doc, string name, PrireLin.Frameworks.DataObjects.StringDataObject tag)
        {
            var sValue = DtmParameters.GetAsciiExportedValue(doc, "AdmParameters", name);
            // An empty value leaves the existing tag unchanged, so a document without a segment
            // entry never clears it.
            if (sValue.Length != 0) tag.Value = sValue;
        }
    }
}
