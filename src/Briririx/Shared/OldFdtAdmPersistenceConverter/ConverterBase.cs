#if COMPACT_FRAMEWORK
using Jigfdt.fdt090;
#else
#endif
using PrireLin.Services.Extensions.Fdt.PersistenceConversion;
using System;
using System.Collections.Generic;
using BrinoLin.Frameworks.PreCoDIATransferPersistence;
using System.IO;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using Briririx.Services.CommonLibrary;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin;

namespace Briririx.Shared.OldFdtAdmPersistenceConverter
{
    public abstract class ConverterBase : IPersistentDataConverter
    {
        protected abstract IList GetKeysForFdtAdapter();
        protected abstract string GetDeviceModelDAMName();
        protected abstract string GetFdtAdapterDAMName();
        protected abstract string GetDeviceApplicationName();

        #region IPersistentDataConverter Members

        Exception IPersistentDataConverter.ConvertPersistData(System.IO.Stream stream, out string deviceApplicationName, out byte[] persistStream)
        {
            persistStream = null;
            deviceApplicationName = null;

            try
            {
                persistStream = this.Parse(stream);
                deviceApplicationName = this.GetDeviceApplicationName();
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        #endregion IPersistentDataConverter Members

        public byte[] Parse(System.IO.Stream stream)
        {
            // get the persistance object stream out of the resource stream
            byte[] persistArray = GetResources(stream);

	        PreCoDIATransferPersistence persistence = new PreCoDIATransferPersistence();
	        persistence.TransferVersion = 0;
	        persistence.TransferFormat = 0;
	        persistence.CreationDate = System.DateTime.Now;
	        persistence.CreatorToolName = "PF PreCoDIA Quameren Diagnostic Persistence Converter";
	        persistence.CreatorToolVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            List<PreCoDIATransferPersistencePreCoDIAModulePersistence> module = new List<PreCoDIATransferPersistencePreCoDIAModulePersistence>();
	        PreCoDIATransferPersistencePreCoDIAModulePersistence daModule = new PreCoDIATransferPersistencePreCoDIAModulePersistence();
	        daModule.CoDIAModuleName = this.GetDeviceModelDAMName();
	        daModule.Format = (int)-1;
	        daModule.Version = (int)-1;
	        daModule.Data = persistArray;
	        module.Add(daModule);
            Hashtable fdtAdapterData = new Hashtable();
            MemoryStream resStream = new MemoryStream(Adm1PersistenceAccessHelper.DecompressData( persistArray ));                                  //Old persisted stream from ADM1 is compressed inside
            ResXResourceReader reader = new ResXResourceReader(resStream);

            IList keysForFdtAdapter = this.GetKeysForFdtAdapter();
            foreach (DictionaryEntry res in reader)
            {
                string key = (string)res.Key;
                if (keysForFdtAdapter.Contains(key))
                    fdtAdapterData[key] = res.Value;
            }
            reader.Close();
            resStream.Close();
            

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            f.Serialize(ms, fdtAdapterData);
            ms.Close();
            PreCoDIATransferPersistencePreCoDIAModulePersistence fdtModule = new PreCoDIATransferPersistencePreCoDIAModulePersistence();
            fdtModule.CoDIAModuleName = this.GetFdtAdapterDAMName();
            fdtModule.Format = (int)-1;
            fdtModule.Version = (int)-1;
            fdtModule.Data = ms.ToArray();
            module.Add(fdtModule);

            persistence.PreCoDIAModulePersistence = module.ToArray();
            return new BrinoLin.Frameworks.PreCoDIATransferPersistence.Converter().ToByteArray(persistence);
        }

        public byte[] GetResources(System.IO.Stream stream)
        {
            byte[] bytes = new byte[8];
            stream.Read(bytes, 0, bytes.Length);
            DbC.Assert(this, bytes[0] == (byte)'C' && bytes[1] == (byte)'W', "Uncompressed ADM1 persistence datastreams are not supported");

            int streamLength = (Int32)(BitConverter.ToInt32(bytes, 4) + 12);
            byte[] persistStreamArray = new byte[streamLength];

            stream.Read(persistStreamArray, 0, streamLength);
            return persistStreamArray;
        }
 
        protected virtual void ReadResources(System.Resources.ResXResourceReader resxml, ref Hashtable dict)
        {
            foreach (DictionaryEntry res in resxml)
            {
                dict.Add(res.Key as string, res.Value);
            }
        }

        #region IPersistentDataConverter Members


        Exception IPersistentDataConverter.ConvertPersistData(Jigfdt.COMInterop.UCOMIPropertyBag stream, out string deviceApplicationName, out byte[] persistStream)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
