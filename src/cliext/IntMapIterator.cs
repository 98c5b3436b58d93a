using System;
using Microsoft.VisualC.StlClr.Generic;
using _Ty = Microsoft.VisualC.StlClr.GenericPair<int, cliext.CloneableMap>;

namespace cliext
{
	/// <summary>
	/// Read-only cursor over entries of an int key and a CloneableMap value.
	/// </summary>
	internal struct IntMapIterator : IBidirectionalIterator<_Ty>
		{	// iterator for nonmutable mapping
	internal cliext.impl.IntMapNode _Mynode;

	public IntMapIterator(cliext.impl.IntMapNode _Node)
		{	// construct from node pointer
		_Mynode = _Node;
		}

	public int get_bias()
		{	// return stream bias
		return (0);
		}

	public object get_node()
		{	// return node pointer
		return (_Mynode);
		}

	/// <summary>
	/// False when no node is held or the node reports no container.
	/// </summary>
	public bool valid()
		{	// test for valid iterator
		return (container() != null);
		}

	public object container()
		{	// return pointer to mapping
		return (_Mynode != null ? _Mynode.container() : null);
		}

	/// <summary>
	/// Requires a bound node. A null node throws.
	/// </summary>
	public void next()
		{	// increment
		_Mynode = _Mynode.next_node();
		}

	public bool equal_to(IInputIterator<_Ty> _Right)
		{	// test if this == _Right
		// Throws ArgumentException, not false, when this cursor is unbound or the two cursors
		// belong to different containers. A match also needs zero bias.
		if (container() != null && container() == _Right.container())
			return (0 == _Right.get_bias()
				&& _Mynode == _Right.get_node());
		else
			throw new ArgumentException();
		}

	public ref _Ty get_cref()
		{	// return designated value
		return ref _Mynode._Value;
		}

	/// <summary>
	/// Writing through this cursor always throws. Use get_cref to read.
	/// </summary>
	ref _Ty IOutputIterator<_Ty>.get_ref()
		{	// elements are not writable
		throw new InvalidOperationException();
		}

	public void prev()
		{	// decrement
		_Mynode = _Mynode.prev_node();
		}
		}
}
