/*
 * Defines a session-only offline block that holds a localized block name, a system sub-container
 * and an array of segment sub-containers. Its Decorate override runs the base decoration first. It
 * then limits the target and normal block-mode visible masks, and the permitted-mode defaults, to
 * the Auto and OOS flags.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;

using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [SessionOnlyContainer]
    public class TBAdmOfflineSessionContainer : FFOfflineBlock
    {
        #region Fields

        /// <summary>
        /// BlockName is derived by BlockNameDependency from BLOCK_TAG and TransducerBlockAdm, using
        /// the resource key TBAdm.BlockName.Format with the fallback format "Adm {1} ({0})".
        /// </summary>
        [BlockNameDependency( "BLOCK_TAG", "TransducerBlockAdm", "Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.BlockName.Format", "1f024a2a-9eaf-4ce9-8b84-da0a89517c65", "Adm {1} ({0})", "Format specifier for the Block Name of the TB ADM" )]
        [NoConstraints]
        public LocalizedStringDataObject BlockName;

        public TBAdmSystemOfflineContainer System;

        /// <summary>
        /// The attribute fixes the array at 4 segment containers.
        /// </summary>
        [DataObjectContainerArray( 4 )]
        public TBAdmSegmentOfflineSessionContainer[] Segment;        
        
        #endregion

        #region DataObject Members

        #region Decorate Override

        /// <summary>
        /// Session-specific initialization.
        /// </summary>
        public override void Decorate( string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession )
        {
            // base initialization is necessary
            base.Decorate( name, forceInternal, initializationFinished, isSession );

            #region Decorate DIAdem/QuickViewDataDialog

            // The cast ORs Auto and OOS into one uint mask, and TARGET and NORMAL get the same
            // mask. PERMITTED's Default and InitialVariantValue below are set to that same value,
            // so the four settings must be changed together.
            MODE_BLK.TARGET.SetVisibleMask( (uint)( EBlockMode.Auto | EBlockMode.OOS ), typeof( EBlockMode ) );
            MODE_BLK.NORMAL.SetVisibleMask( (uint)( EBlockMode.Auto | EBlockMode.OOS ), typeof( EBlockMode ) );

            /* overwrite Default value of PERMITTED BIT-ENUMERATION to Enums: Automatic | Out */
            MODE_BLK.PERMITTED.Default = (uint)( EBlockMode.Auto | EBlockMode.OOS );

            /* overwrite Default value of InitialVariantValue of PERMITTED BIT-ENUMERATION */
            MODE_BLK.PERMITTED.InitialVariantValue = new BrinoLin.BasicDataTypes.U32Value( (uint)( EBlockMode.Auto | EBlockMode.OOS ) );

            #endregion Decorate DIAdem/QuickViewDataDialog
        }

        #endregion Decorate Override

        #endregion DataObject Members

    }
}
