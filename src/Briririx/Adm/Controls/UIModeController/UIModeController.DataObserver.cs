/*
 * Applies each update in a batch according to its client reference. A reported selected segment
 * ends a pending request it matches, then refreshes the segment, system and segment states. A
 * system tag, device name or segment tag is stored raw and raised as a tag-changed event with the
 * formatted tag. A segment status is stored and that segment's state is refreshed. Segment tags
 * and statuses carry the segment number 0 to 3 in the two low bits of the reference.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Adm.Controls.UIModeController
{
    /// <summary>
    /// The data observer's updates: the segment the device reports selected (confirming a switch),
    /// the system and segment tags and the device name (told as the formatted tags), and each
    /// segment's session status.
    /// </summary>
    public partial class UIModeController
    {
        void DataObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (SubscriptionData update in e.Updates)
            {
                int id = update.ClientReference;
                if (id == (int)SubscriptionId.SelectedSegment)
                {
                    int segment = IntegerOf(update.Value);
                    // Only a report equal to the requested segment ends the request, by setting it
                    // to -2; any other report leaves the request pending.
                    if (segment == requestedSegment)
                    {
                        requestedSegment = -2;
                    }
                    UpdateSegment(segment, true);
                    UpdateSystemState();
                    UpdateSegmentState(-1);
                }
                else if (id == (int)SubscriptionId.SystemTag || id == (int)SubscriptionId.DeviceName)
                {
                    if (id == (int)SubscriptionId.SystemTag)
                    {
                        rawTags[0] = TextOf(update.Value);
                    }
                    else
                    {
                        // A missing name is kept as an empty string, unlike the raw tags, which
                        // may hold null.
                        deviceName = TextOf(update.Value) ?? "";
                    }
                    // The system tag and the device name both go out as the tag of segment -1.
                    OnSegmentTagChanged(new SegmentTagChangedEventArgs(-1, segmentFullTagsProperty[-1]));
                }
                else if ((id & ~3) == (int)SubscriptionId.SegmentTag)
                {
                    // For example, the SegmentTag reference plus 2 gives segment 2, stored at
                    // rawTags[3] because slot 0 holds the system tag.
                    int segment = id & 3;
                    rawTags[segment + 1] = TextOf(update.Value);
                    OnSegmentTagChanged(new SegmentTagChangedEventArgs(segment, segmentFullTagsProperty[segment]));
                }
                else if ((id & ~3) == (int)SubscriptionId.GuiSegmentStatus)
                {
                    int segment = id & 3;
                    sessionSegmentState[segment] = (SessionSegmentState)IntegerOf(update.Value);
                    UpdateSegmentState(segment);
                }
            }
        }

        static int IntegerOf(CoDIAValue value)
        {
            if (value is I32Value)
            {
                return ((I32Value)value).Value;
            }
            if (value is U32Value)
            {
                return (int)((U32Value)value).Value;
            }
            // Any other type, and a null value, gives -1, which a status update then casts to a
            // session state.
            return -1;
        }

        string TextOf(CoDIAValue value)
        {
            LocalizedStringValue localized = value as LocalizedStringValue;
            if (localized != null)
            {
                // Without a resource manager, the localized value's own text is returned.
                return resourceManager != null ? resourceManager.GetString(localized.Value) : localized.Value.ToString();
            }
            StringValue text = value as StringValue;
            // Any value that is neither kind of string gives null.
            return text == null ? null : text.Value;
        }
    }
}
