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

		/// <summary>
		/// The image of a rating: the NAMUR device status icon of its state (both sizes; a rating
		/// that is none or unknown shows as disabled).
		/// </summary>
		public static LocalizedImage GetLocalizedImage(STEQuality result, ImageSize size)
		{
			switch (result)
			{
				case STEQuality.Good:
					return new LocalizedImage("Namur.Icons", "DeviceStatus.Ok");
				case STEQuality.MaintenanceRequired:
					return new LocalizedImage("Namur.Icons", "DeviceStatus.MaintenanceRequired");
				case STEQuality.OutOfSpec:
					return new LocalizedImage("Namur.Icons", "DeviceStatus.OutOfSpecification");
				default:
					return new LocalizedImage("Namur.Icons", "DeviceStatus.Disabled");
			}
		}

		/// <summary>The name of a rating, to localize.</summary>
		public static LocalizedString GetResultLocalizedString(STEQuality result)
		{
			switch (result)
			{
				case STEQuality.Good:
					return new LocalizedString(ResourceNamespace, "Result.Good", "71b5e448-0415-4f26-9dba-a96f329cbce1", "Good", "Snapshot rating");
				case STEQuality.MaintenanceRequired:
					return new LocalizedString(ResourceNamespace, "Result.MaintenanceRequired", "58716e4d-4187-4fe2-8ad1-45ad294e04a6", "Maintenance required", "Snapshot rating");
				case STEQuality.OutOfSpec:
					return new LocalizedString(ResourceNamespace, "Result.OutOfSpec", "b6d7df7d-ac69-4669-a1a9-452b6ef66ea5", "Out of specification", "Snapshot rating");
				case STEQuality.None:
					return new LocalizedString(ResourceNamespace, "Result.None", "0afb3221-ddfc-4afb-afcf-c61fbc4d2d01", "Not rated", "Snapshot rating");
				default:
					return new LocalizedString(ResourceNamespace, "Result.Unknown", "7a1e8752-fe0d-4feb-a26f-fb6298b0a074", "Unknown", "Snapshot rating");
			}
		}
	}
}
