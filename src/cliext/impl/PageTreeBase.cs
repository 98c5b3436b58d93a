using System.Collections;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl {
	/// <summary>
	/// Binary search tree keyed by int, unbalanced. The head's _Parent is the root, its _Left the
	/// smallest node and its _Right the largest (the head itself when empty); every missing child
	/// link points at the head.
	/// </summary>
	class PageTreeBase : IBidirectionalContainer<GenericPair<int, WelviTix.IPageTemplate>>, IEnumerable {
		// public constructors
		public PageTreeBase()
			{	// construct empty container
			_Myhead = new PageTemplateNode();
			_Myhead._Mycont = this;
			_Myhead._Head = _Myhead;
			_Myhead._Left = _Myhead;
			_Myhead._Parent = _Myhead;
			_Myhead._Right = _Myhead;
			}

		public PageTreeBase(PageTreeBase _Right)
			: this()
			{	// construct by copying the entries of _Right into new nodes
			GenericPair<PageTemplateNode, bool> _Res = null;
			for (PageTemplateNode _Node = _Right._Myhead._Left; _Node != _Right._Myhead; _Node = _Node.next_node())
				insert_node(ref _Res, new GenericPair<int, WelviTix.IPageTemplate>(_Node._Myval.first, _Node._Myval.second));
			}

		public virtual object Clone()
			{	// copy a container
			return (new PageTreeBase(this));
			}

		public PageTemplateIterator begin()
			{	// return iterator at the smallest key
			return (new PageTemplateIterator(_Myhead._Left));
			}

		public PageTemplateIterator find(int _Keyval)
			{	// return iterator at the node with key, or at the head
			PageTemplateNode _Node = _Myhead._Parent;
			while (_Node != _Myhead && _Node._Myval.first != _Keyval)
				_Node = _Keyval < _Node._Myval.first ? _Node._Left : _Node._Right;
			return (new PageTemplateIterator(_Node));
			}

		public int count(int _Keyval)
			{	// count elements with key
			return (find(_Keyval)._Mynode != _Myhead ? 1 : 0);
			}

		public void insert_node(ref GenericPair<PageTemplateNode, bool> _Result, GenericPair<int, WelviTix.IPageTemplate> _Val)
			{	// find node with key of _Val, or add one holding _Val
			PageTemplateNode _Parent = _Myhead;
			PageTemplateNode _Node = _Myhead._Parent;
			while (_Node != _Myhead)
				{	// descend to the key or to a missing child
				if (_Node._Myval.first == _Val.first)
					{	// key present
					_Result = new GenericPair<PageTemplateNode, bool>(_Node, false);
					return;
					}
				_Parent = _Node;
				_Node = _Val.first < _Node._Myval.first ? _Node._Left : _Node._Right;
				}

			_Node = new PageTemplateNode(_Myhead, _Parent, _Myhead, _Myhead, _Val, 0);
			if (_Parent == _Myhead)
				_Myhead._Parent = _Node;
			else if (_Val.first < _Parent._Myval.first)
				_Parent._Left = _Node;
			else
				_Parent._Right = _Node;
			if (_Myhead._Left == _Myhead || _Val.first < _Myhead._Left._Myval.first)
				_Myhead._Left = _Node;
			if (_Myhead._Right == _Myhead || _Myhead._Right._Myval.first < _Val.first)
				_Myhead._Right = _Node;
			++_Mysize;
			_Result = new GenericPair<PageTemplateNode, bool>(_Node, true);
			}

		public void erase_node(PageTemplateNode _Where)
			{	// unlink node, keeping the tree ordered, and release its value
			if (_Where._Left == _Myhead)
				_Replace(_Where, _Where._Right);
			else if (_Where._Right == _Myhead)
				_Replace(_Where, _Where._Left);
			else
				{	// two children: the successor takes the node's place
				PageTemplateNode _Next = _Where._Right.min_node();
				if (_Next._Parent != _Where)
					{	// detach the successor, then give it the right subtree
					_Replace(_Next, _Next._Right);
					_Next._Right = _Where._Right;
					_Next._Right._Parent = _Next;
					}
				_Replace(_Where, _Next);
				_Next._Left = _Where._Left;
				_Next._Left._Parent = _Next;
				}

			if (--_Mysize == 0)
				{	// tree is empty
				_Myhead._Left = _Myhead;
				_Myhead._Right = _Myhead;
				}
			else
				{	// recompute extremes
				_Myhead._Left = _Myhead._Parent.min_node();
				_Myhead._Right = _Myhead._Parent.max_node();
				}
			PageTemplateHelper.unmake_value(ref _Where._Myval.second);
			}

		public int erase(int _Keyval)
			{	// erase element with key, return count erased
			PageTemplateNode _Node = find(_Keyval)._Mynode;
			if (_Node == _Myhead)
				return (0);
			erase_node(_Node);
			return (1);
			}

		public void clear()
			{	// erase all
			while (_Mysize != 0)
				erase_node(_Myhead._Left);
			}

		IEnumerator IEnumerable.GetEnumerator()
			{	// return enumerator at the smallest key
			return (new PageTemplateEnumerator(_Myhead._Left));
			}

		void _Replace(PageTemplateNode _Old, PageTemplateNode _New)
			{	// put subtree _New where _Old hangs from its parent
			PageTemplateNode _Parent = _Old._Parent;
			if (_Parent == _Myhead)
				_Myhead._Parent = _New;
			else if (_Parent._Left == _Old)
				_Parent._Left = _New;
			else
				_Parent._Right = _New;
			if (_New != _Myhead)
				_New._Parent = _Parent;
			}

		internal PageTemplateNode _Myhead;	// pointer to head node
		internal int _Mysize;	// number of elements
	};
}
