/*
 * Runs a port scan over the selected diagnostic gateways rather than serial ports, and builds
 * gateway-specific error text when a scan fails. The Start command collects the ticked gateways
 * from a separately supplied gateway container. Each one becomes a diagnostic-gateway port
 * carrying its tag, and the ports go to the base class's ScanPortsFunction together with the lower
 * and upper scan limits. The error-description override starts from the base text, parses the
 * failing port name back into an address, and looks it up in the same gateway list to show its
 * tag. Three known exception codes get a specific detail message.
 */
using System;
using System.Collections.Generic;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using Briririx.DataTypes.ALVATECTopology;
using PrireLin.Frameworks.DataObjects.Framework;
using AlleLix;
using System.Collections;
using Briririx.DataTypes;


namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
  /// <summary>
  /// Summary description for ScanDiagGatewaysProgessCommandContainer.
  /// </summary>
  public class ScanDiagGatewaysProgessCommandContainer : ScanProgessCommandContainerBase
  {
    /// <summary>
    /// Scan exception codes that get a specific gateway message; any other code keeps the base
    /// description.
    /// </summary>
    private const uint PF_ERRORDGW_NOTREADY = 0x2200000A;
    private const uint PF_ERRORDGW_LOCKEDBY = 0x20000401;
    private const uint PF_ERRORDGW_INFFMODE = 0x22100011;

    /// <summary>
    /// The maximum is forwarded from ScanUpperLimit, so the lower limit cannot pass the current
    /// upper limit; its own floor is 1.
    /// </summary>
    [ConstantLabel("Alvatec.Strings", "TopologyGui.ScanDiagGateways.ScanLowerLimit.Label", "633adeb6-64d1-41a4-8427-44ae98cffcb8", "Lower Scan Limit", "Lower Scan Limit")]
    [DAWritable()]
    [AttributeDependency("Max", typeof(VariantValueForwarder), "ScanUpperLimit")]
    [Constraint(typeof(MinMaxConstraint))]
    [ConstantU8MinAttribute(1)]
    [ConstantU8DefaultAttribute(1)]
    public PrireLin.Frameworks.DataObjects.U8DataObject ScanLowerLimit;

    

    /// <summary>
    /// The minimum is forwarded from ScanLowerLimit and the ceiling is 247, so the default range is
    /// 1 to 62.
    /// </summary>
    [ConstantLabel("Alvatec.Strings", "TopologyGui.ScanDiagGateways.ScanUpperLimit.Label", "c2428625-0173-4497-898e-5d852bc60e15", "Upper Scan Limit", "Upper Scan Limit")]
    [DAWritable()]
    [AttributeDependency("Min", typeof(VariantValueForwarder), "ScanLowerLimit")]
    [Constraint(typeof(MinMaxConstraint))]
    [ConstantU8Max(247)]
    [ConstantU8DefaultAttribute(62)]
    public PrireLin.Frameworks.DataObjects.U8DataObject ScanUpperLimit;

    /// <summary>
    /// Both the Start handler and the error description enumerate this container's list without
    /// checking it for null.
    /// </summary>
    private DiagnosticGatewayContainer _diagGatewayContainer;
    


    [NoConstraints()]
    [DAWritable()]
    public PrireLin.Frameworks.DataObjects.CommandDataObject Start;

    //---------------------------------------------------------------------------------
    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      base.Decorate(name, forceInternal, initializationFinished, isSession);
      // The handler is attached only here, so Start runs no scan until Decorate has run; a second
      // Decorate would attach it twice.
      Start.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(Start_ExecuteCommandEvent);
    }

    //--------------------------------------------------------------------
    private void Start_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // Keyed by IP address so a gateway listed twice is scanned only once; the later entry's tag
      // wins.
      System.Collections.Hashtable transferedPorts = new Hashtable();

      
      // Unselected gateways are skipped, so if none is ticked an empty array reaches the scan.
      foreach(Briririx.DataTypes.DiagnosticGatewayDeviceItem diagnosticDevice in _diagGatewayContainer.DiagnosticGatewayList.Value)
      {
        if (diagnosticDevice.Selected)
          transferedPorts[diagnosticDevice.IPAddress] = new TEPort(new PortAddress(diagnosticDevice.IPAddress, PortAddress.EnumPortType.DiagnosticGateway), diagnosticDevice.Tag);
      }

      // Hashtable order is not defined, so the scan order of gateways need not match the list
      // order.
      TEPort[] tEPortArray = new TEPort[transferedPorts.Count];
      // The array is sized to the table's count, so CopyTo from index 0 fills it exactly.
      transferedPorts.Values.CopyTo(tEPortArray, 0);
      // The limits are read when Start fires, so edits made after that do not affect a running
      // scan.
      ScanPortsFunction(tEPortArray, ScanLowerLimit.Value, ScanUpperLimit.Value, e.Command);
    }
    
    //---------------------------------------------------------------
    public void SetDiagnosticGatewayContainer(DiagnosticGatewayContainer container)
    {
      // Must be called before Start runs or an error description is built, since both read the
      // gateway list.
      this._diagGatewayContainer = container;
    }
