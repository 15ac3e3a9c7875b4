using System;
using System.Drawing;
using BrinoLin.Infrastructure.DesignByContract;

#pragma warning disable 1591
namespace BrinoLin.Infrastructure.Localization
{
    /// <summary>
    /// Represents a resource image with cultural information.
    /// </summary>
    [Serializable]
    public class LocalizedImage : ICloneable
    {
        #region const

        /// <summary>
        /// Marker used for both resource namespace and id of an empty image.
        /// LocalizedImageEntry.IsEmpty compares against the same literal, so the two must stay
        /// equal.
        /// </summary>
        internal const string EmptyConst = "*none*";
        #endregion const

        #region Instance members (internal members)

        #region Accessing members

        #endregion Accessing members

        #region Instance members (private members)

        #region Constructors/destructor/initializer

        //This class is currently implemented in a way, where it can store multiple localized images,
        //but in a way, that does not makes use of this "multi image capability".
        //Currently only one resource per SubImage entry is possible.
        //To implement support for two different resources inside one SubImage entry you would have to
        //get rid of most branch free character of structures or express the content of the structure
        //in terms of dictionaries or arrays.

        #endregion Constructors/destructor/initializer

        #region Methods

        #endregion Methods

        #region Fields / Properties

        private readonly LocalizedImageEntry[] _images;

        #endregion Fields / Properties

        #endregion Instance members (private members)

        #endregion Instance members (internal members)

        #region Instance members (public members)

        #region Constructors/destructor/initializer

        /// <summary>
        /// Creates an empty LocalizedImage-instance.
        /// </summary>
        public LocalizedImage()
            : this(EmptyConst, EmptyConst)
        {

        }

        /// <summary>
        /// Creates an empty LocalizedImage-instance with size information.
        /// </summary>
        /// <param name="emptyImageWidth">Width of the empty image.</param>
        /// <param name="emptyImageHeight">Height of the empty image.</param>
        public LocalizedImage(int emptyImageWidth, int emptyImageHeight)
            : this(new LocalizedImageEntry[] { new LocalizedImageEntry(null, emptyImageWidth, emptyImageHeight) })
        {
        }

        /// <summary>
        /// Creates a LocalizedImage-instance.
        /// </summary>
        /// <param name="resourceNamespace">Namespace of the resource.</param>
        /// <param name="id">Id of the image.</param>
        public LocalizedImage(string resourceNamespace, string id)
        {
            // Exactly one entry, with no entry id. The Uuid is the empty marker, so GetEmptyImage
            // yields null for it.
            _images = new LocalizedImageEntry[1];
            _images[0] = new LocalizedImageEntry(null, resourceNamespace, id, LocalizedImage.EmptyConst);
        }

        /// <summary>
        /// Creates a LocalizedImage-instance.
        /// </summary>
        /// <param name="resourceNamespace">Namespace of the resource.</param>
        /// <param name="id">Id of the image.</param>
        /// <param name="uuid">Uuid of the image.</param>
        public LocalizedImage(string resourceNamespace, string id, string uuid)
            : this(resourceNamespace, id)
        {
            // Replaces the array built by the chained constructor, so only the entry carrying the
            // given uuid remains.
            _images = new LocalizedImageEntry[1];
            _images[0] = new LocalizedImageEntry(null, resourceNamespace, id, uuid);
        }

        /// <summary>
        /// Creates a LocalizedImage-instance.
        /// </summary>
        /// <param name="resourceNamespace">Namespace of the resource.</param>
        /// <param name="id">Id of the image.</param>
        /// <param name="uuid">Uuid of the image.</param>
        /// <param name="metaInfo">Meta information of the image.</param>
        public LocalizedImage(string resourceNamespace, string id, string uuid, string metaInfo)
            : this(resourceNamespace, id, uuid)
        {
        }

        /// <summary>
        /// Creates a LocalizedImage-instance with multiple subimages.
        /// </summary>
        /// <param name="subImages">Subimages of the localized image.</param>
        public LocalizedImage(params LocalizedImageEntry[] subImages)
        {
            // An empty array would make ResourceNamespace, Id and Uuid throw, because they read
            // index 0. The array is stored as passed, not copied.
            DbC.Assert(this, subImages.Length != 0, "At least one image has to be inside the subimages parameter array!");
            _images = subImages;
        }
        #endregion Constructors/destructor/initializer

