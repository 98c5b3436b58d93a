using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext {
	/// <summary>
	/// Read-only counterpart of PageTemplateIterator: the same node walk, but get_ref refuses
	/// writes.
	/// </summary>
	struct PageTemplateConstIterator
		: IBidirectionalIterator<GenericPair<int, WelviTix.IPageTemplate>> {	// bidirectional iterator for map
		// public constructors
		public PageTemplateConstIterator(cliext.impl.PageTemplateNode _Node)
			{	// construct wrapper from node pointer
			_Mynode = _Node;
			}

		public int get_bias()
			{	// return iterator bias to get to underlying node
			return (0);
			}

		public object get_node()
			{	// return pointer to underlying node
			return (_Mynode);
			}

		public ref GenericPair<int, WelviTix.IPageTemplate> get_cref()
			{	// return reference to designated element
			return ref _Mynode._Value;
			}

		ref GenericPair<int, WelviTix.IPageTemplate> IOutputIterator<GenericPair<int, WelviTix.IPageTemplate>>.get_ref()
			{	// elements are read-only
			// Throws regardless of position, so output algorithms cannot write through this
			// iterator.
			throw new InvalidOperationException();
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
			// Advancing from the end throws, since next_node rejects the head.
			_Mynode = _Mynode.next_node();
			}

		public void prev()
			{	// decrement
			_Mynode = _Mynode.prev_node();
			}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool equal_to(IInputIterator<GenericPair<int, WelviTix.IPageTemplate>> _Right)
			{	// test for iterator equality
			// Throws ArgumentException when this side lacks a container or the containers differ.
			// Otherwise equal only on zero bias and the same node.
			if (container() != null && container() == _Right.container())
				return (0 == _Right.get_bias()
					&& _Mynode == _Right.get_node());
			else
				throw new ArgumentException();
			}

		internal cliext.impl.PageTemplateNode _Mynode;	// pointer to node in tree
	};
}
