using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext {
	/// <summary>
	/// Value type wrapping one node. Copies move independently, and the end position is the
	/// container's head node.
	/// </summary>
	struct PageTemplateIterator
		: IBidirectionalIterator<GenericPair<int, WelviTix.IPageTemplate>> {	// bidirectional iterator for map
		// public constructors
		public PageTemplateIterator(
			ContainerBidirectionalIterator<GenericPair<int, WelviTix.IPageTemplate>> _Right)
			{	// construct wrapper from node pointer
			_Mynode = (cliext.impl.PageTemplateNode)_Right.get_node();
			}

		public PageTemplateIterator(cliext.impl.PageTemplateNode _Node)
			{	// construct wrapper from node pointer
			_Mynode = _Node;
			}

		public static implicit operator ContainerBidirectionalIterator<GenericPair<int, WelviTix.IPageTemplate>>(PageTemplateIterator _Left)
			{	// convert to container iterator
			return (new ContainerBidirectionalIterator<GenericPair<int, WelviTix.IPageTemplate>>(_Left._Mynode));
			}

		/// <summary>
		/// Receives a copy, advances it and returns it. The caller sees the move only by assigning
		/// the result, as ++_Where does.
		/// </summary>
		public static PageTemplateIterator operator ++(PageTemplateIterator _Left)
			{	// preincrement
			_Left._Mynode = _Left._Mynode.next_node();
			return (_Left);
			}

		public static ref GenericPair<int, WelviTix.IPageTemplate> op_MemberSelection(ref PageTemplateIterator _Left)
			{	// return reference to designated element
			return ref _Left._Mynode._Value;
			}

		public static bool operator ==(PageTemplateIterator _Left, PageTemplateIterator _Right)
			{	// test for iterator equality
			// Throws ArgumentException, rather than returning false, when the iterators belong to
			// different containers or to none.
			return (_Left.equal_to(ref _Right));
			}

		public static bool operator !=(PageTemplateIterator _Left, PageTemplateIterator _Right)
			{	// test for iterator inequality
			return (!_Left.equal_to(ref _Right));
			}

		public int get_bias()
			{	// return iterator bias to get to underlying node
			// Always zero because the iterator points straight at the node.
			return (0);
			}

		public object get_node()
			{	// return pointer to underlying node
			return (_Mynode);
			}

		public ref GenericPair<int, WelviTix.IPageTemplate> get_ref()
			{	// return reference to designated element
			return ref _Mynode._Value;
			}

		public ref GenericPair<int, WelviTix.IPageTemplate> get_cref()
			{	// return reference to designated element
			// Returns the same writable reference as get_ref.
			return ref _Mynode._Value;
			}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool valid()
			{	// test if iterator belongs to a container
			return (container() != null);
			}

		public object container()
			{	// return pointer to generating container
			return _Mynode == null
				? null : _Mynode.container();
			}

		public void next()
			{	// increment
			_Mynode = _Mynode.next_node();
			}

		public void prev()
			{	// decrement
			_Mynode = _Mynode.prev_node();
			}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool equal_to(ref PageTemplateIterator _Right)
			{	// test for iterator equality
			// Default-constructed or detached iterators have no container, so any comparison
			// involving them throws.
			if (container() != null && container() == _Right.container())
				return (_Mynode == _Right._Mynode);
			else
				throw new ArgumentException();
			}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool equal_to(IInputIterator<GenericPair<int, WelviTix.IPageTemplate>> _Right)
			{	// test for iterator equality
			if (container() != null && container() == _Right.container())
				return (0 == _Right.get_bias()
					&& _Mynode == _Right.get_node());
			else
				throw new ArgumentException();
			}

		internal cliext.impl.PageTemplateNode _Mynode;	// pointer to node in tree
	};
}
