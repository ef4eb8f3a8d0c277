/*
 * Exercises the portability collection types made by the shared factory: array lists, stacks,
 * queues, hash and linked hash maps and sets, tree maps and sets, and the array and collection
 * helper classes. Each test builds a collection, changes it, then reads it back through the Walk
 * helper, a copy into a System list, or direct getters, so order is asserted as well as
 * membership. Two small comparators drive the custom-order cases: one orders strings by length
 * alone, so strings of equal length tie, and the other reverses integer order. Later tests fix
 * hash codes with null elements and how iterators react when their collection changes.
 */
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Xunit;

namespace Portability.Tests
{
    public class CollectionsTests
    {
        /// <summary>
        /// Treats strings of the same length as equal, which lets the stability test see whether
        /// ties keep their input order.
        /// </summary>
        private class ByLength : ISpcfComparator<string>
        {
            public int Compare(string x, string y) { return x.Length.CompareTo(y.Length); }
        }

        /// <summary>
        /// Reverses the natural order by comparing y to x, so a tree set built with it yields its
        /// largest element first.
        /// </summary>
        private class Descending : ISpcfComparator<int>
        {
            public int Compare(int x, int y) { return y.CompareTo(x); }
        }

        /// <summary>
        /// Drains an iterator through HasNext and Next into a list, so one assertion can compare
        /// the whole visiting order; the iterator is left exhausted.
        /// </summary>
        private static List<T> Walk<T>(ISpcfIterator<T> it)
        {
            List<T> seen = new List<T>();
            while (it.HasNext())
                seen.Add(it.Next());
            return seen;
        }

        [Fact]
        public void ListsStacksAndQueuesHoldTheirElementsInOrder()
        {
            // Trace: AddArray gives a,b,c,d; SetItem(1) replaces b with B; Add(0, z) inserts at
            // the front and shifts the rest right; Remove(c) returns true for a found element,
            // leaving z,a,B,d.
            SpcfArrayList<string> list = SpcfFactory.Instance.CreateArrayList<string>();
            list.AddArray(new[] { "a", "b", "c", "d" });
            list.SetItem(1, "B");
            list.Add(0, "z");
            Assert.True(list.Remove("c"));
            Assert.Equal(new[] { "z", "a", "B", "d" }, Walk(list.Iterator));
            // The clone must be independent: after the two elements from index 1 are removed from
            // the list, leaving z,d, the copy still holds B at index 2, and the lists compare
            // unequal until the copy gets the same removal.
            SpcfArrayList<string> copy = list.Clone();
            list.RemoveRange(1, 2);
            Assert.Equal(new[] { "z", "d" }, new List<string>(list));
            Assert.Equal("B", copy.GetItem(2));
            Assert.False(list.Equals(copy));
            copy.RemoveRange(1, 2);
            Assert.True(list.Equals(copy));
            // Index 5 is past the two remaining elements, so the getter throws the library's own
            // out-of-bounds exception rather than returning a default.
            Assert.Throws<SpcfIndexOutOfBoundsException>(() => list.GetItem(5));
            SpcfArrayList<string> twice = SpcfFactory.Instance.CreateArrayList<string>();
            twice.AddArray(new[] { "z", "b", "z", "d" });
            SpcfArrayList<string> remover = SpcfFactory.Instance.CreateArrayList<string>();
            remover.Add("z");
            // RemoveAll drops every occurrence of each element in its argument, not just the
            // first, so both z entries go and the call reports a change.
            Assert.True(twice.RemoveAll(remover));
            Assert.Equal(new[] { "b", "d" }, new List<string>(twice));

            // The stack is last-in first-out: Pop returns the 2 pushed last, and Peek then shows 1
            // without removing it.
            SpcfStack<int> stack = SpcfStack<int>.CreateInstance<int>();
            stack.Push(1);
            stack.Push(2);
            Assert.Equal(2, stack.Pop());
            Assert.Equal(1, stack.Peek());

            // The queue is first-in first-out; after Dequeue takes 1, its iterator walks the rest
            // in insertion order.
            SpcfQueue<int> queue = SpcfFactory.Instance.CreateQueue<int>();
            queue.AddArray(new[] { 1, 2, 3 });
            Assert.Equal(1, queue.Dequeue());
            Assert.Equal(new[] { 2, 3 }, Walk(queue.Iterator));

            SpcfList<int> empty = SpcfFactory.Instance.CreateEmptyList<int>();
            Assert.Equal(0, empty.Size);
            // Equality is by content across list types, so an empty list equals a fresh empty
            // array list.
            Assert.True(empty.Equals(SpcfFactory.Instance.CreateArrayList<int>()));
        }

