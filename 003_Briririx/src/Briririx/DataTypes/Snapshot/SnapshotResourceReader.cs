using BrinoLin.Infrastructure.Localization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The localized texts and images that show snapshot ratings.
	/// </summary>
	public class SnapshotResourceReader
	{
		private const string ResourceNamespace = "Briririx.DataTypes.Snapshot.SnapshotResources";

		/// <summary>The sizes the rating images come in.</summary>
		public enum ImageSize
		{
			Small,
			Medium
		}

		private readonly IResourceManager _resourceManager;
		private readonly ImageSize _imageSize;
		private readonly bool _localized;

		public SnapshotResourceReader(IResourceManager resourceManager, ImageSize imageSize, bool localized)
		{
			_resourceManager = resourceManager;
			_imageSize = imageSize;
			_localized = localized;
		}

		/// <summary>The name of a rating, to localize.</summary>
		public static LocalizedString GetResultLocalizedString(STEQuality result)
		{
			switch (result)
			{
				case STEQuality.Good:
					return new LocalizedString(ResourceNamespace, "Result.Good", string.Empty, "Good", "Snapshot rating");
				case STEQuality.MaintenanceRequired:
					return new LocalizedString(ResourceNamespace, "Result.MaintenanceRequired", string.Empty, "Maintenance required", "Snapshot rating");
				case STEQuality.OutOfSpec:
					return new LocalizedString(ResourceNamespace, "Result.OutOfSpec", string.Empty, "Out of specification", "Snapshot rating");
				case STEQuality.None:
					return new LocalizedString(ResourceNamespace, "Result.None", string.Empty, "Not rated", "Snapshot rating");
				default:
					return new LocalizedString(ResourceNamespace, "Result.Unknown", string.Empty, "Unknown", "Snapshot rating");
			}
		}
	}
}
