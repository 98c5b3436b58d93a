using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using _Pairty = Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IControl>;
using _Kvpairty = System.Collections.Generic.KeyValuePair<WelviTix.Context, WelviTix.IControl>;

namespace cliext.impl
{
	// list node holding one {context, control} value
	internal class TreeNode : INode<_Pairty>
		{
	public IBidirectionalContainer<_Pairty> _Mycont;
	public TreeNode _Head;
	public TreeNode _Next;
	public TreeNode _Prev;
	public _Pairty _Myval;

	public TreeNode(IBidirectionalContainer<_Pairty> _Owner)
		{	// construct with owning container, null for an element node
		_Mycont = _Owner;
		}

	public IBidirectionalContainer<_Pairty> container()
		{	// return owning container
		return (_Head == null ? null : _Head._Mycont);
		}

	public bool is_head()
		{	// test if head node
		return (_Mycont != null);
		}

	public TreeNode next_node()
		{	// return successor, refusing the head
		if (this != _Head && _Head != null)
			return (_Next);
		throw new InvalidOperationException();
		}

	public TreeNode prev_node()
		{	// return predecessor, refusing to step onto the head
		if (_Head != _Prev && _Head != null)
			return (_Prev);
		throw new InvalidOperationException();
		}

	public virtual ref _Pairty _Value
		{	// get element value, refused on the head
		get
			{
			if (this != _Head && _Head != null)
				return ref _Myval;
			throw new InvalidOperationException();
			}
		}

	INode<_Pairty> INode<_Pairty>.next_node()
		{	// return successor
		return (next_node());
		}

	INode<_Pairty> INode<_Pairty>.prev_node()
		{	// return predecessor
		return (prev_node());
		}
		}

	// the ring of nodes behind a control map
	internal class NodeList
		{
	public TreeNode _Myhead;
	public int _Mysize;

	public NodeList(TreeNode _Head)
		{	// construct empty ring around _Head
		_Myhead = _Head;
		}

	public ControlIterator begin()
		{	// return iterator at first node
		return (new ControlIterator(_Myhead._Next));
		}
		}

	/// <summary>
	/// Ordered map from Context to IControl, kept as a ring of nodes in ascending key order.
	/// </summary>
	internal class TreeMapBase : IBidirectionalContainer<_Pairty>, IEnumerable
		{
	internal NodeList _Mylist;

	public TreeMapBase()
		{	// construct empty map
		TreeNode _Head = new TreeNode(this);
		_Head._Head = _Head;
		_Head._Next = _Head;
		_Head._Prev = _Head;
		_Mylist = new NodeList(_Head);
		}

	public TreeMapBase(TreeMapBase _Right)
		: this()
		{	// construct map by copying the entries of _Right into new nodes
		for (TreeNode _P = _Right.front_node(); _P != _Right._Mylist._Myhead; _P = _P.next_node())
			_Link(_Mylist._Myhead, new _Pairty(_P._Myval.first, _P._Myval.second));
		}

	public virtual object Clone()
		{	// return copy of map
		return (new TreeMapBase(this));
		}

	public TreeNode front_node()
		{	// return first node, the head when empty
		return (_Mylist._Myhead._Next);
		}

	public ControlIterator end()
		{	// return iterator at the head
		return (new ControlIterator(_Mylist._Myhead));
		}

	public TreeNode lower_bound_node(WelviTix.Context _Keyval)
		{	// return first node whose key is not less than _Keyval, else the head
		TreeNode _P = front_node();
		while (_P != _Mylist._Myhead
			&& Comparer<WelviTix.Context>.Default.Compare(_P._Myval.first, _Keyval) < 0)
			_P = _P._Next;
		return (_P);
		}

	public void insert_node(ref GenericPair<TreeNode, bool> _Result, _Pairty _Val, TreeNode _Hint)
		{	// find node with key of _Val, or link a new one holding _Val
		TreeNode _Where = lower_bound_node(_Val.first);
		if (_Where != _Mylist._Myhead
			&& Comparer<WelviTix.Context>.Default.Compare(_Where._Myval.first, _Val.first) == 0)
			_Result = new GenericPair<TreeNode, bool>(_Where, false);
		else
			_Result = new GenericPair<TreeNode, bool>(_Link(_Where, _Val), true);
		}

	public void erase_node(TreeNode _Where)
		{	// unlink node
		_Where._Prev._Next = _Where._Next;
		_Where._Next._Prev = _Where._Prev;
		--_Mylist._Mysize;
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
		TreeNode _Where = lower_bound_node(_Keyval);
		return (_Where != _Mylist._Myhead
			&& Comparer<WelviTix.Context>.Default.Compare(_Where._Myval.first, _Keyval) == 0 ? 1 : 0);
		}

	public void clear()
		{	// erase all
		while (_Mylist._Mysize != 0)
			erase_node(front_node());
		}

	IEnumerator IEnumerable.GetEnumerator()
		{	// return enumerator at first node
		return (new ControlEnumerator(front_node()));
		}

	private TreeNode _Link(TreeNode _Where, _Pairty _Val)
		{	// link a new node holding _Val before _Where
		TreeNode _Node = new TreeNode(null);
		_Node._Head = _Mylist._Myhead;
		_Node._Myval = _Val;
		_Node._Next = _Where;
		_Node._Prev = _Where._Prev;
		_Where._Prev._Next = _Node;
		_Where._Prev = _Node;
		++_Mylist._Mysize;
		return (_Node);
		}
		}

	// enumerates a control map as KeyValuePair items
	internal class ControlEnumerator : HashEnumerator<WelviTix.Context, _Pairty>, IEnumerator<_Kvpairty>
		{
	public ControlEnumerator(INode<_Pairty> _First)
		: base(_First)
		{	// construct from first node
		}

	public new _Kvpairty Current
		{	// return a new KeyValuePair for the current node
		get
			{
			_Pairty _Pair = base.Current;
			return (new _Kvpairty(_Pair.first, _Pair.second));
			}
		}
		}
}