        [Fact]
        public void HashMapsSetsAndLinkedHashMapsStoreAndFind()
        {
            // Add returns the value the key held before, or the int default 0 when the key was
            // new, so re-adding one returns 1 and stores 11.
            SpcfHashMap<string, int> map = SpcfFactory.Instance.CreateHashMap<string, int>();
            Assert.Equal(0, map.Add("one", 1));
            map.Add("two", 2);
            Assert.Equal(1, map.Add("one", 11));
            Assert.Equal(11, map.GetItem("one"));
            Assert.True(map.ContainsKey("two") && map.ContainsValue(2));
            Assert.Equal(2, map.Remove("two"));
            Assert.Equal(1, map.Size);
            // A null key is rejected with the argument-null exception instead of being looked up.
            Assert.Throws<SpcfArgumentNullException>(() => map.GetItem(null));

            SpcfHashSet<string> set = SpcfFactory.Instance.CreateHashSet<string>();
            // Add reports whether the set changed, so the duplicate returns false and the size is
            // 2 once y is added.
            Assert.True(set.Add("x"));
            Assert.False(set.Add("x"));
            set.Add("y");
            Assert.True(set.Contains("y") && set.Size == 2);

            // The linked map keeps first-insertion order: replacing c's value leaves c at the
            // front, and removing a leaves c then b in the key view, the value view and the pair
            // enumeration alike.
            SpcfLinkedHashMap<string, int> linked = SpcfFactory.Instance.CreateLinkedHashMap<string, int>();
            linked.Add("c", 3);
            linked.Add("a", 1);
            linked.Add("b", 2);
            Assert.Equal(3, linked.Add("c", 30));
            Assert.Equal(1, linked.Remove("a"));
            Assert.Equal(new[] { "c", "b" }, Walk(linked.KeyList.Iterator));
            Assert.Equal(new[] { 30, 2 }, Walk(linked.ValueList.Iterator));
            List<string> pairs = new List<string>();
            foreach (SpcfPair<string, int> p in linked)
                pairs.Add(p.KeyItem + "=" + p.ValueItem);
            Assert.Equal(new[] { "c=30", "b=2" }, pairs);
        }

        [Fact]
        public void TreeMapsAndSetsKeepSortedOrder()
        {
            // Each fruit maps to its length, so removing kiwi returns 4; a later lookup of the
            // missing key yields the int default 0 rather than throwing.
            SpcfTreeMap<string, int> map = SpcfFactory.Instance.CreateTreeMap<string, int>();
            foreach (string k in new[] { "pear", "apple", "fig", "kiwi", "date", "banana" })
                map.Add(k, k.Length);
            Assert.Equal(4, map.Remove("kiwi"));
            Assert.Equal(0, map.GetItem("kiwi"));
            Assert.Equal("apple", map.FirstKey());
            Assert.Equal("pear", map.LastKey());
            // Keys come back in string order and values follow their keys: apple 5, banana 6, date
            // 4, fig 3, pear 4.
            Assert.Equal(new[] { "apple", "banana", "date", "fig", "pear" }, Walk(map.KeyList.Iterator));
            Assert.Equal(new[] { 5, 6, 4, 3, 4 }, Walk(map.ValueList.Iterator));

            // Since 37 and 50 share no factor, (i * 37) % 50 for i from 0 to 49 hits each of 0 to
            // 49 once, giving 50 distinct elements; removing 7 leaves 49. With Descending, First
            // is 49, Last is 0, and the walk must strictly decrease.
            SpcfTreeSet<int> set = SpcfFactory.Instance.CreateTreeSet<int>(new Descending());
            for (int i = 0; i < 50; i++)
                set.Add((i * 37) % 50);
            Assert.True(set.Remove(7));
            Assert.Equal(49, set.First());
            Assert.Equal(0, set.Last());
            List<int> seen = Walk(set.Iterator);
            Assert.Equal(49, seen.Count);
            for (int i = 1; i < seen.Count; i++)
                Assert.True(seen[i - 1] > seen[i]);

            // An iterator that has already returned one element must fail on its next call to Next
            // once the set is changed underneath it.
            ISpcfIterator<int> it = set.Iterator;
            it.Next();
            set.Add(100);
            Assert.Throws<SpcfConcurrentModificationException>(() => it.Next());
        }

