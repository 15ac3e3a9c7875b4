/*
 * Picks one of two images for a boolean data object. Besides the value, it subscribes to the data
 * object's TrueImage and FalseImage attributes and resolves each through the resource manager;
 * images set in code on TrueImage or FalseImage override those. Each relevant update or property
 * set records its piece and then redraws through ShowValue.
 */
using System.Drawing;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Services.Application.DataAccess;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Shows a boolean data object as one of two images: the data object's TrueImage and
    /// FalseImage attributes, or the images set here, which take precedence.
    /// </summary>
    public class BooleanPicturebox : PictureBoxBase
    {
        /// <summary>
        /// Client references of the two attribute subscriptions; ObserverValueChanged tells updates
        /// apart by them.
        /// </summary>
        public const int TrueImageSubscriptionId = int.MinValue + 6;
        public const int FalseImageSubscriptionId = int.MinValue + 7;

        private Image _trueImage;
        private Image _falseImage;
        private Image _attributeTrueImage;
        private Image _attributeFalseImage;
        /// <summary>
        /// Null until a BooleanValue has arrived; while it is null, no image is shown.
        /// </summary>
        private bool? _value;

        public Image TrueImage
        {
            get { return _trueImage; }
            set
            {
                _trueImage = value;
                ShowValue();
            }
        }

        public Image FalseImage
        {
            get { return _falseImage; }
            set
            {
                _falseImage = value;
                ShowValue();
            }
        }

        protected override void AddObserver(Observer paramObserver)
        {
            base.AddObserver(paramObserver);
            paramObserver.AddSubscription(TrueImageSubscriptionId, FullDataPath.Append(new DataPath(AttributeNames.TrueImageAttributeName)));
            paramObserver.AddSubscription(FalseImageSubscriptionId, FullDataPath.Append(new DataPath(AttributeNames.FalseImageAttributeName)));
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            switch (updateEvent.ClientReference)
            {
                case ValueSubscriptionId:
                    // Another type on the value subscription keeps the last boolean, but the image
                    // is still redrawn below.
                    if (updateEvent.Value is BooleanValue)
                    {
                        _value = ((BooleanValue)updateEvent.Value).Value;
                    }
                    break;
                case TrueImageSubscriptionId:
                    _attributeTrueImage = ImageOf(updateEvent.Value);
                    break;
                case FalseImageSubscriptionId:
                    _attributeFalseImage = ImageOf(updateEvent.Value);
                    break;
                // Updates of other subscriptions change nothing here and cause no redraw.
                default:
                    return;
            }
            ShowValue();
        }

        private Image ImageOf(CoDIAValue value)
        {
            LocalizedImageValue image = value as LocalizedImageValue;
            // Null when the update holds no LocalizedImageValue or no resource manager is set,
            // which clears that attribute image.
            return image == null || resourceManager == null ? null : resourceManager.GetImage(image.Value);
        }

        private void ShowValue()
        {
            if (!_value.HasValue)
            {
                SetImage(null);
            }
            else if (_value.Value)
            {
                // Example: the value is true, TrueImage is unset and the attribute image is set,
                // so the attribute image shows; setting TrueImage later replaces it at once.
                SetImage(_trueImage ?? _attributeTrueImage);
            }
            else
            {
                SetImage(_falseImage ?? _attributeFalseImage);
            }
        }
    }
}
