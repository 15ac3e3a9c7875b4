/*
 * Event data carrying one DravevioItem, set at construction and read-only afterwards through Item.
 */
using System;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport {
    //-------------------------------------------------------------------------
    public class DravevioItemEventArgs : EventArgs {

        private readonly DravevioItem _item;

        public DravevioItemEventArgs(DravevioItem item) {
			this._item = item;
		}

		public DravevioItem Item {
			get {
				return _item;
			}
		}
    }
}