        [Fact]
        public void ArraysAndCollectionsUtilitiesWork()
        {
            int[] a = { 5, 3, 9, 1 };
            // Sort works in place; Search on the sorted array returns 2, the index of 5, and a
            // negative value for the absent 4.
            SpcfArraysUtil.Sort(a);
            Assert.Equal(new[] { 1, 3, 5, 9 }, a);
            Assert.Equal(2, SpcfArraysUtil.Search(a, 5));
            Assert.True(SpcfArraysUtil.Search(a, 4) < 0);
            Assert.True(SpcfArraysUtil.Equals(a, new[] { 1, 3, 5, 9 }));
            // A null element is compared without throwing and simply makes the arrays unequal.
            Assert.False(SpcfArraysUtil.Equals(new[] { "a", null }, new[] { "a", "b" }));
            string[] s = new string[5];
            // Fill takes a start and an excluded end, so indices 1 and 2 get x; an end of 6, past
            // the length of 5, throws.
            SpcfArraysUtil.Fill(s, 1, 3, "x");
            Assert.Equal(new[] { null, "x", "x", null, null }, s);
            Assert.Throws<SpcfIndexOutOfBoundsException>(() => SpcfArraysUtil.Fill(s, 2, 6, "y"));
            int[] dest = new int[3];
            // Copies three elements starting at source index 1 of the sorted array, that is 3, 5,
            // 9, into dest from index 0.
            SpcfArraysUtil.Copy(a, 1, dest, 0, 3);
            Assert.Equal(new[] { 3, 5, 9 }, dest);
            // Resize returns a longer array whose extra slot holds the int default 0.
            Assert.Equal(new[] { 1, 3, 5, 9, 0 }, SpcfArraysUtil.Resize(a, 5));

            SpcfArrayList<string> list = SpcfFactory.Instance.CreateArrayList<string>();
            list.AddArray(new[] { "pear", "fig", "apple" });
            SpcfCollectionsUtil.Sort(list);
            Assert.Equal(new[] { "apple", "fig", "pear" }, new List<string>(list));
            Assert.Equal(1, SpcfCollectionsUtil.Search(list, "fig"));
            Assert.Equal(0, SpcfCollectionsUtil.EmptyMap<string, int>().Size);

            // A tree map's key list is a read-only view, so adding through it throws instead of
            // inserting a key.
            SpcfCollection<string> keys = SpcfFactory.Instance.CreateTreeMap<string, int>().KeyList;
            Assert.Throws<SpcfUnsupportedOperationException>(() => keys.Add("k"));
        }

        [Fact]
        public void SetHashCodeCountsANullElement()
        {
            // Adding null must neither throw nor change the hash: the set of a and null hashes
            // exactly as a alone, so null counts as zero.
            SpcfHashSet<string> set = SpcfFactory.Instance.CreateHashSet<string>();
            set.Add("a");
            set.Add(null);
            Assert.Equal("a".GetHashCode(), set.GetHashCode());
        }

