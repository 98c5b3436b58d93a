/*
 * Gives a read-only two-way cursor over the same ListNode chain that PageMapIterator walks. It
 * holds only the current node, steps with next_node and prev_node, and reads the pair through
 * get_cref. The write path through IOutputIterator.get_ref always throws. It can be compared only
 * with iterators of the same non-null container and throws ArgumentException otherwise. Unlike the
 * mutable iterator, it has no operators and no constructor from a generic iterator.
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
	internal struct PageMapConstIterator : IBidirectionalIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>
	{
		/// <summary>
		/// Null for a default instance, which then reports no container and is not valid.
		/// </summary>
		internal impl.ListNode _Mynode;

		public PageMapConstIterator(impl.ListNode _Node)
		{
			_Mynode = _Node;
		}

		public int get_bias()
		{
			return 0;
		}

		public object get_node()
		{
			return _Mynode;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool valid()
		{
			// Validity means the node is linked to a head that names a container.
			return container() != null;
		}

		public object container()
		{
			return _Mynode == null ? null : _Mynode.container();
		}

		public void next()
		{
			// Throws InvalidOperationException when the iterator is already at the head, that
			// is, at end.
			_Mynode = _Mynode.next_node();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool equal_to(Microsoft.VisualC.StlClr.Generic.IInputIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> _Right)
		{
			// Iterators of different or missing containers cannot be compared, so this throws
			// instead of returning false.
			if (container() != null && container() == _Right.container())
			{
				// Equal only when the other iterator has no offset and sits on this exact node
				// object.
				return 0 == _Right.get_bias() && _Mynode == _Right.get_node();
			}
			throw new ArgumentException();
		}

		public ref Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> get_cref()
		{
			// The returned ref points straight at the node's stored pair. ListNode._Value throws
			// on the head, so reading at end fails.
			return ref _Mynode._Value;
		}

		public void prev()
		{
			// Throws when the previous node is the head, so the iterator cannot step before
			// the first element.
			_Mynode = _Mynode.prev_node();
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
			// Writing through a const iterator is refused with InvalidOperationException.
			throw new InvalidOperationException();
		}

		void Microsoft.VisualC.StlClr.Generic.IBidirectionalIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.prev()
		{
			_Mynode = _Mynode.prev_node();
		}
	}
}
