/*
 * Models a network as a tree of two-port nodes for impedance and voltage analysis. Each node wraps
 * a CQuadripole: Z_ers turns the children's parallel impedance from Z_sub into the node's own
 * input impedance, and U_out divides the parent's voltage down the tree. AddChild and Remove keep
 * the parent, root, dotted path and the root's flat list of non-cable nodes in step.
 */
using System;
using System.Collections;

using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.Math;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
	
	public class CQuadNode
	{
		protected	CTreeList	_children;
		protected	CQuadNode	_parent;
		protected	CQuadRoot	_root;
		protected	CQuadripole	_quad;
		protected	string	    _name;	
		protected	string	    _path;	

		public CQuadNode()
		{
			_children	= new CTreeList();
			_parent		= null;
			_root		= null;	
			_quad		= null;
			_name		= "";
		}

		public CQuadNode(CQuadNode src)
		{
			_children	= new CTreeList();
			_quad		= src._quad;
			_parent		= null;
			_root		= null;		
			_name		= src._name;
		}

		public CQuadNode(string name, CQuadripole quad)
		{
			_children	= new CTreeList();
			_quad		= quad;
			_parent		= null;
			_root		= null;		
			_quad		= quad;
			_name		= name;
		}

		public virtual bool IsRoot
		{
			get{ return (_root == this); }
		}

		public CTreeList Children
		{
			get{ return _children; }
		}

		public virtual bool IsEndDevice
		{
			get
			{
				return (_children.Count == 0);
			}
		}

		public virtual bool IsCable
		{
			get
			{
				return (this is CQuadCable);
			}
		}

		public virtual string Name
		{
			get{ return _name; }
			set{ _name = value; }
		}
	
		public virtual string Path
		{
			get{ return _path; }
		}		
	
		public virtual CQuadNode Parent
		{
			get{ return _parent; }
		}

		public virtual CQuadRoot Root
		{
			get{ return _root; }
		}

		/// <summary>
		/// Combines the children's input impedances in parallel as Z = Z1·Z2/(Z1+Z2), skipping NaN
		/// ones; two children of 100 Ω give 50 Ω. Returns null for end devices and NaN if every
		/// child is NaN.
		/// </summary>
		public virtual CComplex Z_sub
		{
			get
			{
				if(IsEndDevice)
					return null; 
				CComplex Z_erg = CComplex.NaN;

				foreach(CQuadNode node in _children)
				{
					CComplex Z_Test = node.Z_ers;
					if( !CComplex.IsNaN( Z_Test ) )
						if(!CComplex.IsNaN(Z_erg))
							Z_erg = (Z_Test*Z_erg)/(Z_Test+Z_erg);
						else
							Z_erg = Z_Test;
				}
				return Z_erg;
			}
		}

		public virtual CComplex Z_ers
		{
			get
			{
				if(IsEndDevice)
					return _quad.calc_zin(); 

				CComplex Z_L = Z_sub;
				if(Z_L==null)
					return _quad.calc_zin();
				else
					return _quad.calc_zin_given_ZL( Z_L );
			}
		}

		/// <summary>
		/// Chain-parameter voltage divider with load Z_sub: U_out = U_in·Z_sub/(A11·Z_sub + A12).
		/// For example, A11 = 1, A12 = 10 and Z_sub = 90 give 0.9·U_in.
		/// </summary>
		public virtual CComplex U_out
		{
			get
			{
				if(IsEndDevice)
					return U_in;
				else
					return Z_sub/(_quad.A12+_quad.A11*Z_sub)*U_in;
			}
		}

		public virtual CComplex U_in
		{
			get
			{
				return _parent.U_out;
			}
		}

		/// <summary>
		/// A duplicate child returns its existing index. _root and _path are copied only at attach
		/// time, so a node should be attached before it gets children; parent path "R.A" and name
		/// "B" give "R.A.B".
		/// </summary>
		public virtual int AddChild(CQuadNode child)
		{
			if( _children.Contains(child) )
				return _children.IndexOf(child);
			
			child._parent = this;
			child._root = _root;
			child._path = _path + "." + child._name;
			int index = _children.Add(child);
			if(!child.IsCable)
				_root.AddFlatChild(child);
			return index;
		}

		public virtual void Remove(CQuadNode node)
		{
			if( _children.Contains(node) )
			{
				node.RemoveAllChildren();				
				_children.Remove(node);
				if(!node.IsCable)
					_root.RemoveFlat(node);
			}
		}

		public virtual void RemoveAllChildren()
		{
			foreach(CQuadNode node in _children)
			{
				if(!node.IsEndDevice)
                    node.RemoveAllChildren();
				else
					_root.RemoveFlat(node);				
			}
			_children.Clear();
			_root.RemoveFlat(this);
		}

		protected void AddParentAndAllBrothers( CQuadNode dest, CQuadNode src )
		{

		}
	}

	public class CTreeList : ArrayList
	{
		public int Add(CQuadNode value)
		{
			return base.Add (value);
		}

		public CTreeList()
		{
		}
	}
}
