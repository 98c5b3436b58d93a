/*
 * Stand-in for Microsoft's STL/CLR library (Microsoft.VisualC.StlClr), which ships with Visual C++
 * on Windows and is served by no package registry. It holds only the members that this project
 * calls, written from those callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.VisualC.StlClr
{
	public class GenericPair<TValue1, TValue2>
	{
		public TValue1 first;
		public TValue2 second;

		public GenericPair(TValue1 _Val1)
		{
			first = _Val1;
		}

		public GenericPair(TValue1 _Val1, TValue2 _Val2)
		{
			first = _Val1;
			second = _Val2;
		}

		/// <summary>
		/// Equal when both first and second are equal by value.
		/// </summary>
		public override bool Equals(object _Right)
		{
			return _Right is GenericPair<TValue1, TValue2> _Pair
				&& EqualityComparer<TValue1>.Default.Equals(first, _Pair.first)
				&& EqualityComparer<TValue2>.Default.Equals(second, _Pair.second);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(first, second);
		}
	}

	public delegate TResult BinaryDelegate<TArg1, TArg2, TResult>(TArg1 _Left, TArg2 _Right);

	/// <summary>
	/// Walks the nodes from the first one along next_node until it stands on the head.
	/// </summary>
	public class TreeEnumerator<TKey, TValue> : IEnumerator<TValue>
	{
		private readonly Generic.INode<TValue> _Myfirst;
		private Generic.INode<TValue> _Mycurrent;

		public TreeEnumerator(Generic.INode<TValue> _First)
		{
			_Myfirst = _First;
		}

		public bool MoveNext()
		{
			if (_Mycurrent == null)
				_Mycurrent = _Myfirst;
			else if (!_Mycurrent.is_head())
				_Mycurrent = _Mycurrent.next_node();
			return !_Mycurrent.is_head();
		}

		public TValue Current
		{
			get
			{
				if (_Mycurrent == null)
					throw new InvalidOperationException();
				return _Mycurrent._Value;
			}
		}

		object IEnumerator.Current => Current;

		public void Reset()
		{
			_Mycurrent = null;
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public class HashEnumerator<TKey, TValue> : TreeEnumerator<TKey, TValue>
	{
		public HashEnumerator(Generic.INode<TValue> _First)
			: base(_First)
		{
		}
	}
}

namespace Microsoft.VisualC.StlClr.Generic
{
	public interface IBaseIterator<TValue>
	{
		int get_bias();
		object get_node();
		bool valid();
		object container();
		void next();
	}

	public interface IInputIterator<TValue> : IBaseIterator<TValue>
	{
		bool equal_to(IInputIterator<TValue> _Right);
		ref TValue get_cref();
	}

	public interface IOutputIterator<TValue> : IBaseIterator<TValue>
	{
		ref TValue get_ref();
	}

	public interface IBidirectionalIterator<TValue> : IInputIterator<TValue>, IOutputIterator<TValue>
	{
		void prev();
	}

	public interface IBidirectionalContainer<TValue>
	{
	}

	public interface INode<TValue>
	{
		IBidirectionalContainer<TValue> container();
		bool is_head();
		INode<TValue> next_node();
		INode<TValue> prev_node();
		ref TValue _Value { get; }
	}

	public class ContainerBidirectionalIterator<TValue>
	{
		private readonly INode<TValue> _Mynode;

		public ContainerBidirectionalIterator(INode<TValue> _Node)
		{
			_Mynode = _Node;
		}

		public object get_node()
		{
			return _Mynode;
		}
	}
}
