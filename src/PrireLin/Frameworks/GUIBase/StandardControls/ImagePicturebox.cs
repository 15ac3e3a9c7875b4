/*
 * Turns each value of the control's value subscription into a picture: the image is looked up in
 * the resource manager by the value's namespace, id and uuid and handed to SetImage.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Shows a localized image data object: the image it names, from the GUI's resource manager.
    /// </summary>
    public class ImagePicturebox : PictureBoxBase
    {
        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference != ValueSubscriptionId)
            {
                return;
            }
            LocalizedImageValue image = updateEvent.Value as LocalizedImageValue;
            // Anything that cannot be looked up clears the picture: a value that is no localized
            // image, a missing resource manager or an empty id.
            SetImage(image == null || resourceManager == null || string.IsNullOrEmpty(image.Id)
                ? null
                : resourceManager.GetImage(image.ResourceNamespace, image.Id, image.Uuid));
        }
    }
}