        [Fact]
        public void NullValuesAreHashedAndFound()
        {
            // With k mapped to null and j to v, the expected map hash is that of v alone; the null
            // value must hash as zero and still be found by ValueList.Contains.
            SpcfHashMap<string, string> map = SpcfFactory.Instance.CreateHashMap<string, string>();
            map.Add("k", null);
            map.Add("j", "v");
            Assert.Equal("v".GetHashCode(), map.GetHashCode());
            Assert.True(map.ValueList.Contains(null));

            // Two linked maps holding the same key with a null value must produce the same hash
            // code.
            SpcfLinkedHashMap<string, string> linked = SpcfFactory.Instance.CreateLinkedHashMap<string, string>();
            SpcfLinkedHashMap<string, string> twin = SpcfFactory.Instance.CreateLinkedHashMap<string, string>();
            linked.Add("k", null);
            twin.Add("k", null);
            Assert.Equal(twin.GetHashCode(), linked.GetHashCode());

            // As with the set, pushing null onto the stack leaves its hash equal to that of a.
            SpcfStack<string> stack = SpcfStack<string>.CreateInstance<string>();
            stack.Push("a");
            stack.Push(null);
            Assert.Equal("a".GetHashCode(), stack.GetHashCode());
        }

        [Fact]
        public void EqualQueuesHashAlike()
        {
            // Queues with the same elements in the same order must be equal and, as equal objects,
            // must share a hash code.
            SpcfQueue<string> q1 = SpcfFactory.Instance.CreateQueue<string>();
            SpcfQueue<string> q2 = SpcfFactory.Instance.CreateQueue<string>();
            q1.AddArray(new[] { "a", "b" });
            q2.AddArray(new[] { "a", "b" });
            Assert.True(q1.Equals(q2));
            Assert.Equal(q1.GetHashCode(), q2.GetHashCode());
        }

        [Fact]
        public void HashSetChangedAfterLastElementReportsModification()
        {
            // The iterator has already returned both elements, yet an Add afterwards must still
            // make Next throw a concurrent-modification exception instead of reporting no more
            // elements.
            SpcfHashSet<string> set = SpcfFactory.Instance.CreateHashSet<string>();
            set.AddArray(new[] { "a", "b" });
            ISpcfIterator<string> it = set.Iterator;
            it.Next();
            it.Next();
            set.Add("c");
            Assert.Throws<SpcfConcurrentModificationException>(() => it.Next());
        }

        [Fact]
        public void TreeMapKeyListLookupsDoNotDisturbAnIteration()
        {
            // Calling Contains on the key view inside its own foreach must not reset or skip the
            // running iteration, which still yields a, b, c; ContainsAll of the view with itself
            // must also succeed.
            SpcfTreeMap<string, int> map = SpcfFactory.Instance.CreateTreeMap<string, int>();
            map.Add("a", 1);
            map.Add("b", 2);
            map.Add("c", 3);
            SpcfCollection<string> keys = map.KeyList;
            List<string> seen = new List<string>();
            foreach (string k in keys)
            {
                Assert.True(keys.Contains("c"));
                seen.Add(k);
            }
            Assert.Equal(new[] { "a", "b", "c" }, seen);
            Assert.True(keys.ContainsAll(keys));
        }

        [Fact]
        public void SortWithComparatorKeepsEqualElementsInOrder()
        {
            // More than 16 elements, so Array.Sort leaves its (stable) insertion sort.
            string[] words = { "bb", "a2", "cc", "a1", "dd", "x", "ee", "ff", "y", "gg", "hh", "ii", "jj", "kk", "ll", "mm", "nn", "oo", "z" };
            // ByLength ties all strings of one length, so a stable sort puts the three one-letter
            // words first in input order x, y, z and keeps the two-letter words in input order, a2
            // still before a1. The array sort and the list sort must both give this.
            string[] expected = { "x", "y", "z", "bb", "a2", "cc", "a1", "dd", "ee", "ff", "gg", "hh", "ii", "jj", "kk", "ll", "mm", "nn", "oo" };
            SpcfArrayList<string> list = SpcfFactory.Instance.CreateArrayList<string>();
            list.AddArray(words);
            SpcfArraysUtil.Sort(words, new ByLength());
            Assert.Equal(expected, words);
            SpcfCollectionsUtil.Sort(list, new ByLength());
            Assert.Equal(expected, new List<string>(list));
        }
    }
}
