using System;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl
{
	// list node holding one {int, map} value
	internal class IntMapNode : INode<GenericPair<int, CloneableMap>>
	{
		public IBidirectionalContainer<GenericPair<int, CloneableMap>> _Mycont;
		public IntMapNode _Head;
		public IntMapNode _Next;
		public IntMapNode _Prev;
		public GenericPair<int, CloneableMap> _Myval;

		public IntMapNode(IBidirectionalContainer<GenericPair<int, CloneableMap>> _Owner)
		{	// construct with owning container, null for an element node
			_Mycont = _Owner;
		}

		public IBidirectionalContainer<GenericPair<int, CloneableMap>> container()
		{	// return owning container
			return _Head == null ? null : _Head._Mycont;
		}

		public bool is_head()
		{	// test if head node
			return _Mycont != null;
		}

		public IntMapNode next_node()
		{	// return successor, refusing the head
			if (this != _Head && _Head != null)
				return _Next;
			throw new InvalidOperationException();
		}

		public IntMapNode prev_node()
		{	// return predecessor, refusing to step onto the head
			if (_Head != _Prev && _Head != null)
				return _Prev;
			throw new InvalidOperationException();
		}

		public virtual ref GenericPair<int, CloneableMap> _Value
		{	// get element value, refused on the head
			get
			{
				if (this != _Head && _Head != null)
					return ref _Myval;
				throw new InvalidOperationException();
			}
		}

		INode<GenericPair<int, CloneableMap>> INode<GenericPair<int, CloneableMap>>.next_node()
		{	// return successor
			return next_node();
		}

		INode<GenericPair<int, CloneableMap>> INode<GenericPair<int, CloneableMap>>.prev_node()
		{	// return predecessor
			return prev_node();
		}
	}
}
