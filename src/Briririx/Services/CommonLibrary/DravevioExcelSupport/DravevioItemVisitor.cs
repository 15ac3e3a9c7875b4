/*
 * Visitor that hands each visited item to the Visit delegate and lets a handler stop the walk by
 * setting Cancel on the event args. The constructors chain so that the handler is subscribed
 * first, then the tag and hierarchy depth are stored. Tag and HierarchyDepth are only kept here
 * for the caller; VisitItem does not read them.
 */
using System.Runtime.CompilerServices;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport {
    //-------------------------------------------------------------------------
    public class DravevioItemVisitor : IDravevioItemVisitor {

        #region variables and constructors....

        public DravevioItemVisitorEventHandler Visit;
        private object tag;
        /// <summary>
        /// Stays -1 when no depth is passed to a constructor.
        /// </summary>
        private int hierarchyDepth = -1;

        public DravevioItemVisitor() {
        }

        public DravevioItemVisitor(DravevioItemVisitorEventHandler visitEventHandler) { 
            Visit += visitEventHandler;
        }
        

        public DravevioItemVisitor(DravevioItemVisitorEventHandler visitEventHandler, object tag):this(visitEventHandler) {
            this.tag = tag;
        }

        public DravevioItemVisitor(DravevioItemVisitorEventHandler visitEventHandler, int hierarchyDepth, object tag):this(visitEventHandler, tag) {
            this.hierarchyDepth = hierarchyDepth;
        }

        public DravevioItemVisitor(DravevioItemVisitorEventHandler visitEventHandler, int hierarchyDepth):this(visitEventHandler, hierarchyDepth, null) {
        }
	
        public object Tag {
            get {
                return tag;
            }

            set {
                tag = value;
            }
        }

        public virtual int HierarchyDepth {
            get {
                return hierarchyDepth;
            }
            set {
                hierarchyDepth = value;
            }
        }

        #endregion



        public virtual bool VisitItem(DravevioItem item) {

            if (Visit != null) {
                // New args are made for each item, so a Cancel set for one item does not carry
                // over to the next.
                DravevioItemVisitorEventArgs visitArgs = new DravevioItemVisitorEventArgs(item);
                Visit(this, visitArgs);
                // Abort parsing, file seek outside!
                if (visitArgs.Cancel) {
                    // Returning false tells the walker to stop. With no handler attached, or with
                    // no cancel set, the method returns true.
                    return false;
                }				
            }

            return true;
        }

    }
}
