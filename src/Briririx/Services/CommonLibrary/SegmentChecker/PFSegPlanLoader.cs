using System;
using System.Xml;
using System.IO;

namespace Briririx.Services.CommonLibrary.SegmentChecker
{
    #region Declaration of 

    ///<summary>
    ///Access PFSegments DAT - File
    ///how to work with:
    /// * default constructor loads DAT file in the XmlDocument and decrypts it
    /// * methods GetDeviceNode, GetDeviceParameterNode and AvaiableDevices are to retrive all devices or specific informationen
    /// </summary>
    public class PFSegPlanLoader
    {
        /// <summary>
        /// Gets the hold on the Document from the DAT File
        /// </summary>
        public XmlDocument Document { get { return _xmlDocRoot; } }

        /// <summary>
        /// Parameter unit conversion factors
        /// </summary>
        public const string C_ACResistance = "AC_Resistance";                       //unit: ohm/km 
        /// <summary>
        /// The constants above and below are element and attribute names in the catalogue XML. The
        /// trailing comments give the unit of the values they hold.
        /// </summary>
        public const string C_ACCapacity = "AC_Capacity";                           //unit: nF/km
        public const string C_ACInductivity = "AC_Inductivity";                     //unit: mH/km 
        public const string C_ACInternalTerminatorResistance = "AC_InternalTerminatorResistance";//unit: ohm
        public const string C_ACInternalTerminatorCapacity = "AC_InternalTerminatorCapacity";    //unit: uF 
        public const string C_ACSpurResistance = "AC_SpurResistance";	            //unit: ohm/m (Rs)
        public const string C_CableData = "CableData";
        public const string C_DeviceData = "DeviceData";
        const string C_Devices = "Devices";
        public const string C_Device = "Device";
        public const string C_FieldBusBarrier = "FieldBusBarrier";	
        public const string C_FieldBusBarrierData = "FieldBusBarrierData";

        public const string C_LineResistance = "LineResistance";                  //unit: ohm/km 
        public const string C_MasterData = "MasterData";
        public const string C_MinOuputCurrent = "MinOuputCurrent";
        public const string C_PowerSupplyData = "PowerSupplyData";
        public const string C_TerminatorData = "TerminatorData";
        public const string C_EndDeviceData = "EndDeviceData";

        public const string C_TempCoefficient = "TempCoefficient";                //unit: 1/K
        public const string C_OutputVoltageRange = "OutputVoltageRange";          //unit: V


        private const string C_deviceIDKey = "deviceIDKey";
        const string C_deviceCategory = "category";
        public const string C_min = "min";
        public const string C_max = "max";
        public const string C_scaleFactor = "scaleFactor";
        public const string C_value = "value";

        /// <summary>
        /// The id is inserted by plain text replacement. An id that contains a double quote would
        /// break this XPath.
        /// </summary>
        const string C_XPathDeviceIDKey = @"//Devices/Device[@deviceIDKey = ""{0}""]";

        XmlDocument _xmlDocRoot;
        #endregion

        /// <summary>
        /// Loads the embedded catalogue, decodes it and parses it as XML. A missing resource fails
        /// the Ensure check.
        /// </summary>
        public PFSegPlanLoader()
        {
            // place the decrypted content into a stream
            Stream encryptedSegPlan =
                BrinoLin.Infrastructure.Localization.ResourceManager.GetEmbeddedResourceFromAssembly("PFSegPlan.DAT");
            BrinoLin.Infrastructure.DesignByContract.DbC.Ensure(this, encryptedSegPlan != null,
                "Could not Load PFSegPlan.DAT from resources");

            //decrypt the stream into a byte array
            MemoryStream memoryStreamDecrypted = new MemoryStream(DoDecrypt(encryptedSegPlan));
            StreamReader reader = new StreamReader(memoryStreamDecrypted);
            // convert the decrypted byte array to a string
            string xmlString = reader.ReadToEnd();
            //bugfix for nonhaz in pfsegplan.dat
            xmlString = xmlString.Replace("protectionType=\"nonHaz\"", "protectionType=\"NonHaz\"");
            reader.Close();

            // Export decrypted string into the xmlDocmunt
            _xmlDocRoot = new XmlDocument();
            _xmlDocRoot.LoadXml(xmlString);

            memoryStreamDecrypted.Close();
            encryptedSegPlan.Close();
        }

