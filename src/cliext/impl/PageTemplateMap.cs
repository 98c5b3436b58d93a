/*
 * Exposes an ordered tree of int keys and IPageTemplate values, built on PageTreeBase, through the
 * .NET IDictionary and ICollection interfaces. Writes go through the base insert_node, which fills
 * a pair whose first member is the node holding the key; lookups and removals reuse the base find,
 * count, erase and erase_node. Scans run in key order from _Myhead._Left via next_node and stop on
 * reaching the head node _Myhead, which marks the end and holds no value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl {
	class PageTemplateMap : PageTreeBase, System.Collections.Generic.IDictionary<int, WelviTix.IPageTemplate> {
		// public constructors
		public PageTemplateMap(PageTemplateMap _Right)
			: base(_Right) {}	// construct by copying _Right

		public PageTemplateMap()
			: base() {}	// construct empty container

		/// <summary>
		/// Both accessors use insert_node rather than find, then reach the stored value through the
		/// node in _Res.first.
		/// </summary>
		public virtual WelviTix.IPageTemplate this[int _Key] {
			get {	// subscript
				GenericPair<PageTemplateNode, bool> _Res = null;
				insert_node(ref _Res, new GenericPair<int, WelviTix.IPageTemplate>(_Key));

				return (_Res.first._Value.second);						// return designated object
			}

			set {	// subscript
				GenericPair<PageTemplateNode, bool> _Res = default(GenericPair<PageTemplateNode, bool>);
				insert_node(ref _Res, new GenericPair<int, WelviTix.IPageTemplate>(_Key));

				_Res.first._Value.second = value;
			}
		}

		/// <summary>
		/// _Mysize is kept by the base tree; this only reads it.
		/// </summary>
		int System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate>>.Count {
			get {
				return (_Mysize);
			}
		}

		bool System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate>>.IsReadOnly {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get {
				return false;
			}
		}

		/// <summary>
		/// Walks backward from the head, whose prev_node yields its _Right, the largest node,
		/// filling slots from the end so the array comes out in ascending key order. For 3 elements
		/// and _First 2 it writes index 4, then 3, then 2; with no elements it writes nothing.
		/// </summary>
		void System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate>>.CopyTo(System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate>[] _Dest, int _First) {
			int _Count;
			PageTemplateNode _Pnode = _Myhead;	// temp xpointer as node handle
			for (_Count = (_Mysize - 1); 0 <= _Count; --_Count) {	// copy in order
				_Pnode = _Pnode.prev_node();
				_Dest[_Count + _First] = new KeyValuePair<int, WelviTix.IPageTemplate>(_Pnode._Value.first, _Pnode._Value.second);
			}
		}

		/// <summary>
		/// The enumerator starts at the smallest node, the same one the linear scans below begin
		/// from.
		/// </summary>
		IEnumerator<System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate>> IEnumerable<System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate>>.GetEnumerator() {
			return new PageTemplateEnumerator(_Myhead._Left);
		}

		/// <summary>
		/// _Res is filled by insert_node but not read here.
		/// </summary>
		void IDictionary<int, WelviTix.IPageTemplate>.Add(int _Keyval, WelviTix.IPageTemplate _Mappedval) {
			GenericPair<PageTemplateNode, bool> _Res = default(GenericPair<PageTemplateNode, bool>);
			insert_node(ref _Res, new GenericPair<int, WelviTix.IPageTemplate>(_Keyval, _Mappedval));
		}

		void System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate>>.Add(System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate> _Kvpair) {
			GenericPair<PageTemplateNode, bool> _Res = default(GenericPair<PageTemplateNode, bool>);
			insert_node(ref _Res, new GenericPair<int, WelviTix.IPageTemplate>(_Kvpair.Key, _Kvpair.Value));
		}

		void System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate>>.Clear() {
			clear();
		}

		/// <summary>
		/// Compares key and value together through GenericPair.Equals, scanning every node in
		/// order; ending on _Myhead means no match.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		bool System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate>>.Contains(System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate> _Kvpair) {
			PageTemplateNode _Pnode;
			GenericPair<int, WelviTix.IPageTemplate> _Val = new GenericPair<int, WelviTix.IPageTemplate>(_Kvpair.Key, _Kvpair.Value);
			for (_Pnode = _Myhead, _Pnode = _Pnode._Left; _Pnode != _Myhead; _Pnode = _Pnode.next_node())
				if (_Val.Equals(_Pnode._Value))
					break;

			return (_Pnode != _Myhead);
		}

		/// <summary>
		/// erase returns how many elements it removed, so any nonzero count means the key was
		/// present.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		bool IDictionary<int, WelviTix.IPageTemplate>.Remove(int _Keyval) {
			// erase any elements matching key *_Keyval*
			return (erase(_Keyval) != 0);
		}

		/// <summary>
		/// Needs both key and value to match; the static Equals lets a null value match a null
		/// stored value. Only the first match in key order is erased.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		bool System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate>>.Remove(System.Collections.Generic.KeyValuePair<int, WelviTix.IPageTemplate> _Kvpair) {
			PageTemplateNode _Pnode;
			for (_Pnode = _Myhead, _Pnode = _Pnode._Left; _Pnode != _Myhead; _Pnode = _Pnode.next_node())
				if (_Kvpair.Key.Equals(_Pnode._Value.first) && Equals(_Kvpair.Value, _Pnode._Value.second))
					break;

			if (_Pnode == _Myhead)
				return false;
			else {
			// erase element and return true
				erase_node(_Pnode);
				return (true);
			}
		}

		/// <summary>
		/// Builds a new list on every call, so later changes to the map do not show up in a list
		/// already returned.
		/// </summary>
		System.Collections.Generic.ICollection<int> IDictionary<int, WelviTix.IPageTemplate>.Keys {
			get {
				List<int> key_col = new List<int>();
				for (PageTemplateIterator _Where = begin(); !_Where.equal_to(new PageTemplateIterator(_Myhead)); ++_Where)
					key_col.Add(_Where._Mynode._Value.first);

				return key_col;
			}
		}

		/// <summary>
		/// Like Keys, a fresh snapshot in key order.
		/// </summary>
		System.Collections.Generic.ICollection<WelviTix.IPageTemplate> IDictionary<int, WelviTix.IPageTemplate>.Values {
			get {
				List<WelviTix.IPageTemplate> val_col =
						new List<WelviTix.IPageTemplate>();
				for (PageTemplateIterator _Where = begin(); !_Where.equal_to(new PageTemplateIterator(_Myhead)); ++_Where)
					val_col.Add(_Where._Mynode._Value.second);

				return val_col;
			}
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		bool IDictionary<int, WelviTix.IPageTemplate>.ContainsKey(int _Keyval) {
			return (count(_Keyval) != 0);	// return nonzero if key found
		}

		/// <summary>
		/// _Mappedval is set to null first so the out argument has a value on the not-found path
		/// too.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		bool IDictionary<int, WelviTix.IPageTemplate>.TryGetValue(int _Keyval, out WelviTix.IPageTemplate _Mappedval) {
			_Mappedval = null;
			// find signals a missing key by returning an iterator on _Myhead, which the next line
			// tests for.
			PageTemplateIterator _Where = find(_Keyval);	// find node with key _Keyval
			if (_Where.equal_to(new PageTemplateIterator(_Myhead)))	// not found, return zero
				return (false);

			// set output argument and return nonzero
			_Mappedval = _Where._Mynode._Value.second;
			return (true);
		}
	};
}
