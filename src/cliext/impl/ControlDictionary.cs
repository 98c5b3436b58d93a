/*
 * Gives the ordered map of Context to IControl, built on TreeMapBase, a standard IDictionary and
 * ICollection face. Each member reaches the tree through its base calls (insert_node, erase,
 * count, lower_bound_node) or by walking the node list, whose _Myhead works as the end marker and
 * sits before the front node and after the last one. Keys and Values copy the current nodes into
 * new lists.
 */
using System.Collections.Generic;
using Microsoft.VisualC.StlClr;
using _Pairty = Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IControl>;
using _Kvpairty = System.Collections.Generic.KeyValuePair<WelviTix.Context, WelviTix.IControl>;

namespace cliext.impl
{
	internal class ControlDictionary : TreeMapBase, IDictionary<WelviTix.Context, WelviTix.IControl>
		{
	public ControlDictionary(ControlDictionary _Right)
		: base(_Right)
		{	// construct map by copying
		}

	public ControlDictionary()
		{	// construct empty map
		}

	public virtual WelviTix.IControl this[WelviTix.Context _Key]
		{	// map object at specified key
		// Reading goes through insert_node just as the setter does, with a pair holding only the
		// key, so a lookup and an insertion are not kept apart here.
		get
			{	// return designated value
			GenericPair<TreeNode, bool> _Newnode = null;

			insert_node(ref _Newnode, new _Pairty(_Key), null);
			return (_Newnode.first._Value.second);
			}
		set
			{	// insert key if needed, then store value
			GenericPair<TreeNode, bool> _Newnode = null;

			insert_node(ref _Newnode, new _Pairty(_Key), null);
			_Newnode.first._Value.second = value;
			}
		}

	int ICollection<_Kvpairty>.Count
		{
		get
			{	// return length of sequence
			return (_Mylist._Mysize);
			}
		}

	bool ICollection<_Kvpairty>.IsReadOnly
		{
		get
			{	// map can be modified
			return (false);
			}
		}

	void ICollection<_Kvpairty>.CopyTo(_Kvpairty[] _Dest, int _First)
		{
		NodeList _List = _Mylist;
		// Fills the array from its end: with 3 nodes and _First 2, the walk back from _Myhead
		// writes the last node at index 4, then 3, then 2, so the array keeps the map's order.
		int _Num = _List._Mysize - 1;
		for (TreeNode _P = _List._Myhead; 0 <= _Num; --_Num)
			{	// copy a node
			_P = _P.prev_node();
			_Dest[_Num + _First] = new _Kvpairty(_P._Value.first, _P._Value.second);
			}
		}

	IEnumerator<_Kvpairty> IEnumerable<_Kvpairty>.GetEnumerator()
		{	// return enumerator to beginning of sequence
		return (new ControlEnumerator(front_node()));
		}

	void IDictionary<WelviTix.Context, WelviTix.IControl>.Add(WelviTix.Context _Keyval, WelviTix.IControl _Mappedval)
		{	// insert key and value
		GenericPair<TreeNode, bool> _Newnode = null;

		insert_node(ref _Newnode, new _Pairty(_Keyval, _Mappedval), null);
		}

	void ICollection<_Kvpairty>.Add(_Kvpairty _Kvpair)
		{	// insert key and value
		GenericPair<TreeNode, bool> _Newnode = null;

		insert_node(ref _Newnode, new _Pairty(_Kvpair.Key, _Kvpair.Value), null);
		}

	void ICollection<_Kvpairty>.Clear()
		{	// erase all
		clear();
		}

	bool ICollection<_Kvpairty>.Contains(_Kvpairty _Kvpair)
		{	// test if any element matches
		_Pairty _Pair = new _Pairty(_Kvpair.Key, _Kvpair.Value);

		// Scans every node in order and compares key and value together through the pair's Equals,
		// rather than looking up the key in the tree.
		for (TreeNode _P = front_node(); _P != _Mylist._Myhead; _P = _P.next_node())
			if (_Pair.Equals(_P._Value))
				return (true);
		return (false);
		}

	bool IDictionary<WelviTix.Context, WelviTix.IControl>.Remove(WelviTix.Context _Keyval)
		{	// erase element with key
		return (erase(_Keyval) != 0);
		}

	bool ICollection<_Kvpairty>.Remove(_Kvpairty _Kvpair)
		{	// erase first element that matches
		for (TreeNode _P = front_node(); _P != _Mylist._Myhead; )
			if (_Kvpair.Key.Equals(_P._Value.first)
				&& Equals(_Kvpair.Value, _P._Value.second))
				{	// erase node
				erase_node(_P);
				return (true);
				}
			else
				_P = _P.next_node();
		return (false);
		}

	ICollection<WelviTix.Context> IDictionary<WelviTix.Context, WelviTix.IControl>.Keys
		{
		get
			{
			List<WelviTix.Context> _Keys = new List<WelviTix.Context>();
			ControlIterator _Start = _Mylist.begin();
			while (true)
				{
				// end() is fetched again on each pass and compared with equal_to, which throws if
				// the two iterators belong to different containers.
				ControlIterator _Finish = end();
				if (_Start.equal_to(ref _Finish))
					break;
				// The list is a copy made at this call, so later changes to the map do not show in
				// it.
				_Keys.Add(_Start._Mynode._Value.first);
				ControlIterator.op_Increment(ref _Start);
				}
			return (_Keys);
			}
		}

	ICollection<WelviTix.IControl> IDictionary<WelviTix.Context, WelviTix.IControl>.Values
		{
		get
			{
			List<WelviTix.IControl> _Values = new List<WelviTix.IControl>();
			ControlIterator _Start = _Mylist.begin();
			while (true)
				{
				ControlIterator _Finish = end();
				if (_Start.equal_to(ref _Finish))
					break;
				_Values.Add(_Start._Mynode._Value.second);
				ControlIterator.op_Increment(ref _Start);
				}
			return (_Values);
			}
		}

	bool IDictionary<WelviTix.Context, WelviTix.IControl>.ContainsKey(WelviTix.Context _Keyval)
		{	// test if key is present
		return (count(_Keyval) != 0);
		}

	bool IDictionary<WelviTix.Context, WelviTix.IControl>.TryGetValue(WelviTix.Context _Keyval, out WelviTix.IControl _Mappedval)
		{
		_Mappedval = null;
		// lower_bound_node may land on a larger key, so count confirms an exact match before the
		// value is read; on a miss the out value stays null.
		ControlIterator _First = new ControlIterator(lower_bound_node(_Keyval));
		ControlIterator _Last = end();

		if (_First.equal_to(ref _Last) || count(_Keyval) == 0)
			return (false);	// no match
		else
			{	// match, report value
			_Mappedval = _First._Mynode._Value.second;
			return (true);
			}
		}
		}
}
