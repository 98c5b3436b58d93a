using System;
using WelviTix;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using cliext.impl;

namespace cliext
{
	// wraps a map node, exposes full bidirectional iterator (mutable)
	internal struct MessageIterator : IBidirectionalIterator<GenericPair<SurveyMessage, string>>
	{
		internal MessageNode _Mynode;

		/// <summary>
		/// Throws InvalidCastException if _Right wraps a node that is not a MessageNode.
		/// </summary>
		public MessageIterator(ContainerBidirectionalIterator<GenericPair<SurveyMessage, string>> _Right)
		{	// construct from compatible _Right
			_Mynode = (MessageNode)_Right.get_node();
		}

		public MessageIterator(MessageNode _Node)
		{	// construct
			_Mynode = _Node;
		}

		public static implicit operator ContainerBidirectionalIterator<GenericPair<SurveyMessage, string>>(MessageIterator _Left)
		{	// convert to compatible iterator
			return new ContainerBidirectionalIterator<GenericPair<SurveyMessage, string>>(_Left._Mynode);
		}

		/// <summary>
		/// Node iterators have no offset. equal_to relies on a bias of 0 plus the same node.
		/// </summary>
		public int get_bias()
		{	// get offset from wrapped node
			return 0;
		}

		public object get_node()
		{	// get node from wrapped node
			return _Mynode;
		}

		public bool valid()
		{	// test if iterator valid
			// A default iterator, or one whose node has no head, is not valid.
			return container() != null;
		}

		public object container()
		{	// return owning container
			return _Mynode == null ? null : _Mynode.container();
		}

		public void next()
		{	// increment
			_Mynode = _Mynode.next_node();
		}

		/// <summary>
		/// Iterators from different maps, or with no map, cannot be ordered. This throws
		/// ArgumentException rather than returning false.
		/// </summary>
		public bool equal_to(ref MessageIterator _Right)
		{	// test for iterator equality
			if (container() != null && container() == _Right.container())
				return _Mynode == _Right._Mynode;
			throw new ArgumentException();
		}

		public bool equal_to(IInputIterator<GenericPair<SurveyMessage, string>> _Right)
		{	// test for iterator equality
			if (container() != null && container() == _Right.container())
				return 0 == _Right.get_bias() && _Mynode == _Right.get_node();
			throw new ArgumentException();
		}

		public ref GenericPair<SurveyMessage, string> get_cref()
		{	// return const reference to designated element
			return ref _Mynode._Value;
		}

		public ref GenericPair<SurveyMessage, string> get_ref()
		{	// return reference to designated element
			return ref _Mynode._Value;
		}

		public void prev()
		{	// decrement
			_Mynode = _Mynode.prev_node();
		}

		public static ref GenericPair<SurveyMessage, string> op_MemberSelection(ref MessageIterator _Left)
		{	// return pointer to class object
			return ref _Left._Mynode._Value;
		}

		/// <summary>
		/// _Left is a struct copy, so this moves only the returned value. In a loop, ++_Next works
		/// because the result is assigned back. Stepping past end() throws, because next_node
		/// refuses the head.
		/// </summary>
		public static MessageIterator operator ++(MessageIterator _Left)
		{	// preincrement
			_Left._Mynode = _Left._Mynode.next_node();
			return _Left;
		}

		public static bool operator ==(MessageIterator _Left, MessageIterator _Right)
		{	// test if _Left == _Right
			return _Left.equal_to(ref _Right);
		}

		public static bool operator !=(MessageIterator _Left, MessageIterator _Right)
		{	// test if _Left != _Right
			return !_Left.equal_to(ref _Right);
		}

		/// <summary>
		/// From end() this gives the last entry. It throws on an empty map, or when already at the
		/// first entry.
		/// </summary>
		public static MessageIterator operator --(MessageIterator _Left)
		{	// predecrement
			_Left._Mynode = _Left._Mynode.prev_node();
			return _Left;
		}
	}

	// wraps a map node, exposes full bidirectional iterator (nonmutable)
	internal struct ConstMessageIterator : IBidirectionalIterator<GenericPair<SurveyMessage, string>>
	{
		internal MessageNode _Mynode;

		public ConstMessageIterator(MessageNode _Node)
		{	// construct
			_Mynode = _Node;
		}

		public int get_bias()
		{	// get offset from wrapped node
			return 0;
		}

		public object get_node()
		{	// get node from wrapped node
			return _Mynode;
		}

		public bool valid()
		{	// test if iterator valid
			return container() != null;
		}

		public object container()
		{	// return owning container
			return _Mynode == null ? null : _Mynode.container();
		}

		public void next()
		{	// increment
			_Mynode = _Mynode.next_node();
		}

		/// <summary>
		/// Throws ArgumentException for iterators of another map or of none, as with the mutable
		/// iterator.
		/// </summary>
		public bool equal_to(IInputIterator<GenericPair<SurveyMessage, string>> _Right)
		{	// test for iterator equality
			if (container() != null && container() == _Right.container())
				return 0 == _Right.get_bias() && _Mynode == _Right.get_node();
			throw new ArgumentException();
		}

		public ref GenericPair<SurveyMessage, string> get_cref()
		{	// return const reference to designated element
			return ref _Mynode._Value;
		}

		public void prev()
		{	// decrement
			_Mynode = _Mynode.prev_node();
		}

		/// <summary>
		/// Writing through the const iterator is refused at run time with
		/// InvalidOperationException.
		/// </summary>
		ref GenericPair<SurveyMessage, string> IOutputIterator<GenericPair<SurveyMessage, string>>.get_ref()
		{	// no mutable access through this iterator
			throw new InvalidOperationException();
		}
	}
}
