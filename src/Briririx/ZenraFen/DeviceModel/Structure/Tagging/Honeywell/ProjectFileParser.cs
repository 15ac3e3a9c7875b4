namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Honeywell
{
  using System;
  using System.Collections;
  using System.Globalization;
  using System.IO;
  using System.Text;
  using System.Runtime.Serialization;
  using BrinoLin.Infrastructure.Logging;

  public class ProjectFileParser
  {
    /// <summary>
    /// Filename holds the config file name relative to the solution file's directory, not a full
    /// path.
    /// </summary>
    public class AdjacentFileNotFoundException : Exception
    {
      public readonly string Filename;

      public AdjacentFileNotFoundException(string fileName)
        : this()
      {
        Filename = fileName;
      }

      public AdjacentFileNotFoundException()
        : base("Adjacent file not found")
      {
      }

      public AdjacentFileNotFoundException(Exception inner)
        : base("Adjacent file not found", inner)
      {
      }

      public AdjacentFileNotFoundException(string msg, Exception inner)
        : base(msg, inner)
      {
      }

      protected AdjacentFileNotFoundException(SerializationInfo si, StreamingContext sc)
        : base(si, sc)
      {
      }
    }

    /// <summary>
    /// The solution file is read as UTF-16. Every line without ':' names a block file
    /// "&lt;line&gt;.cnf.xml" in the same directory; an empty line is not skipped and looks for
    /// ".cnf.xml". The first missing file aborts with AdjacentFileNotFoundException.
    /// </summary>
    public FIMbase[] ReadDevicesFromSolutionFile(string filename)
    {
      var parsers = new ArrayList();
      var fi = new FileInfo(filename);
      using (var sr = new StreamReader(fi.FullName, Encoding.Unicode))
      while (true)
      {
        string line = sr.ReadLine();
        if (line == null)
          break;
        // Skip all that follow the project file's programmatical "tags"
        // like ':FBDATA_VIEW'
        if (line.IndexOf(':') >= 0)
          continue;
        string configFileName = line + ".cnf.xml";
        string pathFileName = Path.Combine(fi.DirectoryName, configFileName);
        if (!File.Exists(pathFileName))
          throw new AdjacentFileNotFoundException(configFileName);
        var parser = new HoneywellDeviceParser(pathFileName);
        // All parsers are started before any is joined, so the files are parsed concurrently.
        // Results are still collected in file order.
        parser.Start();
        parsers.Add(parser);
      }
      var foundDevices = new ArrayList();
      foreach (HoneywellDeviceParser parser in parsers)
      {
        HoneywellDevice[] devices = parser.JoinThread();
        if (devices != null)
          if (devices.Length > 0)
            foundDevices.AddRange(devices);
      }
      return BuildTree((HoneywellDevice[])foundDevices.ToArray(typeof(HoneywellDevice)));
    }

    /// <summary>
    /// Builds the tree, based on the result of
    /// processing all XML block definition file(s) and
    /// finds all assignments (assigned-to's).
    /// </summary>
    /// <param name="devices"></param>
    /// <returns>An array of actually found <see cref="FIMbase"/> devices
    /// that had been recognized within the block definition file(s).</returns>
    private FIMbase[] BuildTree(HoneywellDevice[] devices)
    {
      // FIMs are the roots. Every other block has to be attached below one of them through
      // AssignedTo.
      var fims = new ArrayList();
      foreach (HoneywellDevice d in devices)
        if (d is FIMbase)
          fims.Add(d);
      var result = (FIMbase[])fims.ToArray(typeof(FIMbase));

      // Devices are attached in the order they were found, and the search covers only blocks
      // already in a FIM tree. An assignee must therefore be attached before the blocks assigned
      // to it. Blocks that are not found are only logged and left out.
      foreach (HoneywellDevice d in devices)
        if (!fims.Contains(d))
          if (FindAssignedTo(result, d) == null)
            Log.Info(this, "Assignee \"" + d.AssignedTo + "\" not found for device \"" + d.BlockName + "\"(" + d.ClassName + ").");

      // Host devices are added after the tree is complete, so they never pass through
      // FindAssignedTo.
      foreach (FIMbase fim in result)
      {
        foreach (var ffl in fim.FFLinks)
          AddHostDevices(ffl);
      }
      return result;
    }

    /// <summary>
    /// Adds the master device at MasterAddress and, for a redundant FIM, a second one at
    /// MasterAddress + 1. With FIM "F1", secondary module "F1B" and link "L", the second device is
    /// named "LB"; if the secondary name does not start with the FIM name, it is "LSEC".
    /// </summary>
    private static void AddHostDevices(FFLink ffl)
    {
      // Cast to the hosting FIMbase first.
      var fim = (FIMbase)ffl.Parent;
      // The cast throws InvalidCastException for a parent that is not a FIMbase. Only a null
      // parent is skipped.
      if (fim != null)
      {
        // Only add host-device info if FieldBusAddress is valid.
        if (ffl.MasterAddress >= 0)
        {
          var dev = new FieldbusDevice(ffl.MasterAddress.ToString(CultureInfo.InvariantCulture), string.Empty, "0000000000", ffl.BlockName, "DEVFB", ffl.BlockName);
          ffl.AddChildren(dev);
          if (fim.IsRedundant)
          {
            string secBlockName = ffl.BlockName + "SEC";

            if (fim.RedundantModuleName != null && fim.RedundantModuleName.StartsWith(fim.BlockName))
              secBlockName = ffl.BlockName + fim.RedundantModuleName.Substring(fim.BlockName.Length);


            var sec = new FieldbusDevice((ffl.MasterAddress + 1).ToString(CultureInfo.InvariantCulture), string.Empty, "0000000000", secBlockName, "DEVFB", ffl.BlockName);
            ffl.AddChildren(sec);


          }
        }
      }
    }

    /// <summary>
    /// Recursively searching for assignedTo, optionally creates the hierarchy
    /// </summary>
    /// <param name="roots"></param>
    /// <param name="device"></param>
    /// <returns>Returns the root device on which the device was located.
    /// If <c>null</c> was returned, <paramref name="device"/> was not assigned to
    /// any of <paramref name="roots"/>,</returns>
    private HoneywellDevice FindAssignedTo(HoneywellDevice[] roots, HoneywellDevice device)
    {
      // The first match found depth-first gets the device as a child, so a block name occurring
      // twice resolves to the earlier one.
      string assigned = device.AssignedTo;

      foreach (HoneywellDevice root in roots)
      {
        if (root.BlockName == assigned)
        {
          root.AddChildren(device);
          return root;
        }
        HoneywellDevice result = FindAssignedTo(root.Children, device);
        if (result != null)
          return result;
      }
      return null;
    }
  }
}
