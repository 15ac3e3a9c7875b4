using System;
using System.Collections.Generic;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.Math;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
    /// <summary>
    /// Stellt die Wurzel eines Topologiebaums dar.
    /// </summary>
    public class CQuadRoot : CQuadNode
    {
        protected CComplex _i_in; //Eingangsstrom
        protected CComplex _u_out; //Ausgangsspannung

        protected CTreeList _flatChild; //Einfache Liste aller untergeordneten Knoten

        public CQuadRoot()
        {
            _root = this;
            _quad = null;
            _flatChild = new CTreeList();
            _flatChild.Add(this);
        }

        public CQuadRoot( CQuadNode src )
            :
            base( src )
        {
            // The copied node becomes its own root, so it is registered first in its own flat
            // member list.
            _root = this;
            _flatChild = new CTreeList();
            _flatChild.Add(this);
        }

        public CQuadRoot( String name, CQuadripole quad )
            :
            base( name, quad )
        {
            // Unlike the other constructors, this one leaves the root out of its flat member list.
            _root = this;
            _flatChild = new CTreeList();
        }

        /// <summary>
        /// Eingangsstrom.
        /// </summary>
        public CComplex I_in
        {
            get { return _i_in; }
            set { _i_in = value; }
        }

        /// <summary>
        /// Eingangsspannung.
        /// </summary>
        public override CComplex U_in
        {
            // A stored output voltage takes precedence over a given input current.
            get
            {
                //Zweig in den Master endet
                if (_u_out != null)
                    return _u_out;
                //Eingangsstrom gegeben
                if (_i_in != null)
                    return (_quad.A11* Z_sub + _quad.A12)/
                        (_quad.A21 * Z_sub + _quad.A22) * _i_in;
                return null;
            }
        }

        /// <summary>
        /// Ausgangsspannung.
        /// </summary>
        public override CComplex U_out
        {
            get
            {
                //Zweig in den Master endet
                if (_u_out != null)
                    return _u_out;
                //Eingangsstrom gegeben
                if (_i_in != null)
                    return _i_in * Z_sub;
                // Null when neither the output voltage nor the input current has been set.
                return null;
            }
        }

        /// <summary>
        /// Ändert die Zweigwurzel bei hinzufügen.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public override int AddChild(CQuadNode child)
        {
            // Points the path at this node's own name before the base adds the child.
            _root = this;
            _path = _name;
            return base.AddChild(child);
        }

        /// <summary>
        /// Fügt einen Knoten zur flachen Liste hinzu. Wird automatisch von den untergeordneten
        /// Knoten aufgerufen.
        /// </summary>
        /// <param name="child">Hinzugefügter Kind-Knoten</param>
        public void AddFlatChild(CQuadNode child)
        {
            _flatChild.Add(child);
        }

        /// <summary>
        /// Entfernt einen Knoten aus der flachen Liste.
        /// </summary>
        /// <param name="child">Zu entfernendes Objekt</param>
        public void RemoveFlat(CQuadNode child)
        {
            _flatChild.Remove(child);
        }

        /// <summary>
        /// Gibt die flache Liste zurück.
        /// </summary>
        public CTreeList Members
        {
            get { return _flatChild; }
        }

        /// <summary>
        /// Erzeugt einen neuen Teilbaum nur mit dem übergebenen Knoten 
        /// sowie seinen dazugehörigen Eltern-Knoten.
        /// </summary>
        /// <param name="sortObj">Objekt, für das der Baum sortiert werden soll.</param>
        /// <returns></returns>
        public CQuadRoot Sort(CQuadNode sortObj)
        {
            if (!sortObj.IsEndDevice)
                return null;

            CQuadRoot root = new CQuadRoot(sortObj);
            
            Sort_AddParents(root, sortObj);

            return root;
            
        }

        /// <summary>
        /// Walks up one ancestor per call and stops at the ancestor whose parent is null.
        /// obj.Parent must not be null.
        /// </summary>
        private void Sort_AddParents(CQuadNode dest, CQuadNode obj)
        {
            CQuadNode parentNode = new CQuadNode(obj.Parent);
            dest.AddChild(parentNode);

            Sort_AddChildren(dest, obj.Parent,obj);

            if (obj.Parent.Parent != null)
                Sort_AddParents(parentNode, obj.Parent);
        }

        /// <summary>
        /// Copies every child of parent except obj, so the branch already used as the root is not
        /// added twice. Passing null copies all children.
        /// </summary>
        private void Sort_AddChildren(CQuadNode dest, CQuadNode parent, CQuadNode obj)
        {
            CQuadNode childCopy;
            foreach (CQuadNode child in parent.Children)
            {
                 // Casting to object compares references, so an overloaded equality operator
                 // cannot change the result.
                 if ((object)obj != (object)child)
                {
                    childCopy = new CQuadNode(child);
                    dest.AddChild(childCopy);
                    Sort_AddChildren(childCopy, child, null);
                }
            }
        }
    }
}
