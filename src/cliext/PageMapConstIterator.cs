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

		public object? get_node()
		{
			return _Mynode;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool valid()
		{
			int result;
			unsafe
			{
				// Validity means the node is linked to a head that names a container.
				if (container() != null)
				{
					result = 1;
				}
				else
				{
					result = 0;
				}
			}
			return (byte)result != 0;
		}

		public object? container()
		{
			impl.ListNode node = _Mynode;
			Microsoft.VisualC.StlClr.Generic.IBidirectionalContainer<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>? result;
			if (node == null)
			{
				result = null;
			}
			else
			{
				result = node.container();
			}
			return result;
		}

		public void next()
		{
			unsafe
			{
				// Throws InvalidOperationException when the iterator is already at the head, that
				// is, at end.
				_Mynode = _Mynode.next_node();
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool equal_to(Microsoft.VisualC.StlClr.Generic.IInputIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> _Right)
		{
			unsafe
			{
				// Iterators of different or missing containers cannot be compared, so this throws
				// instead of returning false.
				if (container() != null && container() == _Right.container())
				{
					int result;
					// Equal only when the other iterator has no offset and sits on this exact node
					// object.
					if (0 == _Right.get_bias() && (object)_Mynode == _Right.get_node())
					{
						result = 1;
					}
					else
					{
						result = 0;
					}
					return (byte)result != 0;
				}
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
			unsafe
			{
				// Throws when the previous node is the head, so the iterator cannot step before
				// the first element.
				_Mynode = _Mynode.prev_node();
			}
		}

		int Microsoft.VisualC.StlClr.Generic.IBaseIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.get_bias()
		{
			return 0;
		}

		object? Microsoft.VisualC.StlClr.Generic.IBaseIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.get_node()
		{
			return _Mynode;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		bool Microsoft.VisualC.StlClr.Generic.IBaseIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.valid()
		{
			int result;
			unsafe
			{
				if (container() != null)
				{
					result = 1;
				}
				else
				{
					result = 0;
				}
			}
			return (byte)result != 0;
		}

		object? Microsoft.VisualC.StlClr.Generic.IBaseIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.container()
		{
			return container();
		}

		void Microsoft.VisualC.StlClr.Generic.IBaseIterator<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>.next()
		{
			unsafe
			{
				_Mynode = _Mynode.next_node();
			}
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
			unsafe
			{
				_Mynode = _Mynode.prev_node();
			}
		}
	}
}
