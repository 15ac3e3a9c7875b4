using System.ComponentModel;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;

namespace Briririx.ZenraFen.Controls
{
	/// <summary>
	/// The data path of one segment of one ADM transducer block, for the controls of a segment to
	/// take as their RootPathProvider: TransducerBlockAdm[AdmIndex].Segment[SegmentIndex] (the
	/// indices count from 0, as the navigation tree's data paths do).
	/// </summary>
	public class AdmSegmentDataPathProvider : DataPathProviderComponent
	{
		private int _admIndex;
		private int _segmentIndex;

		public AdmSegmentDataPathProvider()
		{
			UpdateDataPath();
		}

		public AdmSegmentDataPathProvider(IContainer container)
			: base(container)
		{
			UpdateDataPath();
		}

		public int AdmIndex
		{
			get { return _admIndex; }
			set
			{
				_admIndex = value;
				UpdateDataPath();
			}
		}

		public int SegmentIndex
		{
			get { return _segmentIndex; }
			set
			{
				_segmentIndex = value;
				UpdateDataPath();
			}
		}

		/// <summary>The path of the ADM transducer block the segment belongs to.</summary>
		public DataPath AdmDataPath
		{
			get { return new DataPath(string.Format("TransducerBlockAdm[{0}]", _admIndex)); }
		}

		private void UpdateDataPath()
		{
			DataPath = AdmDataPath.Append(new DataPath(string.Format("Segment[{0}]", _segmentIndex)));
		}
	}
}