        #region Accessing members
        /// <summary>
        /// The count of images this localized image has.
        /// </summary>
        public int ImageCount
        {
            get
            {
                return _images.Length;
            }
        }

        /// <summary>
        /// The resource namespace of the default image.
        /// </summary>
        public string ResourceNamespace
        {
            get
            {
                // Index 0 is the default image. Every constructor guarantees at least one entry,
                // although the params constructor guarantees it only through the assert.
                return _images[0].ResourceNamespace;
            }
        }

        /// <summary>
        /// The id of the default image.
        /// </summary>
        public string Id
        {
            get
            {
                return _images[0].Id;
            }
        }

        /// <summary>
        /// The uuid of the default image.
        /// </summary>
        public string Uuid
        {
            get
            {
                return _images[0].Uuid;
            }
        }

        /// <summary>
        /// An empty image instance, which will be recognized in GetEmptyImage(..) method.
        /// </summary>
        public static readonly LocalizedImage Empty = new LocalizedImage();

        /// <summary>
        /// Returns a LocalizedImage with the given subIdentifier identifier.
        /// </summary>
        /// <param name="subImageIdentifier">Identifier of the subimage.</param>
        /// <returns>A subImage.</returns>
        public LocalizedImage GetSubImage(string subImageIdentifier)
        {
            // Linear search by entry id. With duplicate ids, the first match wins.
            for (int i = 0; i < _images.Length; i++)
            {
                if (_images[i].EntryID == subImageIdentifier)
                {
                    // The returned image holds a single entry and drops the entry id of the
                    // matched subimage.
                    return _images[i].GetLocalizedImage();
                }
            }
            // With an unknown id, the fallback is the empty image, for the case where DbC.Fail
            // does not throw.
            DbC.Fail(this, "Unknown identifier! No subimage has the passed identifier.");
            return new LocalizedImage();
        }

