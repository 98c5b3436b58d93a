/*
 * Exercises three keyed maps through their IDictionary view and their iterators: CloneableMap
 * holds controls, MessageMap holds message strings and CloneablePageMap holds page templates. Keys
 * are ints cast to Context or SurveyMessage, so key order in the assertions is plain numeric
 * order. Values are instances of empty classes, which lets Assert.Same show that a map returns the
 * exact object that was stored. The clone test writes to each copy and then rereads the original,
 * to show that the two maps share no entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cliext;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using Xunit;

namespace WelviTix.Tests
{
    public class ListMapTests
    {
        /// <summary>
        /// These classes are empty because only reference identity matters: each instance is a
        /// distinct value that a map can hold.
        /// </summary>
        private class Ctl : IControl { }
        private class Page : IPageTemplate { }

        /// <summary>
        /// These helpers turn small ints into keys and pairs so the assertions read as numbers. For
        /// example, C(1) is 1 cast to Context.
        /// </summary>
        private static Context C(int i) => (Context)i;
        private static SurveyMessage M(int i) => (SurveyMessage)i;
        private static KeyValuePair<Context, IControl> KV(int k, IControl v) => new KeyValuePair<Context, IControl>(C(k), v);

        [Fact]
        public void ControlMap_AddsReadsAndRemovesByKeyOrWholePair()
        {
            Ctl a = new Ctl(), b = new Ctl();
            // Keys go in out of order as 2, 1, 3, using both Add(key, value) and Add(pair).
            IDictionary<Context, IControl> d = new CloneableMap();
            d.Add(C(2), a);
            d.Add(KV(1, b));
            d.Add(C(3), a);
            Assert.True(d.TryGetValue(C(2), out IControl got));
            Assert.Same(a, got);
            Assert.Same(b, d[C(1)]);

            // pair rules compare key and value together
            Assert.False(d.Contains(KV(2, b)));
            Assert.True(d.Contains(KV(2, a)));
            // Key 1 holds b, so removing the pair (1, a) must fail and keep the entry. The pair
            // (3, a) matches on both key and value, so its removal succeeds.
            Assert.False(d.Remove(KV(1, a)));
            Assert.True(d.Remove(KV(3, a)));
            // Removal by key ignores the value. Removing the same key a second time reports false,
            // which leaves only key 2.
            Assert.True(d.Remove(C(1)));
            Assert.False(d.Remove(C(1)));
            Assert.Equal(new[] { C(2) }, d.Keys);
        }

        [Fact]
        public void ControlMap_CopyToFillsFromOffsetInKeyOrder()
        {
            Ctl a = new Ctl();
            IDictionary<Context, IControl> d = new CloneableMap();
            // A null value still counts as an entry. Keys inserted as 9, 4, 6 must be copied out
            // as 4, 6, 9.
            d[C(9)] = null;
            d[C(4)] = null;
            d[C(6)] = a;
            var arr = new KeyValuePair<Context, IControl>[5];
            // Copying at offset 2 into five slots fills slots 2 to 4. Slots 0 and 1 keep default
            // pairs, whose key the assertion expects to equal C(0).
            d.CopyTo(arr, 2);
            Assert.Equal(new[] { C(0), C(0), C(4), C(6), C(9) }, arr.Select(p => p.Key));
            Assert.Same(a, arr[3].Value);
        }

        [Fact]
        public void MessageMap_KeysValuesAndEnumerationInKeyOrder_TryGetValueMisses()
        {
            // Keys, Values and enumeration must all give the order 10, 20, 30, whatever the
            // insertion order, with each value still next to its key.
            IDictionary<SurveyMessage, string> d = new MessageMap();
            d.Add(M(30), "c");
            d.Add(M(10), "a");
            d.Add(M(20), "b");
            Assert.Equal(new[] { M(10), M(20), M(30) }, d.Keys);
            Assert.Equal(new[] { "a", "b", "c" }, d.Values);
            Assert.Equal(new[] { "a", "b", "c" }, d.Select(p => p.Value));

            // Key 15 falls between stored keys and key 40 lies past the largest, so both lookups
            // miss. A miss sets the out value to null and adds nothing, so Count stays 3.
            Assert.False(d.TryGetValue(M(15), out string s));
            Assert.Null(s);
            Assert.False(d.TryGetValue(M(40), out s));
            Assert.True(d.TryGetValue(M(20), out s));
            Assert.Equal("b", s);
            Assert.Equal(3, d.Count);
        }

        [Fact]
        public void MessageMap_IteratorsOfTwoMapsCannotBeCompared()
        {
            var m = new MessageMap();
            ((IDictionary<SurveyMessage, string>)m)[M(1)] = "x";
            // Iterators taken from two different maps are refused with ArgumentException; they are
            // not simply reported as unequal.
            Assert.True(m._Mylist.begin() != m.end());
            Assert.Throws<ArgumentException>(() => m.end() == new MessageMap().end());
        }

        [Fact]
        public void PageMap_IndexerAddsOverwritesAndReadOfMissingKeyAddsIt_EnumeratesInKeyOrder()
        {
            Page p = new Page(), q = new Page();
            var pm = new CloneablePageMap();
            pm[C(3)] = p;
            pm[C(1)] = q;
            Assert.Same(p, pm[C(3)]);
            // Setting a key that already exists overwrites its value in place, so _Mysize stays 2.
            pm[C(3)] = q;
            Assert.Same(q, pm[C(3)]);
            Assert.Equal(2, pm._Mylist._Mysize);

            // Reading a missing key through the indexer inserts that key with a null value. The
            // size grows to 3 and key 2 appears between keys 1 and 3.
            Assert.Null(pm[C(2)]);
            Assert.Equal(3, pm._Mylist._Mysize);
            Assert.Equal(new[] { C(1), C(2), C(3) },
                pm.Select(x => x.Key));
        }

        [Fact]
        public void PageMap_IteratorsWalkBothWaysStopAtEnds_ConstRefusesGetRef()
        {
            var pm = new CloneablePageMap();
            pm[C(2)] = new Page();
            pm[C(1)] = null;
            PageMapIterator it = pm._Mylist.begin();
            Assert.Equal(C(1), it.get_cref().first);
            // Stepping past the last entry reaches end, which compares equal to pm.end(). Any
            // further call to next throws.
            it.next();
            Assert.Equal(C(2), it.get_cref().first);
            it.next();
            PageMapIterator end = pm.end();
            Assert.True(it.equal_to(ref end));
            Assert.Throws<InvalidOperationException>(() => it.next());

            // Walking back from end gives key 2 and then key 1. Calling prev from the first entry
            // throws instead of wrapping around.
            it.prev();
            Assert.Equal(C(2), it.get_cref().first);
            it.prev();
            Assert.Equal(C(1), it.get_cref().first);
            Assert.Throws<InvalidOperationException>(() => it.prev());

            // A const iterator refuses get_ref even when it is reached through IOutputIterator.
            IOutputIterator<GenericPair<Context, IPageTemplate>> ci = new PageMapConstIterator(pm.front_node());
            Assert.Throws<InvalidOperationException>(() => ci.get_ref());
        }

        [Fact]
        public void Clone_EachMapGivesIndependentCopyOfItsOwnType()
        {
            Ctl a = new Ctl(), b = new Ctl();
            var cm = new CloneableMap();
            IDictionary<Context, IControl> cd = cm;
            cd[C(1)] = a;
            // Clone must return the same map type. Overwriting and inserting in the copy must not
            // reach the original, which keeps one entry and its old value.
            IDictionary<Context, IControl> cc = Assert.IsType<CloneableMap>(cm.Clone());
            Assert.Same(a, cc[C(1)]);
            cc[C(1)] = b;
            cc[C(2)] = b;
            Assert.Same(a, cd[C(1)]);
            Assert.Single(cd);

            var mm = new MessageMap();
            IDictionary<SurveyMessage, string> md = mm;
            md[M(1)] = "x";
            IDictionary<SurveyMessage, string> mc = Assert.IsType<MessageMap>(mm.Clone());
            Assert.Equal("x", mc[M(1)]);
            mc[M(1)] = "y";
            mc[M(2)] = "z";
            Assert.Equal("x", md[M(1)]);
            Assert.Single(md);

            Page p = new Page(), q = new Page();
            var pm = new CloneablePageMap();
            pm[C(1)] = p;
            var pc = Assert.IsType<CloneablePageMap>(pm.Clone());
            Assert.Same(p, pc[C(1)]);
            pc[C(1)] = q;
            pc[C(2)] = q;
            Assert.Same(p, pm[C(1)]);
            Assert.Equal(1, pm._Mylist._Mysize);
        }
    }
}
