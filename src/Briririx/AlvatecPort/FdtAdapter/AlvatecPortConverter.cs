/*
 * Translates between the port's dataset and FDT parameter XML, and chooses the path from the
 * ComPort string. If ComPort is "COM" followed by a number from 0 to 255, export and import use
 * the inherited tag and address conversion, with that number as the slave address. Any other value
 * goes through a bus converter whose SetExportedVariables does nothing. The raw ComPort string
 * also travels as the exported ASCII variable "Address" in the group "AlvatecPortParameters". On
 * import, that value, if it is present and has changed, overwrites ComPort after the converter has
 * run.
 */
using System;
using System.Xml;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.FdtParametersAdapter;
using PrireLin.Services.Extensions.Fdt.Helper;

namespace Briririx.AlvatecPort.FdtAdapter
{
  internal class AlvatecPortConverter : TagSpecialAddressConverter
  {
    /// <summary>
    /// Kept with its concrete type so that Container, and through it ComPort, can be read and
    /// written.
    /// </summary>
    private Dataset _dataset;

    /// <summary>
    /// Used for export and import whenever ComPort does not parse as COM0 to COM255.
    /// </summary>
    private DummyUserDefinedBusConverter _userDefinedBusConverter;

    public AlvatecPortConverter(Dataset dataset)
      : base(dataset)
    {
      _dataset = dataset;
      _userDefinedBusConverter = new AlvatecPortUserDefinedBusConverter(dataset);
    }

    protected override string GetAddressFormatString()
    {
      // Pads the address to three digits, so 7 becomes "007".
      return "{0:000}";
    }

    /// <summary>
    /// Returns true only for "COM" followed by digits alone, with a value from 0 to 255, because
    /// NumberStyles.None allows no sign, space or decimal point. For example, "COM7" gives 7, while
    /// "COM256" and "COMx" give false with address 0.
    /// </summary>
    private bool GetSlaveAddress(out byte address)
    {
      address = 0;
      if (_dataset.Container.ComPort.Value.StartsWith("COM"))
      {
        string stringAddress = _dataset.Container.ComPort.Value.Remove(0, "COM".Length);

        double tmpAddress;
        if (double.TryParse(stringAddress, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out tmpAddress) &&
             tmpAddress >= 0 && tmpAddress <= 255)
        {
          address = (byte)tmpAddress;
          return true;
        }

      }
      return false;
    }

    protected override U32Value GetSlaveAddress()
    {
      byte ret;
      // The success flag is ignored, and a failed parse leaves the value at 0, so any port that is
      // not a COM number reports slave address 0.
      GetSlaveAddress(out ret);
      return new U32Value(ret);
    }

    protected override void SetSlaveAddress(uint address)
    {
      _dataset.Container.ComPort.Value = String.Format("COM{0}", address);
    }

    public override void GetParameters(XmlDocument doc , XmlElement dtmDeviceNode, out string tag)
    {
      byte address;
      if (GetSlaveAddress(out address))
      {
        base.GetParameters(doc, dtmDeviceNode, out tag);
        return;
      }
      // On this path the exported variables are appended here, after the bus converter's output.
      _userDefinedBusConverter.GetParameters(doc, dtmDeviceNode, out tag);
      AppendExportedVariables(dtmDeviceNode);
    }

    public override CoDIAException SetParameters(FdtXmlDocument doc , string tag)
    {
      // Captured before either converter runs, so ParseExportedVariables compares the imported
      // Address with the value held before this import.
      string oldComPortAddress = _dataset.Container.ComPort.Value;
      byte address;
      CoDIAException ret;
      if (GetSlaveAddress(out address))
        ret = base.SetParameters(doc, tag);
      else
        ret = _userDefinedBusConverter.SetParameters(doc, tag);
      ParseExportedVariables(doc, oldComPortAddress);
      return ret;
    }

    protected override void AppendExportedVariables(XmlElement dtmDeviceNode)
    {
      // Writes the unmodified ComPort string, so the value round-trips through
      // ParseExportedVariables even when it is not a COM name.
      XmlElement exportedVariablesNode = DtmParameters.AppendExportedVariables(dtmDeviceNode);
      XmlElement alvatecPortVariablesNode = DtmParameters.AppendDtmVariables(exportedVariablesNode, "AlvatecPortParameters");
      DtmParameters.AppendAsciiDtmVariable(alvatecPortVariablesNode, "Address", _dataset.Container.ComPort.Value, true);
    }

    /// <summary>
    /// Exported variables are read by ParseExportedVariables at the end of SetParameters instead.
    /// </summary>
    protected override void SetExportedVariables(FdtXmlDocument doc)
    {
      // nothing to do
    }

    private void ParseExportedVariables(FdtXmlDocument doc, string oldAddress)
    {
      string newAddress = DtmParameters.GetAsciiExportedValue(doc, "AlvatecPortParameters", "Address");
      // An empty or unchanged value leaves ComPort as the converter set it. For example, an old
      // "COM3" and an imported "COM5" sets ComPort to "COM5".
      if ((newAddress.Length > 0) && (newAddress != oldAddress))
      {
        _dataset.Container.ComPort.Value = newAddress;
      }
    }

    private class AlvatecPortUserDefinedBusConverter : DummyUserDefinedBusConverter
    {
      public AlvatecPortUserDefinedBusConverter(IModuleDataset dataset) : base(dataset) { }

      /// <summary>
      /// Also empty, because the outer converter parses the exported Address after this converter
      /// returns.
      /// </summary>
      protected override void SetExportedVariables(FdtXmlDocument doc)
      {
        // nothing to do
      }
    }

  }
}
