using System.Collections;
using System.Collections.Generic;
using WelviTix;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl
{
	// the ring of nodes behind a message map
	internal class MessageNodeList
	{
		public MessageNode _Myhead;
		public int _Mysize;

		public MessageNodeList(MessageNode _Head)
		{	// construct empty ring around _Head
			_Myhead = _Head;
		}

		public MessageIterator begin()
		{	// return iterator at first node
			return new MessageIterator(_Myhead._Next);
		}
	}

	// ordered map of survey messages to their text, kept as a ring of nodes in ascending key order
	internal class MessageTree : IBidirectionalContainer<GenericPair<SurveyMessage, string>>, IEnumerable
	{
		internal MessageNodeList _Mylist;

		public MessageTree()
		{	// construct empty map
			MessageNode _Head = new MessageNode(this);
			_Head._Head = _Head;
			_Head._Next = _Head;
			_Head._Prev = _Head;
			_Mylist = new MessageNodeList(_Head);
		}

		public MessageTree(MessageTree _Right)
			: this()
		{	// construct map by copying the entries of _Right into new nodes
			for (MessageNode _Where = _Right.front_node(); _Where != _Right._Mylist._Myhead; _Where = _Where.next_node())
				_Link(_Mylist._Myhead, new GenericPair<SurveyMessage, string>(_Where._Myval.first, _Where._Myval.second));
		}

		public virtual object Clone()
		{	// return copy of map
			return new MessageTree(this);
		}

		public MessageNode front_node()
		{	// return first node, the head when empty
			return _Mylist._Myhead._Next;
		}

		public MessageIterator end()
		{	// return iterator at the head
			return new MessageIterator(_Mylist._Myhead);
		}

		public MessageNode lower_bound_node(SurveyMessage _Keyval)
		{	// return first node whose key is not less than _Keyval, else the head
			MessageNode _Where = front_node();
			while (_Where != _Mylist._Myhead
				&& Comparer<SurveyMessage>.Default.Compare(_Where._Myval.first, _Keyval) < 0)
				_Where = _Where._Next;
			return _Where;
		}

		public void insert_node(ref GenericPair<MessageNode, bool> _Result, GenericPair<SurveyMessage, string> _Val, MessageNode _Hint)
		{	// find node with key of _Val, or link a new one holding _Val
			MessageNode _Where = lower_bound_node(_Val.first);
			if (_Where != _Mylist._Myhead
				&& Comparer<SurveyMessage>.Default.Compare(_Where._Myval.first, _Val.first) == 0)
				_Result = new GenericPair<MessageNode, bool>(_Where, false);
			else
				_Result = new GenericPair<MessageNode, bool>(_Link(_Where, _Val), true);
		}

		public void erase_node(MessageNode _Where)
		{	// unlink node and release its value
			_Where._Prev._Next = _Where._Next;
			_Where._Next._Prev = _Where._Prev;
			--_Mylist._Mysize;
			ValueTraits.unmake_value(ref _Where._Myval);
		}

		public int erase(SurveyMessage _Keyval)
		{	// erase element with key, return count erased
			if (count(_Keyval) == 0)
				return 0;
			erase_node(lower_bound_node(_Keyval));
			return 1;
		}

		public int count(SurveyMessage _Keyval)
		{	// count elements with key
			MessageNode _Where = lower_bound_node(_Keyval);
			return _Where != _Mylist._Myhead
				&& Comparer<SurveyMessage>.Default.Compare(_Where._Myval.first, _Keyval) == 0 ? 1 : 0;
		}

		public void clear()
		{	// erase all
			while (_Mylist._Mysize != 0)
				erase_node(front_node());
		}

		IEnumerator IEnumerable.GetEnumerator()
		{	// return enumerator at first node
			return new MessageEnumerator(front_node());
		}

		private MessageNode _Link(MessageNode _Where, GenericPair<SurveyMessage, string> _Val)
		{	// link a new node holding _Val before _Where
			MessageNode _Node = new MessageNode(null);
			_Node._Head = _Mylist._Myhead;
			_Node._Myval = ValueTraits.make_value(ref _Val);
			_Node._Next = _Where;
			_Node._Prev = _Where._Prev;
			_Where._Prev._Next = _Node;
			_Where._Prev = _Node;
			++_Mylist._Mysize;
			return _Node;
		}
	}

	// enumerates a message map as KeyValuePair items
	internal class MessageEnumerator : HashEnumerator<SurveyMessage, GenericPair<SurveyMessage, string>>, IEnumerator<KeyValuePair<SurveyMessage, string>>
	{
		public MessageEnumerator(INode<GenericPair<SurveyMessage, string>> _First)
			: base(_First)
		{	// construct from first node
		}

		public new KeyValuePair<SurveyMessage, string> Current
		{	// return a new KeyValuePair for the current node
			get
			{
				GenericPair<SurveyMessage, string> _Pair = base.Current;
				return new KeyValuePair<SurveyMessage, string>(_Pair.first, _Pair.second);
			}
		}
	}
}
