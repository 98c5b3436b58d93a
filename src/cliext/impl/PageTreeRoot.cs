using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using _Pairty = Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>;
using _Kvpairty = System.Collections.Generic.KeyValuePair<WelviTix.Context, WelviTix.IPageTemplate>;

namespace cliext.impl {
	// the ring of nodes behind a page map
	class PageNodeList {
		public ListNode _Myhead;
		public int _Mysize;

		public PageNodeList(ListNode _Head)
			{	// construct empty ring around _Head
			_Myhead = _Head;
			}

		public PageMapIterator begin()
			{	// return iterator at first node
			return (new PageMapIterator(_Myhead._Next));
			}
	};

	/// <summary>
	/// Ordered map from Context to IPageTemplate, kept as a ring of ListNodes in ascending key
	/// order.
	/// </summary>
	class PageTreeRoot : IBidirectionalContainer<_Pairty>, IEnumerable<_Kvpairty> {
		internal PageNodeList _Mylist;

		public PageTreeRoot()
			{	// construct empty container
			ListNode _Head = new ListNode(this);
			_Head._Head = _Head;
			_Head._Next = _Head;
			_Head._Prev = _Head;
			_Mylist = new PageNodeList(_Head);
			}

		public PageTreeRoot(PageTreeRoot _Right)
			: this()
			{	// construct by copying the entries of _Right into new nodes
			for (ListNode _Node = _Right.front_node(); _Node != _Right._Mylist._Myhead; _Node = _Node.next_node())
				_Link(_Mylist._Myhead, new _Pairty(_Node._Myval.first, _Node._Myval.second));
			}

		public virtual object Clone()
			{	// copy a container
			return (new PageTreeRoot(this));
			}

		public virtual WelviTix.IPageTemplate this[WelviTix.Context _Key] {
			get {	// find element with key, inserting it when missing
				GenericPair<ListNode, bool> _Res = null;
				insert_node(ref _Res, new _Pairty(_Key), null);
				return (_Res.first._Value.second);
			}

			set {	// insert key if needed, then store value
				GenericPair<ListNode, bool> _Res = null;
				insert_node(ref _Res, new _Pairty(_Key), null);
				_Res.first._Value.second = value;
			}
		}

		public ListNode front_node()
			{	// return first node, the head when empty
			return (_Mylist._Myhead._Next);
			}

		public PageMapIterator end()
			{	// return iterator at the head
			return (new PageMapIterator(_Mylist._Myhead));
			}

		public ListNode lower_bound_node(WelviTix.Context _Keyval)
			{	// return first node whose key is not less than _Keyval, else the head
			ListNode _Node = front_node();
			while (_Node != _Mylist._Myhead
				&& Comparer<WelviTix.Context>.Default.Compare(_Node._Myval.first, _Keyval) < 0)
				_Node = _Node._Next;
			return (_Node);
			}

		public void insert_node(ref GenericPair<ListNode, bool> _Result, _Pairty _Val, ListNode _Hint)
			{	// find node with key of _Val, or link a new one holding _Val
			ListNode _Where = lower_bound_node(_Val.first);
			if (_Where != _Mylist._Myhead
				&& Comparer<WelviTix.Context>.Default.Compare(_Where._Myval.first, _Val.first) == 0)
				_Result = new GenericPair<ListNode, bool>(_Where, false);
			else
				_Result = new GenericPair<ListNode, bool>(_Link(_Where, _Val), true);
			}

		public void erase_node(ListNode _Where)
			{	// unlink node and release its value
			_Where._Prev._Next = _Where._Next;
			_Where._Next._Prev = _Where._Prev;
			--_Mylist._Mysize;
			ValueMaker.unmake_value(ref _Where._Myval);
			}

		public int erase(WelviTix.Context _Keyval)
			{	// erase element with key, return count erased
			if (count(_Keyval) == 0)
				return (0);
			erase_node(lower_bound_node(_Keyval));
			return (1);
			}

		public int count(WelviTix.Context _Keyval)
			{	// count elements with key
			ListNode _Where = lower_bound_node(_Keyval);
			return (_Where != _Mylist._Myhead
				&& Comparer<WelviTix.Context>.Default.Compare(_Where._Myval.first, _Keyval) == 0 ? 1 : 0);
			}

		public void clear()
			{	// erase all
			while (_Mylist._Mysize != 0)
				erase_node(front_node());
			}

		IEnumerator<_Kvpairty> IEnumerable<_Kvpairty>.GetEnumerator()
			{	// return enumerator at first node
			return (new PageEnumerator(front_node()));
			}

		IEnumerator IEnumerable.GetEnumerator()
			{	// return enumerator at first node
			return (new PageEnumerator(front_node()));
			}

		private ListNode _Link(ListNode _Where, _Pairty _Val)
			{	// link a new node holding _Val before _Where
			ListNode _Node = new ListNode(null);
			_Node._Head = _Mylist._Myhead;
			_Node._Myval = ValueMaker.make_value(ref _Val);
			_Node._Next = _Where;
			_Node._Prev = _Where._Prev;
			_Where._Prev._Next = _Node;
			_Where._Prev = _Node;
			++_Mylist._Mysize;
			return (_Node);
			}
	};
}
