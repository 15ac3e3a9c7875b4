/*
 * Contract for localized resource lookup: texts, images, icons and raw objects are fetched by
 * resource namespace and id, and a resource can be written out to a temp folder, a chosen
 * directory or a chosen file. Most lookups come in overload families that add a UUID and then meta
 * information one at a time. The text and image families also accept a ready LocalizedString or
 * LocalizedImage key. SetCurrentCulture sets the language the texts come back in.
 */
using System.Drawing;
using System.IO;
using PrireLin.Infrastructure.Helper;

namespace BrinoLin.Infrastructure.Localization
{
    public interface IResourceManager
    {
        /// <summary>
        /// The language (LCID) the texts are given in from now on.
        /// </summary>
        void SetCurrentCulture(int lcid);
        string GetString(LocalizedString localizedValue);

        /// <summary>
        /// Because metaInformation is optional and sits before the params array, the fifth argument
        /// always fills metaInformation, so GetString(ns, id, uuid, text, x) binds x there; to pass
        /// stringArgs, give metaInformation first, null allowed.
        /// </summary>
        string GetString(string resourceNamespace, string id, string uuid, string defaultText, string metaInformation = null, params object[] stringArgs);

        /// <summary>A string named without UUID and default text: where the table lacks it, its id.</summary>
        string GetString(string resourceNamespace, string id, string metaInformation);

        Bitmap GetImage(LocalizedImage resourceImage);

        Bitmap GetImage(LocalizedImage resourceImage, string subImageIdentifier);

        Bitmap GetImage(string resourceNamespace, string imageId);

        Bitmap GetImage(string resourceNamespace, string imageId, string imageUuid);

        Bitmap GetImage(string resourceNamespace, string imageId, string imageUuid, string metaInformation);

        Icon GetIcon(LocalizedImage resourceImage);

        Icon GetIcon(string resourceNamespace, string iconId);

        Icon GetIcon(string resourceNamespace, string iconId, string iconUuid);

        Icon GetIcon(string resourceNamespace, string iconId, string iconUuid, string metaInformation);

        object GetObject(string resourceNamespace, string objectId);

        object GetObject(string resourceNamespace, string objectId, string objectUuid);

        object GetObject(string resourceNamespace, string objectId, string objectUuid, string metaInformation);

        /// <summary>
        /// The three save families differ only in where the copy goes, and each returns a FileInfo.
        /// </summary>
        FileInfo SaveResourceToTempFolder(string resourceNamespace, string resourceId);

        FileInfo SaveResourceToTempFolder(string resourceNamespace, string resourceId, string resourceUuid);

        FileInfo SaveResourceToTempFolder(string resourceNamespace, string resourceId, string resourceUuid, string metaInformation);

        FileInfo SaveResourceToPath(string targetPath, string resourceNamespace, string resourceId);

        FileInfo SaveResourceToPath(string targetPath, string resourceNamespace, string resourceId, string resourceUuid);

        FileInfo SaveResourceToPath(string targetPath, string resourceNamespace, string resourceId, string resourceUuid, string metaInformation);

        FileInfo SaveResourceToFile(string targetFile, string resourceNamespace, string resourceId);

        FileInfo SaveResourceToFile(string targetFile, string resourceNamespace, string resourceId, string resourceUuid);

        FileInfo SaveResourceToFile(string targetFile, string resourceNamespace, string resourceId, string resourceUuid, string metaInformation);
    }
}
