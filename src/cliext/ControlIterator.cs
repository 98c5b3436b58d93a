using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualC.StlClr.Generic;
using _Ty = Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IControl>;

namespace cliext
{
	/// <summary>
	/// Writable cursor over the control map. Because it is a struct, each copy moves on its own.
	/// </summary>
	internal struct ControlIterator : IBidirectionalIterator<_Ty>
		{	// iterator for mapping
	internal cliext.impl.TreeNode _Mynode;

	public ControlIterator(ContainerBidirectionalIterator<_Ty> _Right)
		{	// construct from generic iterator
		// Throws InvalidCastException when the generic iterator holds a node that is not a
		// TreeNode.
		_Mynode = (cliext.impl.TreeNode)_Right.get_node();
		}

	public ControlIterator(cliext.impl.TreeNode _Node)
		{	// construct from node pointer
		_Mynode = _Node;
		}

	[SpecialName]
	public void op_Implicit(ref ContainerBidirectionalIterator<_Ty> _Result)
		{	// convert to generic iterator
		_Result = new ContainerBidirectionalIterator<_Ty>(_Mynode);
		}

	public int get_bias()
		{	// return stream bias
		return (0);
		}

	public object get_node()
		{	// return node pointer
		return (_Mynode);
		}

	public bool valid()
		{	// test for valid iterator
		return (container() != null);
		}

	public object container()
		{	// return pointer to mapping
		return (_Mynode != null ? _Mynode.container() : null);
		}

	/// <summary>
	/// Requires a bound node.
	/// </summary>
	public void next()
		{	// increment
		_Mynode = _Mynode.next_node();
		}

	public bool equal_to(ref ControlIterator _Right)
		{	// test if this == _Right
		// Comparing cursors of different maps, or an unbound cursor, throws ArgumentException
		// instead of returning false.
		if (container() != null && container() == _Right.container())
			return (_Mynode == _Right._Mynode);
		else
			throw new ArgumentException();
		}

	public bool equal_to(IInputIterator<_Ty> _Right)
		{	// test if this == _Right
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
	/// Returns a writable reference, so the mapped control can be replaced through the cursor.
	/// </summary>
	public ref _Ty get_ref()
		{	// return designated value
		return ref _Mynode._Value;
		}

	public void prev()
		{	// decrement
		_Mynode = _Mynode.prev_node();
		}

	[SpecialName]
	public static ref _Ty op_MemberSelection(ref ControlIterator _Left)
		{	// return designated value
		return ref _Left._Mynode._Value;
		}

	[SpecialName]
	public static ControlIterator op_Increment(ref ControlIterator _Left)
		{	// increment
		_Left._Mynode = _Left._Mynode.next_node();
		return (_Left);
		}

	[SpecialName]
	public bool op_Equality(ref ControlIterator _Right)
		{	// test if this == _Right
		return (equal_to(ref _Right));
		}

	[SpecialName]
	public bool op_Inequality(ref ControlIterator _Right)
		{	// test if this != _Right
		return (!equal_to(ref _Right));
		}

	[SpecialName]
	public static ControlIterator op_Decrement(ref ControlIterator _Left)
		{	// decrement
		_Left._Mynode = _Left._Mynode.prev_node();
		return (_Left);
		}
		}
}