        /// <summary>
        /// gets the devices from the PFSegments.DAT file
        /// devices can be retrive by their device type
        /// </summary>
        ///<param name="deviceType">specify device types the methode is in need of</param>
        ///<returns>an array of devices which are the root nodes</returns>
        public XmlNode[] AvailableDevices(string deviceType)
        {
            // A Devices element must exist, or rootNode is null and the next call throws.
            XmlNode rootNode = _xmlDocRoot.SelectSingleNode("//" + C_Devices);

            // The path starts with //, so it searches the whole document, not only below rootNode.
            XmlNodeList deviceList = rootNode.SelectNodes("//" + deviceType);
            XmlNode[] result = new XmlNode[deviceList.Count];

            for (int i = 0; i < deviceList.Count; i++)
            {
                // A match is expected to sit two levels below its device node. A shallower match
                // throws a NullReferenceException.
                result[i] = deviceList[i].ParentNode.ParentNode; //Go back to real device nodes
            }

            return result;
        }

        /// <summary>
        /// Gets a device depending on its device-id
        /// </summary>
        /// <param name="deviceId">the id of a specific device, as can be retrived by GetDeviceID</param>
        /// <returns>if the id was good, a device; otherwise null</returns>
        public XmlNode GetDeviceNode(string deviceId)
        {
            // Returns null when no device has the id.
            string XPath = C_XPathDeviceIDKey;
            XPath = XPath.Replace("{0}", deviceId);
            return _xmlDocRoot.SelectSingleNode(XPath);
        }

        /// <summary>
        /// Method to retrive the device key of a specific device
        /// </summary>
        /// <param name="node">a device</param>
        /// <returns>its id</returns>
        public static string GetDeviceId(XmlNode node)
        {
            // The argument must be a Device element. A missing deviceIDKey attribute throws.
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(typeof(PFSegPlanLoader), node.Name == C_Device,
                "Node has to be a device node");

            XmlAttribute attr = node.Attributes[C_deviceIDKey];
            return attr.Value;
        }

        /// <summary>
        /// Method to retrive the device category of a specific device
        /// </summary>
        /// <param name="node">a device</param>
        /// <returns>its category, or null if it has none</returns>
        public static string GetDeviceCategory(XmlNode node)
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(typeof(PFSegPlanLoader), node.Name == C_Device,
                "Node has to be a device node");

            XmlAttribute attr = node.Attributes[C_deviceCategory];

            if (attr == null)
                return null;
            else
                return attr.Value;
        }


        /// <summary>
        /// Method to retrive teh device parameters of a device.
        /// device parameters are to be changed by the user.
        /// </summary>
        /// <param name="node">a device</param>
        /// <param name="valueName">names of the device parameter</param>
        /// <returns>device parameter node</returns>
        public static XmlNode GetDeviceParameterNode(XmlNode node, string valueName)
        {
            // Returns the named child of the first child of DeviceData. Returns null when
            // DeviceData is missing or that child is not found. If DeviceData exists but has no
            // children, the DeviceData node itself is returned.
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(typeof(PFSegPlanLoader), node.Name == C_Device,
                "Node has to be a device node");

            XmlNode result = node.SelectSingleNode(C_DeviceData);
            if (result != null && result.ChildNodes.Count > 0)
            {
                result = result.ChildNodes[0];
                if (result != null)
                    result = result.SelectSingleNode(valueName);
            }
            return result;
        }


        /// <summary>
        /// decrypts the content of a filhe which contains encrypted data
        /// </summary>
        /// <param name="dataStream"></param>
        /// <returns></returns>
        byte[] DoDecrypt(Stream dataStream)
        {
            byte[] decryptByteArray;
            byte encryptByte = 0x50;

            dataStream.Seek(0, SeekOrigin.Begin);

            // read encrypted data from file 
            //
            byte encryptTemp;
            int nrOfBytesToRead = (int)dataStream.Length;
            byte[] encryptedDataArray = new byte[nrOfBytesToRead];
            decryptByteArray = new byte[nrOfBytesToRead];
            // A single Read call is trusted to fill the buffer. A short read would leave zeros at
            // the end.
            dataStream.Read(encryptedDataArray, 0, nrOfBytesToRead);
            // decrypt
            nrOfBytesToRead = 0;
            while (nrOfBytesToRead < encryptedDataArray.Length)
            {
                encryptTemp = encryptedDataArray[nrOfBytesToRead];
                encryptByte = (byte)(encryptedDataArray[nrOfBytesToRead] ^ encryptByte);
                decryptByteArray[nrOfBytesToRead] = encryptByte;
                // The next step uses the encoded input byte, not the decoded output byte.
                encryptByte = encryptTemp;
                nrOfBytesToRead++;
            }

            return decryptByteArray;
        }// DoDecrypt()

    }// class PFSegPlanLoader
}