//------------------------------------------------------------------------------------------------
     protected override LocalizedStringValue PrepareScanProgressErrorWizardDescription(Briririx.Services.Communication.AlvatecCommunicationService.AlvatecScanPortException exception)
      {
        LocalizedStringValue errorDescription;
        
        // The base description is computed first and is what comes back when no gateway code below
        // matches.
        errorDescription = base.PrepareScanProgressErrorWizardDescription(exception);
        //check exception
        if (exception != null)
        {
          LocalizedStringValue details = null;

          // The port name from the exception is parsed back into an address so it can be matched
          // against the gateway list by IP.
          PortAddress portAddr = new PortAddress( exception.PortName );
          uint code;
          String displayName;

          // Used as the display name when no listed gateway has a matching IP.
          displayName = portAddr.CombinedAddress;
          code = exception.ExceptionCode;

          Briririx.DataTypes.DiagnosticGatewayDeviceItem diagGatewaylockedByIP = null;
          foreach( Briririx.DataTypes.DiagnosticGatewayDeviceItem diagGateway in _diagGatewayContainer.DiagnosticGatewayList.Value )
          {
            // This is a plain string comparison on the address, and the break keeps the first
            // match.
            if ( diagGateway.IPAddress == portAddr.Address )
            {
              diagGatewaylockedByIP = diagGateway;
              // For example, address A with tag T is shown as "A (T)", which fills the {0}
              // placeholder of each message below.
              displayName = portAddr.Address + " (" + diagGatewaylockedByIP.Tag + ")";
              break;
            }
          }

          // Any other code leaves details null.
          switch (code)
          {
            case PF_ERRORDGW_NOTREADY:
              details = new LocalizedStringValue("Alvatec.Strings", "ScanPortCommand.Error.PF_ErrorDgw_NotReady", "b70e1a35-a219-4f62-a50b-251cb75a6621", "Failed scanning the DGW {0}. The DGW is not ready. Please retry again.", "Error Message text when scanning fails with PF_ErrorDgw_NotReady", displayName);
              break;
            case PF_ERRORDGW_LOCKEDBY:
              // The IP of the locking computer is only known when the gateway was found in the
              // list.
              if ( diagGatewaylockedByIP != null )
              {
                // {1} is filled from the LockedBy value of the matched gateway entry.
                details = new LocalizedStringValue("Alvatec.Strings", "ScanPortCommand.Error.PF_ErrorDgwLockedBy", "bbd852a2-f6d6-4c17-ae59-976869070c9b", "Failed scanning the DGW {0}. It is locked by a different computer with the IP ({1}).", "Error Message text when scanning fails with PF_ErrorDgwLocked and IP is known", displayName, diagGatewaylockedByIP.LockedBy);
              }
              else
              {
                // Here displayName is still the combined address, because no gateway entry
                // matched.
                details = new LocalizedStringValue("Alvatec.Strings", "ScanPortCommand.Error.PF_ErrorDgwLocked", "00e9b161-d87a-4e0d-bbb2-cb71a0faabd6", "Failed scanning the DGW {0}. It is locked by a different computer.", "Error Message text when scanning fails with PF_ErrorDgwLocked and IP is not known", displayName);
              }
              break;
            case PF_ERRORDGW_INFFMODE:
              details = new LocalizedStringValue("Alvatec.Strings", "ScanPortCommand.Error.PF_ErrorDgw_InFFMode", "4e260ded-57fb-4006-8140-698720a76c0c", "Failed scanning the DGW {0}. It is in FF mode. Please set it to ALVATEC mode.", "Error Message text when scanning fails with PF_ErrorDgw_InFFMode", displayName);
              break;
          }

          // Known gateway codes wrap their detail text in the general scan failure message;
          // otherwise the base description is returned unchanged.
          if (details != null)
            errorDescription = new LocalizedStringValue("Alvatec.Strings", "TopologyGui.ScanPortError.ScanPortsFailedWithMessage.Message", "6ba3152d-085e-4a67-8d1e-0c11532072d2", "Scanning the Ports for ADMs failed.\r\n{0}", "Scan Ports Error Message when scan ports has error message", details);
          return errorDescription;
        }
        // Reached only when the exception is null, so the base description is returned unchanged.
        return errorDescription;
      }
    
  }
}