        /// <summary>
        /// Checks if a subimage with the passed identifier exists.
        /// </summary>
        /// <param name="subImageIdentifier"></param>
        /// <returns></returns>
        public bool Contains(string subImageIdentifier)
        {
            for (int i = 0; i < _images.Length; i++)
            {
                if (_images[i].EntryID == subImageIdentifier)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion Accessing members

        #region Methods
        /// <summary>
        /// See base.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (_images.Length == 1)
            {
                // Single-entry output. "Uuid" has no separator before the value. For example,
                // namespace "A", id "b" and uuid "*none*" give "..., Uuid*none*".
                return "Localized Image in Namespace: " + ResourceNamespace + ", Id: " + Id + ", Uuid" + Uuid;
            }
            string text = "Localized Images:" + Environment.NewLine;
            for (int i = 0; i < _images.Length; i++)
            {
                // Entries are concatenated without a newline between them; only the header line
                // ends in a newline.
                text += "Namespace: " + _images[i].ResourceNamespace + ", Id: " + _images[i].Id + ", Uuid" + _images[i].Uuid;
            }
            return text;
        }

        /// <summary>
        /// See base.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Exact type match is required, so a subclass instance never equals a base instance.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            LocalizedImage other = (LocalizedImage)obj;

            if (other.ImageCount != ImageCount)
            {
                return false;
            }

            // Comparison is by position and ignores EntryID. The same entries in a different order
            // are not equal.
            for (int i = 0; i < _images.Length; i++)
            {
                if ((_images[i].ResourceNamespace != other._images[i].ResourceNamespace) ||
                    (_images[i].Id != other._images[i].Id) ||
                    (_images[i].Uuid != other._images[i].Uuid))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// See base.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int hashCode = 0;
            for (int i = 0; i < _images.Length; i++)
            {
                // XOR of all fields keeps the hash consistent with Equals, which also ignores
                // EntryID. Equal fields within one entry cancel out, for example namespace == id.
                // Each field is non-null in practice only because the entry constructors replace
                // null with "".
                hashCode = hashCode ^
                    _images[i].ResourceNamespace.GetHashCode() ^
                    _images[i].Id.GetHashCode() ^
                    _images[i].Uuid.GetHashCode();
            }
            return hashCode;
        }

        /// <summary>
        /// See interface ICloneable.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Shallow copy. The clone shares the same entry array, which is safe only because no
            // member writes to it after construction.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Returns true if the resource is empty.
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // True only when every entry is empty. An empty image carrying size meta info still
            // counts as empty.
            for (int i = 0; i < _images.Length; i++)
            {
                if (!_images[i].IsEmpty())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True, if the image identified with the passed parameters is the empty image. No check if the resource exists
        /// happens. Use GetEmptyImage to also check maybe existing meta information.
        /// </summary>
        /// <param name="resourceNamespace">Namespace of the resource.</param>
        /// <param name="id">Resource id.</param>
        /// <returns>True if the resource has empty resource namespace and empty resource id.</returns>
        public static bool IsEmpty(string resourceNamespace, string id)
        {
            return LocalizedImageEntry.IsEmpty(resourceNamespace, id);
        }

        /// <summary>
        /// Returns an "empty image" if the resource is the empty resource and meta information exists that has meanignful size information.
        /// </summary>
        /// <param name="resourceNamespace">Namespace of the resource.</param>
        /// <param name="id">Metod returns empty image if resourceNamespace equals this and id equals * none *.</param>
        /// <param name="uuid">Metod returns empty image if this uuid contains meaningful size information.</param>
        public static Bitmap GetEmptyImage(string resourceNamespace, string id, string uuid)
        {
            return LocalizedImageEntry.GetEmptyImage(resourceNamespace, id, uuid);
        }
        #endregion Methods
        #endregion Instance members (public members)

    }
    
    /// <summary>
    /// Represents one entry of a localized image. Every subimage has an identifier (EntryID) and can consist
    /// of a resource namespace (to identify the resource file), id (to identify the image in the resource)
    /// and uuid (to identifiy the image independently from a namespace).
    /// </summary>
    [Serializable]
    public struct LocalizedImageEntry
    {
        #region Instance members (private members)

        #region Constructors/destructor/initializer

        #endregion Constructors/destructor/initializer

        #region Methods

        #endregion Methods

        #region Fields / Properties
        /// <summary>
        /// Private field that differs from the public EntryID property only by case. Never null
        /// after any constructor, because null becomes "".
        /// </summary>
        private readonly string EntryId;

        #endregion Fields / Properties

        #endregion Instance members (private members)

        #region Instance members (internal members)

        #region Constructors/destructor/initializer

        #endregion Constructors/destructor/initializer

        #region Accessing members

        #endregion Accessing members

        #region Methods

        #endregion Methods

        #region Fields / Properties

        #endregion Fields / Properties

        #endregion Instance members (internal members)


        #region Instance members (public members)

        #region Constructors/destructor/initializer
        /// <summary>
        /// An empty entry.
        /// </summary>
        /// <param name="entryId">Entry id of the empty entry.</param>
        public LocalizedImageEntry(string entryId)
        {
            // Uses the literal "*none*" instead of LocalizedImage.EmptyConst; both must stay
            // identical.
            this.EntryId = entryId == null ? "" : entryId;
            this.ResourceNamespace = "*none*";
            this.Id = "*none*";
            this.Uuid = "*none*";
        }

        /// <summary>
        /// An entry representing an empty image with given meta information.
        /// </summary>
        /// <param name="entryId">Entry id of the entry.</param>
        /// <param name="width">Width of the empty image.</param>
        /// <param name="height">Height of the empty image.</param>
        public LocalizedImageEntry(string entryId, int width, int height)
        {
            this.EntryId = entryId == null ? "" : entryId;
            this.ResourceNamespace = "*none*";
            this.Id = "*none*";
            // Size is encoded in Uuid as "width;height". For example, 16 and 24 give "16;24",
            // which GetEmptyImage parses back.
            this.Uuid = width.ToString() + ";" + height.ToString();
        }

        /// <summary>
        /// An entry representing an image.
        /// </summary>
        /// <param name="entryId">Entry id of the entry.</param>
        /// <param name="resourceNamespace">Resource namespace of the image.</param>
        /// <param name="id">Id of the image.</param>
        public LocalizedImageEntry(string entryId, string resourceNamespace, string id)
        {
            this.EntryId = entryId == null ? "" : entryId;
            this.ResourceNamespace = resourceNamespace == null ? "" : resourceNamespace;
            this.Id = id == null ? "" : id;
            this.Uuid = "*none*";
        }

        /// <summary>
        /// An entry representing an image.
        /// </summary>
        /// <param name="entryId">Entry id of the entry.</param>
        /// <param name="resourceNamespace">Resource namespace of the image.</param>
        /// <param name="id">Id of the image.</param>
        /// <param name="uuid">Uuid of the image.</param>
        public LocalizedImageEntry(string entryId, string resourceNamespace, string id, string uuid)
            : this(entryId, resourceNamespace, id)
        {
            // Overrides the "*none*" Uuid set by the chained constructor. A null uuid becomes "",
            // not the empty marker.
            this.Uuid = uuid == null ? "" : uuid;
        }

        /// <summary>
        /// An entry representing an image.
        /// </summary>
        /// <param name="entryId">Entry id of the entry.</param>
        /// <param name="resourceNamespace">Resource namespace of the image.</param>
        /// <param name="id">Id of the image.</param>
        /// <param name="uuid">Uuid of the image.</param>
        /// <param name="metaInfo">Meta information of the image.</param>
        public LocalizedImageEntry(string entryId, string resourceNamespace, string id, string uuid, string metaInfo)
            : this(entryId, resourceNamespace, id, uuid)
        {
        }

        #endregion Constructors/destructor/initializer

        #region Accessing members

        /// <summary>
        /// The entry id.
        /// </summary>
        public string EntryID
        {
            get { return this.EntryId; }
        }

        #endregion Accessing members

        #region Methods
        /// <summary>
        /// Returns a localized image built up with this entry.
        /// </summary>
        /// <returns>A localized image.</returns>
        public LocalizedImage GetLocalizedImage()
        {
            // Entry id and metaInfo are not carried into the new image.
            return new LocalizedImage(ResourceNamespace, Id, Uuid);
        }

        /// <summary>
        /// True if this entry represents the empty image.
        /// </summary>
        /// <returns>True if empty image.</returns>
        public bool IsEmpty()
        {
            return IsEmpty(this.ResourceNamespace, this.Id);
        }

        /// <summary>
        /// True if this entry represents the empty image.
        /// </summary>
        /// <returns>True if empty image.</returns>
        public static bool IsEmpty(string resourceNamespace, string id)
        {
            // Only the exact marker in both fields counts as empty. "" does not.
            return (resourceNamespace == "*none*") && (id == "*none*");
        }

        /// <summary>
        /// Returns an "empty image" if the resource is the empty resource and meta information exists that has the meaning of size information.
        /// </summary>
        public Bitmap GetEmptyImage()
        {
            return GetEmptyImage(this.ResourceNamespace, this.Id, this.Uuid);
        }

        /// <summary>
        /// Returns an "empty image" if the resource is the empty resource and meta information exists that has the meaning of size information.
        /// </summary>
        /// <param name="resourceNamespace">Namespace of the resource.</param>
        /// <param name="id">Metod returns empty image if resourceNamespace equals this and id equals * none *.</param>
        /// <param name="uuid">Metod returns empty image if this uuid contains meaningful size information.</param>
        public static Bitmap GetEmptyImage(string resourceNamespace, string id, string uuid)
        {
            // A null or "*none*" Uuid means there is no size info, so no bitmap is created.
            if ((LocalizedImageEntry.IsEmpty(resourceNamespace, id)) && (uuid != null) && (uuid != "*none*"))
            {
                string[] whStrings = uuid.Split(';');
                int width;
                int height;
                // Needs exactly two integer parts. For example, "16;24" gives 16x24, and "16;24;1"
                // gives null. Non-positive sizes pass the parse, and new Bitmap then throws
                // ArgumentException.
                if ((whStrings != null) && (whStrings.Length == 2) && int.TryParse(whStrings[0], out width) && int.TryParse(whStrings[1], out height))
                {
                    // Each call returns a new Bitmap that the caller owns and must dispose.
                    return new Bitmap(width, height);
                }
            }
            return null;
        }
        #endregion Methods
        #endregion Instance members (public members)

        #region Static members (public members)
        /// <summary>
        /// Namespace of the resource.
        /// </summary>
        public readonly string ResourceNamespace;

        /// <summary>
        /// Identifier of the image which is located in the resource identified by Namespace.
        /// </summary>
        public readonly string Id;

        /// <summary>
        /// Identifier of an image perhaps in a different location than Namespace, Id.
        /// </summary>
        public readonly string Uuid;
        #endregion Static members (pulic members)
    }
}
