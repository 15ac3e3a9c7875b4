/*
 * Builds the localized text that says where an oscilloscope recording was made, from a
 * device-level tag and a table of segment tags. SetDeviceDescription must run first, because
 * GetDescription reads both stored values without checking them. GetDescription picks a segment
 * phrase and nests it inside the outer "Recorded on {0}, {1}" phrase.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Algorithm
{
  using Adm.DeviceModel.DmaStructure.Oscilloscope;
  using BrinoLin.Infrastructure;
  using BrinoLin.Infrastructure.Localization;
  using PrireLin.Frameworks.DataObjects;

  public class OscilloscopeDescriptionProvider : IOscilloscopeDescriptionProvider
  {
    private LocalizedStringDataObject _admTag;
    private StringDataObject[] _segmentTags;

    public void SetDeviceDescription(LocalizedStringDataObject admTag, StringDataObject[] segmentTags)
    {
      _admTag = admTag;
      _segmentTags = segmentTags;
    }

    public LocalizedString GetDescription(byte segmentId)
    {
      // segmentId indexes the stored array directly, so it is zero-based and must be below the
      // array's length.
      StringDataObject sdo = _segmentTags[segmentId];
      LocalizedString segmentDescription;
      // A non-empty tag shows the segment by name; otherwise it is shown by a one-based number, so
      // segment id 0 with an empty tag reads "Segment 1".
      if (!string.IsNullOrEmpty(sdo.Value))
        segmentDescription = new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "Oscilloscope.ResultDescription.Segment.TagKnown", "51bd7603-49ef-4075-8193-f9b68369947e", "Segment '{0}'", "Segment part of the Oscilloscope.ResultDescription when the segment tag is now empty", sdo.Value);
      else
        segmentDescription = new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "Oscilloscope.ResultDescription.Segment.TagUnknown", "ccc5dcad-44d4-4c44-8caa-aa3df0dbe875", "Segment {0}", "Segment part of the Oscilloscope.ResultDescription when the segment tag is empty", segmentId + 1);
      return new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "Oscilloscope.ResultDescription", "4c0e5977-d25b-4f44-8d6e-623f25089880", "Recorded on {0}, {1}", "Text that reflects the segment on which the recording was made. Text appears in the description (notes) area of an osci recording. Placeholder is filled ADM and Segment Tag.", _admTag.Value, segmentDescription);
    }
  }
}
