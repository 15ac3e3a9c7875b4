/*
 * Extends the item event args with a Cancel flag, false by default, which a Visit handler sets to
 * make VisitItem return false.
 */
namespace Briririx.Services.CommonLibrary.DravevioExcelSupport {
    //-------------------------------------------------------------------------
    public class DravevioItemVisitorEventArgs : DravevioItemEventArgs {

        public DravevioItemVisitorEventArgs(DravevioItem item):base(item) {
		}
					
        private bool cancel;

        public bool Cancel {
            get {
                return cancel;
            }
            set {
                cancel = value;
            }
        }
    }
}
