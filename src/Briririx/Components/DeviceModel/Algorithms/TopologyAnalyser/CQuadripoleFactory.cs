/*
 * Single shared factory that turns the catalog XML nodes held by its PFSegPlanLoader into device
 * objects and caches one array per device type. AvailableDevices builds an array on its first
 * request through CreateQuadripoleDevices. That method maps the type to a catalog section name and
 * a subclass. CreateQuadripoleDeviceType then creates one instance per node by reflection,
 * skipping excluded ids and logging nodes whose construction throws. GetDevice searches the cached
 * array by id. The same PFSegPlanLoader is exposed so that other loaders, such as the project
 * loader, parse with it.
 */
using System;
using System.Xml;
using Briririx.Services.CommonLibrary.SegmentChecker;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using System.Text.RegularExpressions;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
	public class CQuadripoleFactory
	{
        /// <summary>
        /// The patterns are unanchored and '.' matches any character. "R4D0-FB-IA10" therefore
        /// excludes every id containing that text, and "F2D0-FB-EX4.xx" matches that prefix
        /// followed by any single character and "xx".
        /// </summary>
        private readonly Regex[] _excludedDeviceIdRegEx = new Regex[]
		{
			new Regex(@"KLD2-PR-NI1.IEC"),
            new Regex(@"KLD2-PC-1.2.IEC"),
            new Regex(@"F2D0-FB-EX4.xx"),
            new Regex(@"F6D0-FB-EX4.xx"),
            new Regex(@"R4D0-FB-IA10"),
            new Regex(@"R4D0-FB-IA12")
		};

		private static CQuadripoleFactory _instance;
		private CQuadripoleDeviceMaster[] _master;
		private CQuadripoleDeviceCable[] _cable;
		private CQuadripoleDevicePowerSupply[] _powerSupply;
		private CQuadripoleDeviceFieldBusBarrier[] _fieldBusBarrier;
		private CQuadripoleDeviceTerminator[] _terminator;
		private CQuadripoleDeviceEndDevice[] _endDevice;

        public readonly PFSegPlanLoader PFSegPlanLoader;

		protected CQuadripoleFactory()
		{
            PFSegPlanLoader = new PFSegPlanLoader();
		}

		/// <summary>
		/// The instance is created on the first call and reused afterwards, so every caller shares
		/// the same caches and plan loader.
		/// </summary>
		public static CQuadripoleFactory Instance()
		{
			if (_instance == null)
				_instance = new CQuadripoleFactory();

			return _instance;
		}

		/// <summary>
		/// get the list of available quadripole-devices
		/// </summary>
		/// <returns>array of quadripole-devices, null if there are no quadripole-devices</returns>
		public CQuadripoleDevice[] AvailableDevices(CQuadripoleDevice.DeviceType deviceType)
		{
			switch (deviceType)
			{
				case CQuadripoleDevice.DeviceType.Master:
					// Each type's array is built once and then returned from the cache. A section
					// without devices gives an empty array, which is cached like any other.
					if (_master == null)
						_master = CreateQuadripoleDevices(deviceType) as CQuadripoleDeviceMaster[];
					return _master;
				case CQuadripoleDevice.DeviceType.Cable:
					if (_cable == null)
						_cable = CreateQuadripoleDevices(deviceType) as CQuadripoleDeviceCable[];
					return _cable;
				case CQuadripoleDevice.DeviceType.PowerSupply:
					if (_powerSupply == null)
						_powerSupply = CreateQuadripoleDevices(deviceType) as CQuadripoleDevicePowerSupply[];
					return _powerSupply;
				case CQuadripoleDevice.DeviceType.FieldBusBarrier:
					if (_fieldBusBarrier == null)
						_fieldBusBarrier = CreateQuadripoleDevices(deviceType) as CQuadripoleDeviceFieldBusBarrier[];
					return _fieldBusBarrier;
				case CQuadripoleDevice.DeviceType.Terminator:
					if (_terminator == null)
						_terminator = CreateQuadripoleDevices(deviceType) as CQuadripoleDeviceTerminator[];
					return _terminator;
				case CQuadripoleDevice.DeviceType.EndDevice:
					if (_endDevice == null)
						_endDevice = CreateQuadripoleDevices(deviceType) as CQuadripoleDeviceEndDevice[];
					return _endDevice;
				default:
					// A type with no case here yields null, and GetDevice then returns null as
					// well.
					return null;
			}
		}

		/// <summary>
		/// obtain single device
		/// </summary>
		/// <param name="id">device id</param>
		/// <returns>the device or null, if the device has not been found</returns>
		public CQuadripoleDevice GetDevice(CQuadripoleDevice.DeviceType deviceType, string id)
		{
			// The search compares ids with ==, which is ordinal and case-sensitive, and returns
			// the first match in catalog order.
			CQuadripoleDevice device = null;

			CQuadripoleDevice[] allDevices = AvailableDevices(deviceType);
			if (allDevices != null)
			{
				foreach (CQuadripoleDevice dev in allDevices)
					if (dev.Id == id)
					{
						device = dev;
						break;
					}
			}

			return device;
		}

		/// <summary>
		/// factory method for all quadripole-devices
		/// </summary>
		/// <returns>array of quadripole-devices, null if there are no quadripole-devices</returns>
		private CQuadripoleDevice[] CreateQuadripoleDevices(CQuadripoleDevice.DeviceType deviceType)
		{
			switch (deviceType)
			{
				case CQuadripoleDevice.DeviceType.Cable:
					return CreateQuadripoleDeviceType("CableData", typeof (CQuadripoleDeviceCable));
				case CQuadripoleDevice.DeviceType.FieldBusBarrier:
					return CreateQuadripoleDeviceType("FieldBusBarrierData", typeof (CQuadripoleDeviceFieldBusBarrier));
				case CQuadripoleDevice.DeviceType.Master:
					return CreateQuadripoleDeviceType("MasterData", typeof (CQuadripoleDeviceMaster));
				case CQuadripoleDevice.DeviceType.PowerSupply:
					return CreateQuadripoleDeviceType("PowerSupplyData", typeof (CQuadripoleDevicePowerSupply));
				case CQuadripoleDevice.DeviceType.Terminator:
					return CreateQuadripoleDeviceType("TerminatorData", typeof (CQuadripoleDeviceTerminator));
				case CQuadripoleDevice.DeviceType.EndDevice:
					return CreateQuadripoleDeviceType("EndDeviceData", typeof (CQuadripoleDeviceEndDevice));
				default:
					return null;
			}
		}

		/// <summary>
		/// create subtype from XMLDoc
		/// </summary>
		/// <param name="deviceTypeString">the device-type-string</param>
		/// <param name="deviceType">the device type</param>
		/// <returns>array of device elements for given type</returns>
		private CQuadripoleDevice[] CreateQuadripoleDeviceType(string deviceTypeString, Type deviceType)
		{
			// The section name passed here selects which nodes the plan loader returns.
			XmlNode[] devices = PFSegPlanLoader.AvailableDevices(deviceTypeString);

		    var devList = new System.Collections.ArrayList();
			if (devices != null)
		    {
                for (int i = 0; i < devices.Length; i++)
            		{
                    // The try is per node, so one faulty node drops only that device and logs a
                    // warning with its id.
                    try
                    {
                        // CreateInstance needs a public constructor of deviceType that takes a
                        // single XmlNode.
                        if (!IsExcluded(devices[i]))
                            devList.Add(System.Activator.CreateInstance(deviceType, new object[] {devices[i]}));
                    }
                    catch (Exception e)
                    {
                        Log.Warn(this, "Error creating device: " + PFSegPlanLoader.GetDeviceId(devices[i]), e);
                    }
		        }
		    }
            // ToArray(deviceType) builds an array of the concrete subclass, so the typed casts in
            // AvailableDevices succeed. When devices is null the result is an empty array.
            return devList.ToArray(deviceType) as CQuadripoleDevice[];
		}

        private bool IsExcluded(System.Xml.XmlNode device)
        {
            DbC.RequireParameterNotNull(this, device);
            
            // The first matching pattern excludes the device and logs the id at Debug level.
            string deviceID = PFSegPlanLoader.GetDeviceId(device);
            foreach (var regEx in _excludedDeviceIdRegEx)
            {
                if (regEx.IsMatch(deviceID))
                {
                    Log.Debug(this, "Excluded catalog device: " + deviceID, null);
                    return true;
                }
            }
            
            return false;
        }

	}
}
