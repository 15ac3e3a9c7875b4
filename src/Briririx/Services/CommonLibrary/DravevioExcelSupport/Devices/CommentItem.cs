using PrireLin.Infrastructure.Helper;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices {
	/// <summary>
	/// Represents  a comment as given in the excel sheet. This item type is used by various DRAVEVIO frames.
	/// The DravevioItemCommand property is preset to 'DravevioItemCommand.Ignore' therefore action specified
	/// in the frame should not be expected.
	/// </summary>
	public class CommentItem : DravevioItem {
		private string comment;
		
		/// <summary>
		/// Initializes an DravevioItem with the specified comment string<br/>
		/// </summary>
		/// <param name="comment"></param>
		public CommentItem(string comment) {
			this.comment = comment;
			this.Command = DravevioItemCommand.Ignore;
		}

		/// <summary>
		/// A comment string. Look for its truth value within the coreesponding excel sheet :-)
		/// </summary>
		public string Comment {get {return this.comment;} set {this.comment = value;}}

		/// <summary>
		/// Returns false to signalize that a comment item cannot have subitems
		/// </summary>
		public override bool IsContainerItem {
			get {return false;}
		}
		
		/// <summary>
		/// The path is the comment itself, and the parent chain is ignored.
		/// </summary>
		public override string[] GetFullPath () {
			return new string[] {this.comment};
		}
	}
}
