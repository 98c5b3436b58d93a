using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl {
	/// <summary>
	/// Child links that would be empty point at the head sentinel instead. Only the head has
	/// _Mycont set, which is how every walk detects a boundary.
	/// </summary>
	class PageTemplateNode
		: INode<GenericPair<int, WelviTix.IPageTemplate>> {	// red-black tree node
		public PageTemplateNode(PageTemplateNode _Larg, PageTemplateNode _Parg, PageTemplateNode _Rarg, PageTemplateNode _Harg,
			GenericPair<int, WelviTix.IPageTemplate> _Val, sbyte _Carg)
			{	// construct from node pointers, value, and color
			_Mycont = null;
			_Head = _Harg;
			_Left = _Larg;
			_Parent = _Parg;
			_Right = _Rarg;
			_Myval = _Val;
			_Color = _Carg;
			}

		public PageTemplateNode()
			{	// construct with null node pointers and value
			}

		public IBidirectionalContainer<GenericPair<int, WelviTix.IPageTemplate>> container()
			{	// return container given sequence
			// Nodes without a head, such as default-constructed ones, report no container.
			return _Head == null ? null : _Head._Mycont;
			}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool is_head()
			{	// return true if current node is head
			return (_Mycont != null);
			}

		public virtual ref GenericPair<int, WelviTix.IPageTemplate> _Value
			{	// return reference to value stored at node
			get
				{
				// Throws on the head and on unattached nodes, so dereferencing an end iterator
				// raises InvalidOperationException.
				if (this != _Head && _Head != null)
					return ref _Myval;
				else
					throw new InvalidOperationException();
				}
			}

		public PageTemplateNode max_node()
			{	// return pointer to maximum element of tree
			// Stops at the node whose right child is the head sentinel. Must be called on a real
			// node.
			for (PageTemplateNode _Pnode = this; ; _Pnode = _Pnode._Right)
				if (_Pnode._Right._Mycont != null)
					return _Pnode;
			}

		public PageTemplateNode min_node()
			{	// return pointer to minimum element of tree
			for (PageTemplateNode _Pnode = this; ; _Pnode = _Pnode._Left)
				if (_Pnode._Left._Mycont != null)
					return _Pnode;
			}

		public PageTemplateNode next_node()
			{	// return pointer to next node
			if (this == _Head || _Head == null)
				throw new InvalidOperationException();
			// A real right subtree holds the successor as its minimum.
			if (_Right._Mycont == null)
				return _Right.min_node();
			else
				{	// ascend to first ancestor not less (i.e. descend to
					// first ancestor that is less), or head
				PageTemplateNode _Node = this;
				PageTemplateNode _Pnode;

				// Climbs while coming from a right child. Starting from the largest key, this
				// reaches the head, the end position.
				while ((_Pnode = _Node._Parent)._Mycont == null && _Node == _Pnode._Right)
					_Node = _Pnode;
				return _Pnode;
				}
			}

		public PageTemplateNode prev_node()
			{	// return pointer to previous node
			if (_Head == null)
				throw new InvalidOperationException();
			// Stepping back from the head gives its _Right, the largest entry.
			if (_Mycont != null)
				return _Right;
			else if (_Left._Mycont == null)
				return _Left.max_node();
			else
				{	// ascend to first ancestor less, or head
				PageTemplateNode _Node = this;
				PageTemplateNode _Pnode;

				while ((_Pnode = _Node._Parent)._Mycont == null && _Node == _Pnode._Left)
					_Node = _Pnode;

				// Reaching the head means this was the smallest entry, so stepping before the
				// start throws instead of wrapping to the end.
				if (_Pnode._Mycont != null)
					throw new InvalidOperationException();
				return (_Pnode);
				}
			}

		public IBidirectionalContainer<GenericPair<int, WelviTix.IPageTemplate>> _Mycont;	// owning container, set only on head node

		public PageTemplateNode _Head;		// pointer to head node
		public PageTemplateNode _Left;		// pointer to left subtree
		public PageTemplateNode _Parent;		// pointer to parent node
		public PageTemplateNode _Right;		// pointer to right subtree
		public GenericPair<int, WelviTix.IPageTemplate> _Myval;

		public sbyte _Color;		// color of this node, red or black

		INode<GenericPair<int, WelviTix.IPageTemplate>> INode<GenericPair<int, WelviTix.IPageTemplate>>.next_node()
			{	// return next node
			return (next_node());
			}

		INode<GenericPair<int, WelviTix.IPageTemplate>> INode<GenericPair<int, WelviTix.IPageTemplate>>.prev_node()
			{	// return previous node
			return (prev_node());
			}
	};
}
