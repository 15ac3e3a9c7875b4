/*
 * Builds the note text attached to an oscilloscope recording. The provider finds the segment's tag
 * through the recording container's tree node, names the segment by that tag or by its 1-based
 * number, and adds the device description in parentheses when the device is not mobile and the
 * description is not empty. The session-only container just groups the record settings and
 * recording containers.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;

// ReSharper disable once CheckNamespace
namespace Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
{
    [SessionOnlyContainer]
    public class OscilloscopeSessionContainer : DataObjectContainerBase
    {
        public OscilloscopeRecordSettingsSessionContainer RecordSettings;

        public OscilloscopeRecordingSessionContainer Recording;
    }

    /// <summary>
    /// Provides adm specific recording descriptions for the osci
    /// </summary>
    public class OscilloscopeDescriptionProvider : IOscilloscopeDescriptionProvider
    {
        /// <summary>
        /// The fields hold the data objects themselves, and GetDescription reads their current
        /// values on each call.
        /// </summary>
        readonly OscilloscopeRecordingSessionContainer _osciContainer;
        readonly StringDataObject _deviceDescription;
        readonly BooleanDataObject _isMobile;

        /// <summary>
        /// Initializes a new instance of the <see cref="OscilloscopeDescriptionProvider" /> class.
        /// </summary>
        /// <param name="osciContainer">The osci container.</param>
        /// <param name="isMobileDataObject">The is mobile data object.</param>
        /// <param name="deviceDescriptionDataObject">The device description data object.</param>
        public OscilloscopeDescriptionProvider(OscilloscopeRecordingSessionContainer osciContainer, BooleanDataObject isMobileDataObject, StringDataObject deviceDescriptionDataObject)
        {
            _osciContainer = osciContainer;
            _deviceDescription = deviceDescriptionDataObject;
            _isMobile = isMobileDataObject;
        }

        #region Implementation of IOscilloscopeDescriptionProvider

        /// <param name="segmentId"></param>
        /// <returns></returns>
        public LocalizedString GetDescription(Byte segmentId)
        {
            LocalizedString segmentDeviceDescription;
            String format = "{0}";
            String deviceDescription = null;

            // The path is built from the segment id, so segmentId 2 gives
            // "$.Segment[2].General.Tag".
            var segmentTagDai = ((IDataObjectNavigation)_osciContainer.Treenode).FindDataObject(String.Format("$.Segment[{0}].General.Tag", segmentId));
            var segmentTag = segmentTagDai as StringDataObject;
            // A missing or non-string tag object fails this contract, because the lines below read
            // segmentTag.Value.
            DbC.Assert(this, segmentTag != null, "Segment Tag object not found");

            // A null or empty tag falls through to the numeric label.
            if (!String.IsNullOrEmpty(segmentTag.Value))
            {
                segmentDeviceDescription = new LocalizedString("Briririx.Adm.DeviceModel", "Oscilloscope.ResultDescription.Segment",
                                                               "fcfb2fbc-7263-471a-8f54-01bee726026e",
                                                               "Recorded on Segment {0}", "Text that reflects the segment on which the recording was made. Text appears in the description (notes) area of an osci recording. Placeholder is filled either with segment number or segment tag.",
                                                               new object[] {segmentTag.Value});
            }
            else
            {
                // Adding 1 turns the 0-based id into a 1-based number, so segmentId 0 shows as
                // segment 1. The sum is an int, so id 255 gives 256 without wrapping.
                segmentDeviceDescription = new LocalizedString("Briririx.Adm.DeviceModel", "Oscilloscope.ResultDescription.Segment",
                                                               "751a231a-c475-452b-bb17-2c3e4043c6ba",
                                                               "Recorded on Segment {0}", "Text that reflects the segment on which the recording was made. Text appears in the description (notes) area of an osci recording. Placeholder is filled either with segment number or segment tag.",
                                                               new object[] {segmentId + 1});
            }

            // Both conditions must hold: a mobile device, or an empty description, leaves format
            // as "{0}".
            if (!_isMobile.Value && !String.IsNullOrEmpty(_deviceDescription.Value))
            {
                deviceDescription = _deviceDescription.Value;
                // The format becomes "{0} ({1})", so the segment text is followed by the device
                // description in parentheses.
                format += " ({1})";
            }

            // When no description was added, deviceDescription stays null, but the format has only
            // "{0}", so that argument is never used.
            return new UnlocalizedString(format, segmentDeviceDescription, deviceDescription);
        }

        #endregion
    }
}
