/*
 * Forms one link of a doubly linked list in which a single head node marks the boundary. Only the
 * head has _Mycont set, so is_head is true only there, and every node reaches its container
 * through _Head. Navigation and value access refuse to step onto or read the head, and this sets
 * the begin and end limits the iterators rely on.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl
{
	internal class ListNode : INode<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>
	{
		/// <summary>
		/// Set by the constructor. A non-null value is what makes is_head true.
		/// </summary>
		public IBidirectionalContainer<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> _Mycont;

		/// <summary>
		/// Shared head of the list. It is null while the node is unlinked, which makes container()
		/// return null and makes navigation throw.
		/// </summary>
		public ListNode _Head;

		public ListNode _Next;

		public ListNode _Prev;

		public Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> _Myval;

		public ListNode(IBidirectionalContainer<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> _Owner)
		{
			_Mycont = _Owner;
		}

		public IBidirectionalContainer<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> container()
		{
			return _Head == null ? null : _Head._Mycont;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool is_head()
		{
			return _Mycont != null;
		}

		public ListNode next_node()
		{
			// Refuses to advance from the head or from an unlinked node and throws
			// InvalidOperationException instead.
			if (this != _Head && _Head != null)
			{
				return _Next;
			}
			throw new InvalidOperationException();
		}

		public ListNode prev_node()
		{
			// Refuses to move back onto the head, so the first element has no previous node; it
			// also throws when unlinked. For head, A, B linked in order, prev_node on B returns A
			// and on A throws.
			if (_Head != _Prev && _Head != null)
			{
				return _Prev;
			}
			throw new InvalidOperationException();
		}

		public virtual ref Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> _Value
		{
			get
			{
				// The pair can be read only on a linked, non-head node, because the head holds
				// no element.
				if (this != _Head && _Head != null)
				{
					return ref _Myval;
				}
				throw new InvalidOperationException();
			}
		}

		IBidirectionalContainer<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> INode<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.container()
		{
			return container();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		bool INode<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.is_head()
		{
			return _Mycont != null;
		}

		INode<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> INode<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.next_node()
		{
			return next_node();
		}

		INode<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> INode<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.prev_node()
		{
			return prev_node();
		}
	}
}
