namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Ports
{
  using System;

  using BrinoLin.Frameworks.BasicDataObjects;
  using BrinoLin.Frameworks.BasicDataObjects.Framework;
  using PrireLin.Frameworks.DataObjects;

  using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;


  #region Basic Data Model

  /// <summary>
  /// Root container of the host data model; each field is a sub-container or data object the host
  /// fills and exposes to the device application.
  /// </summary>
  public class HostInformation : BasicDataObjectContainerBase
  {
    public ProductInformationContainer ProductInformation;

    public DeviceApplicationInformation DeviceApplicationInformation;

    public DeviceFunctionsInformation DeviceFunctionsInformation;

    public LanguageInformation LanguageInformation;

    public EnvironmentInformation EnvironmentInformation;

    public UserInformationContainer UserInformation;
  }

  /// <summary>
  /// Wraps the user capabilities so they sit at the same nesting level as the other information
  /// groups.
  /// </summary>
  public class UserInformationContainer : BasicDataObjectContainerBase
  {
    public UserCapabilitiesDataObject UserCapabilities;
  }

  /// <summary>
  /// Product details shown by the host; names and descriptions are localized, while paths and
  /// version are plain strings.
  /// </summary>
  public class ProductInformationContainer : BasicDataObjectContainerBase
  {
    public LocalizedStringDataObject ProductManufacturer;

    public StringDataObject ProductManufacturerIconPath;

    public StringDataObject ProductDeviceIconPath;

    public LocalizedStringDataObject ProductName;

    public LocalizedStringDataObject ProductDescription;

    public StringDataObject ProductVersion;

    public DateTimeDataObject ProductDate;

    public BooleanDataObject BetaVersion;
  }

  /// <summary>
  /// Describes the loaded device application, including the program, resource and shared data paths
  /// built by HostPaths.
  /// </summary>
  public class DeviceApplicationInformation : BasicDataObjectContainerBase
  {
    public StringDataObject DeviceName;

    public StringDataObject Vendor;

    public StringDataObject Version;

    public LocalizedStringDataObject Description;

    public DateTimeDataObject Date;

    public StringDataObject DeviceApplicationPath;

    public StringDataObject DeviceApplicationRessourcePath;

    public StringDataObject SharedDataPath;
  }

  /// <summary>
  /// Contains information about functions provided by this device functions 
  /// </summary>
  public class DeviceFunctionsInformation : BasicDataObjectContainerBase
  {
    /// <summary>
    /// If this flag is <c>false</c> the functions offline are prohibited by device-application and shall not be executed. Additionally all offline-functions should be disabled at GUI at once.
    /// </summary>
    [BooleanDefault(true)]
    public BooleanDataObject OnlineFunctionsEnabled;

    /// <summary>
    /// Indicates if the HOST should open the GUI-Dialog of a function in which the AC ist the private dialog owner.
    /// </summary>
    public PrivateDialogSettingDataObject PrivateDialogSetting;
  }

  /// <summary>
  /// Contains information about languages nessesary for parametrization
  /// </summary>
  public class LanguageInformation : BasicDataObjectContainerBase
  {
    /// <summary>
    /// Culture used for parametrization texts.
    /// </summary>
    public CultureInfoDataObject LanguageId;
  }

  /// <summary>
  /// Containes information about the CoDIA environment provided by the framework
  /// </summary>
  public class EnvironmentInformation : BasicDataObjectContainerBase
  {
    public StringDataObject TechnicalExecutionEnvironmentName;

    public StringDataObject ApplicationExecutionEnvironmentName;

    public StringDataObject ExecutionEnvironmentVersion;

    /// <summary>
    /// Reconnect is on unless the environment sets this flag to false.
    /// </summary>
    [BooleanDefault(true)]
    public BooleanDataObject AutoReconnectDefault;
  }

  #endregion Basic Data Model

  /// <summary>
  /// Defines the basic structure for DataSets used by DTMs which are supposed to be stored/retrieved on/from the AC
  /// </summary>
  public class StandAloneBusinsessObjectDataset : BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules.SimpleDataObjectContainerDatasetBase
  {
    /// <summary>
    /// The second base argument is passed as 0; the dataset always wraps a fresh HostInformation
    /// container.
    /// </summary>
    public StandAloneBusinsessObjectDataset() : base(new HostInformation(), 0) { }
  }
}
