using System;
using WelviTix;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl
{
	// list node holding one {message, text} value
	internal class MessageNode : INode<GenericPair<SurveyMessage, string>>
	{
		public IBidirectionalContainer<GenericPair<SurveyMessage, string>> _Mycont;
		public MessageNode _Head;
		public MessageNode _Next;
		public MessageNode _Prev;
		public GenericPair<SurveyMessage, string> _Myval;

		/// <summary>
		/// Only the head is built with an owner. Element nodes get null, which is what is_head
		/// tests.
		/// </summary>
		public MessageNode(IBidirectionalContainer<GenericPair<SurveyMessage, string>> _Owner)
		{	// construct with owning container
			_Mycont = _Owner;
		}

		public IBidirectionalContainer<GenericPair<SurveyMessage, string>> container()
		{	// return owning container
			// The owner is read through _Head, so a node whose _Head is cleared reports no
			// container.
			return _Head == null ? null : _Head._Mycont;
		}

		public bool is_head()
		{	// test if head node
			return _Mycont != null;
		}

		/// <summary>
		/// Refuses the head, which stands for end(), and any node with no head.
		/// </summary>
		public MessageNode next_node()
		{	// return successor
			if (this != _Head && _Head != null)
				return _Next;
			throw new InvalidOperationException();
		}

		public MessageNode prev_node()
		{	// return predecessor
			// Refuses when the predecessor is the head, so stepping back from the first entry
			// throws.
			if (_Head != _Prev && _Head != null)
				return _Prev;
			throw new InvalidOperationException();
		}

		public virtual ref GenericPair<SurveyMessage, string> _Value
		{	// get or set element value
			get
			{
				// The head holds no entry, so reading its value throws.
				if (this != _Head && _Head != null)
					return ref _Myval;
				throw new InvalidOperationException();
			}
		}

		INode<GenericPair<SurveyMessage, string>> INode<GenericPair<SurveyMessage, string>>.next_node()
		{	// return successor
			return next_node();
		}

		INode<GenericPair<SurveyMessage, string>> INode<GenericPair<SurveyMessage, string>>.prev_node()
		{	// return predecessor
			return prev_node();
		}
	}
}

namespace cliext
{
	// stores map values as they are
	internal class ValueTraits
	{
		public static GenericPair<SurveyMessage, string> make_value(ref GenericPair<SurveyMessage, string> _Val)
		{	// return value to store
			return _Val;
		}

		public static void unmake_value(ref GenericPair<SurveyMessage, string> _Val)
		{	// nothing to release
		}
	}
}
