/*
 * Checks PageTemplateMap as an ordered binary search tree built from a fixed twelve-key insertion
 * order. AssertInOrder is the shared check: it walks forward from begin to the head, walks
 * backward from the head with prev, and looks up every key. A broken link in either direction, or
 * a lost node, therefore fails the check. The other tests cover lookups that miss, erasure of each
 * node shape and const iterators. QuestionsTemplateMap is checked only for its key and value
 * comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cliext;
using cliext.impl;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using WelviTix;
using Xunit;

namespace WelviTix.Tests
{
	public class TreeMapTests
	{
		class Page : IPageTemplate { }
		class Questions : IQuestionsTemplate { }

		// Unbalanced BST, first key is the root:
		//            50
		//      30          70
		//   20    40    60     80
		//       35  45    65  75  85
		static readonly int[] Order = { 50, 30, 70, 20, 40, 60, 80, 35, 45, 65, 75, 85 };
		/// <summary>
		/// One page per key is built once, so Assert.Same can tie each stored value back to its
		/// key.
		/// </summary>
		static readonly Dictionary<int, IPageTemplate> Pages = Order.ToDictionary(k => k, k => (IPageTemplate)new Page());

		static PageTemplateMap Build()
		{
			var m = new PageTemplateMap();
			// Entries are added through the IDictionary view, so the tree is built by the same Add
			// that callers use.
			IDictionary<int, IPageTemplate> d = m;
			foreach (int k in Order)
				d.Add(k, Pages[k]);
			return m;
		}

		// Walks the iterator forward to the head and back from it, and finds every key from the root.
		static void AssertInOrder(PageTemplateMap m, List<int> keys)
		{
			IDictionary<int, IPageTemplate> d = m;
			Assert.Equal(keys.Count, d.Count);
			var fwd = new List<int>();
			// The fwd.Count bound ends the loop one key past the expected count if next never
			// reaches the head. A cycle then fails the assertion instead of hanging.
			for (PageTemplateIterator it = m.begin(); it._Mynode != m._Myhead && fwd.Count <= keys.Count; it.next())
				fwd.Add(it.get_ref().first);
			Assert.Equal(keys, fwd);
			var back = new List<int>();
			// Starting at the head, prev must land on the largest key. keys.Count steps give the
			// keys in reverse order, and one more step from the smallest key must throw.
			var at = new PageTemplateIterator(m._Myhead);
			for (int i = 0; i < keys.Count; i++)
			{
				at.prev();
				back.Add(at.get_ref().first);
			}
			back.Reverse();
			Assert.Equal(keys, back);
			Assert.Throws<InvalidOperationException>(() => at.prev());
			Assert.All(keys, k => Assert.True(d.ContainsKey(k)));
		}

		[Fact]
		public void ScrambledInsertsComeBackInKeyOrder()
		{
			var m = Build();
			IDictionary<int, IPageTemplate> d = m;
			var sorted = Order.OrderBy(k => k).ToList();
			AssertInOrder(m, sorted);
			Assert.Equal(sorted, d.Select(kv => kv.Key));
			Assert.All(d, kv => Assert.Same(Pages[kv.Key], kv.Value));
			Assert.Equal(sorted, d.Keys);
			// The array is one slot longer than the map and is filled from offset 1. Slot 1 must
			// therefore hold the smallest key, 20, with its own page.
			var arr = new KeyValuePair<int, IPageTemplate>[sorted.Count + 1];
			d.CopyTo(arr, 1);
			Assert.Equal(sorted, arr.Skip(1).Select(kv => kv.Key));
			Assert.Same(Pages[sorted[0]], arr[1].Value);
		}

		[Fact]
		public void ErasingEachNodeShapeKeepsOrder()
		{
			var m = Build();
			IDictionary<int, IPageTemplate> d = m;
			var keys = Order.OrderBy(k => k).ToList();
			// 30: two children, successor 35 is not its right child; 20: leaf and smallest;
			// 60: only a right child; 80: two children, successor 85 is its right child;
			// 50: root, successor 65 deep in the right subtree; 85: largest, only a left child.
			foreach (int k in new[] { 30, 20, 60, 80, 50, 85 })
			{
				// The full order check runs after each removal, so a relinking error fails at the
				// node shape that caused it.
				Assert.True(d.Remove(k));
				keys.Remove(k);
				Assert.False(d.ContainsKey(k));
				AssertInOrder(m, keys);
			}
			// Key 30 is already gone, so removing it again reports false, and the count stays at
			// 12 minus 6, which is 6.
			Assert.False(d.Remove(30));
			Assert.Equal(keys.Count, d.Count);
		}

		[Fact]
		public void MissingKeyIsNotFoundAndNotAdded()
		{
			var m = Build();
			IDictionary<int, IPageTemplate> d = m;
			// The search for 42 goes from 50 to 30, then 40, then 45, and finds nothing to the
			// left of 45. It adds nothing, and find returns the head as its end position.
			Assert.False(d.TryGetValue(42, out var v));
			Assert.Null(v);
			Assert.False(d.ContainsKey(42));
			Assert.Same(m._Myhead, m.find(42)._Mynode);
			Assert.Equal(Order.Length, d.Count);
			Assert.True(d.TryGetValue(45, out v));
			Assert.Same(Pages[45], v);
		}

		[Fact]
		public void ConstIteratorRefusesGetRef()
		{
			var m = Build();
			// Begin is the smallest key, 20. A const iterator reads it through get_cref but
			// refuses get_ref, even through the bidirectional interface.
			IBidirectionalIterator<GenericPair<int, IPageTemplate>> it = new PageTemplateConstIterator(m.begin()._Mynode);
			Assert.Equal(20, it.get_cref().first);
			Assert.Throws<InvalidOperationException>(() => it.get_ref());
		}

		[Fact]
		public void QuestionsMapOrdersAscendingAndComparesValuesByKeyOnly()
		{
			var q = new QuestionsTemplateMap();
			// key_comp is a strict less-than, so equal keys compare false in both directions.
			var less = q.key_comp();
			Assert.True(less(1, 2));
			Assert.False(less(2, 1));
			Assert.False(less(2, 2));
			var vc = q.value_comp();
			IQuestionsTemplate a = new Questions(), b = new Questions();
			// value_comp compares only keys: (1, b) comes before (2, a) whatever the values are,
			// and two pairs with key 1 compare false.
			Assert.True(vc(new GenericPair<int, IQuestionsTemplate>(1, b), new GenericPair<int, IQuestionsTemplate>(2, a)));
			Assert.False(vc(new GenericPair<int, IQuestionsTemplate>(2, a), new GenericPair<int, IQuestionsTemplate>(1, b)));
			Assert.False(vc(new GenericPair<int, IQuestionsTemplate>(1, a), new GenericPair<int, IQuestionsTemplate>(1, b)));
		}
	}
}
