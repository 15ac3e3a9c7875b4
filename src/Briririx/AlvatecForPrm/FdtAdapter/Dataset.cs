/*
 * Holds the adapter's persistent settings: a container with two persistent string data objects,
 * wrapped by a transactional dataset created at revision V1. On initialization the dataset
 * subscribes to the persistence manager's old-persistence hook. When stored data is at revision V0
 * and has no data object named Tag, it sets UpdateFrom1_25_X. DeviceModelPort reads that flag to
 * decide whether to fetch parameters from the device model before starting the adapter.
 */
namespace Briririx.AlvatecForPrm.FdtAdapter {
using System;
using System.Xml;
using StringDataObject = PrireLin.Frameworks.DataObjects.StringDataObject;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.BasicDataObjects;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.BaseModules;

   public class Dataset : TransactionalDataObjectContainerDatasetBase {
       /// <summary>
       /// The ordinal values serve as persistence encoding versions: V0 is 0 and V1 is 1, compared
       /// as ints against the stored version.
       /// </summary>
       private enum PersistenceRevision { V0, V1 }
       
       /// <summary>
       /// Set only in LoadOldPersistence, so it stays false for new data and for data already
       /// stored at V1.
       /// </summary>
       public bool UpdateFrom1_25_X;

       public Dataset() : base(new AdmFdtParametersAdapterDataset(), (int)PersistenceRevision.V1) {
       }
       
       public AdmFdtParametersAdapterDataset Container {
       get {
           return DataObjectContainer as AdmFdtParametersAdapterDataset;
         }
       }
       
       public override void Initialize(String moduleName, String instanceName, System.Collections.IDictionary moduleConfig) {
           base.Initialize(moduleName, instanceName, moduleConfig);

           // Subscribed after base initialization; the handler ignores every stored version except
           // V0.
           DatasetManager.PersistenceManager.OldPersistenceLoadHook += LoadOldPersistence;
       }
       
       private void LoadOldPersistence(DataObjectPersistenceManager sender, XmlDocument doc, int encodingVersion) {
           if (encodingVersion == (int)Dataset.PersistenceRevision.V0) {
               // Downward compatibility. Stored Persistence is to convert to new dataobject version.
               // Specified Persistence version is loaded anyway as setting oldest (V0) revision. 
               XmlNode TagNode = doc.SelectSingleNode("//DataObject[@Name='Tag']");
               // Example: a V0 document with no DataObject element whose Name is 'Tag' sets the
               // flag, while a V0 document that has one leaves it false.
               if (TagNode == null)
                   UpdateFrom1_25_X = true;
           }
       }
   }
   
   public class AdmFdtParametersAdapterDataset : BasicDataObjectContainerBase {
        
       /// <summary>
       /// Tag defaults to "ALVATEC" when nothing has been persisted.
       /// </summary>
       [Persistent()]
       [StringDefault("ALVATEC")]
       public StringDataObject Tag;
       /// <summary>
       /// Unlike Tag, ChannelTag has no default value.
       /// </summary>
       [Persistent()]
       public StringDataObject ChannelTag;
    }
}
