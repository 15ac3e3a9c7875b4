using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
  /// <summary>
  /// This is the container for the commissioning download
  /// </summary>
  [SessionOnlyContainer]
  public class CommissioningDownloadContainer : ProgessStatusCommandContainer
  {
    /// <summary>
    /// This is the start command
    /// </summary>
    [DAWritable, NoConstraints]
    public CommandDataObject Start;
  }
}
