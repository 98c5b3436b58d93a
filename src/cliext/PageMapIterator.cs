/*
 * Gives a mutable two-way cursor over the linked nodes of the map from contexts to page templates.
 * The struct holds only a reference to the current ListNode. Moving forward or back replaces that
 * reference with a neighbour node, and all reads and writes go through the node's _Value, so every
 * access check lives in ListNode. Comparisons first require that both iterators belong to the same
 * non-null container. Because this is a struct, each copy moves on its own while still pointing
 * into the same shared nodes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using cliext.impl;

namespace cliext
{
	internal struct PageMapIterator : Microsoft.VisualC.StlClr.Generic.IBidirectionalIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>
	{
		/// <summary>
		/// The current node. It is null for a default-constructed iterator, which then has no
		/// container and reports valid() as false.
		/// </summary>
		internal impl.ListNode _Mynode;

		public PageMapIterator(Microsoft.VisualC.StlClr.Generic.ContainerBidirectionalIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> _Right)
		{
			// Takes the node the generic iterator exposes. The cast throws InvalidCastException if
			// that node is not a ListNode.
			_Mynode = (impl.ListNode)_Right.get_node();
		}

		public PageMapIterator(impl.ListNode _Node)
		{
			_Mynode = _Node;
		}

		[SpecialName]
		public void op_Implicit(ref Microsoft.VisualC.StlClr.Generic.ContainerBidirectionalIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> _Result)
		{
			// Wraps the same node object, so the resulting generic iterator and this one refer to
			// one shared node.
			_Result = new Microsoft.VisualC.StlClr.Generic.ContainerBidirectionalIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>(_Mynode);
		}

		public int get_bias()
		{
			// Node iterators carry no offset, so the bias is always 0. equal_to relies on this
			// when matching foreign iterators.
			return 0;
		}

		public object get_node()
		{
			return _Mynode;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool valid()
		{
			// An iterator is valid only while its node is linked to a head that names a
			// container.
			return container() != null;
		}

		public object container()
		{
			return _Mynode == null ? null : _Mynode.container();
		}

		public void next()
		{
			// next_node throws InvalidOperationException when the current node is the head, so
			// advancing past end fails instead of wrapping. A null node throws
			// NullReferenceException.
			_Mynode = _Mynode.next_node();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool equal_to(ref PageMapIterator _Right)
		{
			// Both iterators must share one non-null container. Comparing across maps, or with
			// a detached iterator, throws ArgumentException instead of returning false.
			// Equality is then node identity.
			if (container() != null && container() == _Right.container())
			{
				return _Mynode == _Right._Mynode;
			}
			throw new ArgumentException();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool equal_to(IInputIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> _Right)
		{
			if (container() != null && container() == _Right.container())
			{
				// A foreign iterator matches only if it has no offset and exposes this exact
				// node object, compared by reference.
				return 0 == _Right.get_bias() && _Mynode == _Right.get_node();
			}
			throw new ArgumentException();
		}

		public ref Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> get_cref()
		{
			// Returns a reference into the node's stored pair, so callers can replace the pair in
			// place. ListNode._Value throws on the head, so dereferencing end fails.
			return ref _Mynode._Value;
		}

		public ref Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> get_ref()
		{
			return ref _Mynode._Value;
		}

		public void prev()
		{
			// prev_node throws when the previous node is the head, so stepping back from the
			// first element fails.
			_Mynode = _Mynode.prev_node();
		}

		[SpecialName]
		public static ref Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> op_MemberSelection(ref PageMapIterator _Left)
		{
			return ref _Left._Mynode._Value;
		}

		[SpecialName]
		public static PageMapIterator op_Increment(ref PageMapIterator _Left)
		{
			// Pre-increment moves the referenced iterator itself and returns a copy taken after
			// the move, so both point at the next node.
			_Left._Mynode = _Left._Mynode.next_node();
			return _Left;
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public bool op_Equality(ref PageMapIterator _Right)
		{
			return equal_to(ref _Right);
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public bool op_Inequality(ref PageMapIterator _Right)
		{
			// Inequality goes through the same container check, so it also throws for iterators
			// from different maps.
			return !equal_to(ref _Right);
		}

		[SpecialName]
		public static PageMapIterator op_Decrement(ref PageMapIterator _Left)
		{
			// Pre-decrement works like op_Increment but uses prev_node.
			_Left._Mynode = _Left._Mynode.prev_node();
			return _Left;
		}

		int Microsoft.VisualC.StlClr.Generic.IBaseIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.get_bias()
		{
			return 0;
		}

		object Microsoft.VisualC.StlClr.Generic.IBaseIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.get_node()
		{
			return _Mynode;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		bool Microsoft.VisualC.StlClr.Generic.IBaseIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.valid()
		{
			return container() != null;
		}

		object Microsoft.VisualC.StlClr.Generic.IBaseIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.container()
		{
			return container();
		}

		void Microsoft.VisualC.StlClr.Generic.IBaseIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.next()
		{
			_Mynode = _Mynode.next_node();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		bool Microsoft.VisualC.StlClr.Generic.IInputIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.equal_to(Microsoft.VisualC.StlClr.Generic.IInputIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> _Right)
		{
			return equal_to(_Right);
		}

		ref Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> Microsoft.VisualC.StlClr.Generic.IInputIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.get_cref()
		{
			return ref _Mynode._Value;
		}
		ref Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> Microsoft.VisualC.StlClr.Generic.IOutputIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.get_ref()
		{
			return ref _Mynode._Value;
		}

		void Microsoft.VisualC.StlClr.Generic.IBidirectionalIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.prev()
		{
			_Mynode = _Mynode.prev_node();
		}
	}
}
