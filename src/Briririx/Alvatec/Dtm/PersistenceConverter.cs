using System.Collections;
using System.Collections.Generic;
using Briririx.Shared.OldFdtAdmPersistenceConverter;


namespace Briririx.Alvatec.Dtm
{      
    /// <summary>
    /// Maps data saved by older driver versions to the current format by supplying the names and
    /// keys the base converter needs.
    /// </summary>
    public class PersistenceConverter : ConverterBase
    {
        ///returns the modelDAMsName..used while parsing the DAMs xml of old format devices
         
        #region Protected

        protected override string GetDeviceModelDAMName()
        {
            return "Briririx.Alvatec.DeviceModel";
        }



        ///Returns FDT-ADAPTER name -> short form is Device.Alvatec
        
        protected override string GetDeviceApplicationName()
        {
            return "Device.Alvatec";
        }
                

        ///Returns FdtAdapterDAM name -> Briririx.Alvatec.FdtAdapter

        protected override string GetFdtAdapterDAMName()
        {
            return "Briririx.Alvatec.FdtAdapter";
        }



        /// Returns the Keys for the FDT-Adapter in version2
        
        protected override IList GetKeysForFdtAdapter()
        {
            // Only these keys are taken over for the adapter; a key left out here is not
            // converted.
            string[] keys = { "_DTM_Tag", "_MAIN_1_ALVATEC_Configuration" };
            return keys;
        }
                
        #endregion   Protected

    }//class


}//namespace
