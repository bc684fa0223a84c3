/*
 * Uses xUnit facts to check the general helpers: type-relation queries, first-wins DistinctBy,
 * appending through IList, element-wise deep copy, null-tolerant equality, and walking exception
 * chains. Each fact builds its own inputs and asserts the exact output, so the expected values
 * record ordering and formatting rules as well as results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyleLio.Extensions;
using Xunit;

namespace SyleLio.Extensions.Tests
{
    public class GeneralExtensionsTests
    {
        /// <summary>
        /// A minimal ICloneable whose Clone builds a new instance. This lets DeepCopy be checked
        /// both for equal values and for distinct references.
        /// </summary>
        private class Box : ICloneable
        {
            public int Value;

            public object Clone()
            {
                return new Box { Value = Value };
            }
        }

        [Fact]
        public void TypeChecks()
        {
            Assert.True(typeof(List<int>).Implements(typeof(IList<int>)));
            Assert.True(typeof(ArgumentNullException).IsClassOrSubclassOf(typeof(ArgumentException)));
            // A type counts as matching itself, not only its subclasses. The next assertion shows
            // that a base type never matches a type derived from it.
            Assert.True(typeof(string).IsClassOrSubclassOf(typeof(string)));
            Assert.False(typeof(Exception).IsClassOrSubclassOf(typeof(ArgumentException)));
        }

        [Fact]
        public void DistinctByKeepsFirstOfEachKey()
        {
            var words = new[] { "apple", "banana", "avocado", "blueberry", "cherry" };
            // The key is the first letter. "avocado" and "blueberry" repeat keys already seen, so
            // they drop out, and the items that remain keep their input order.
            Assert.Equal(new[] { "apple", "banana", "cherry" }, GeneralExtensions.DistinctBy(words, w => w[0]));
        }

        [Fact]
        public void AddManyAppends()
        {
            IList<int> list = new List<int> { 1 };
            list.AddMany(new[] { 2, 3 });
            Assert.Equal(new[] { 1, 2, 3 }, list);
        }

        [Fact]
        public void DeepCopyClonesEachElement()
        {
            var source = new[] { new Box { Value = 1 }, new Box { Value = 2 } };
            var copy = source.DeepCopy();
            Assert.Equal(new[] { 1, 2 }, copy.Select(b => b.Value));
            Assert.NotSame(source[0], copy[0]);
        }

        [Fact]
        public void AllElementsEqualIgnoresNulls()
        {
            // Nulls are skipped, so the two non-null "a" values make the whole array count as
            // equal.
            Assert.True(new[] { null, "a", null, "a" }.AllElementsEqualC());
            Assert.False(new[] { "a", "b" }.AllElementsEqualC());
        }

        [Fact]
        public void ExceptionReportsFollowTheInnerChain()
        {
            var ex = new InvalidOperationException("outer", new Exception("inner"));
            // Messages run from outer to inner, and each one is followed by a newline, including
            // the last.
            Assert.Equal("outer" + Environment.NewLine + "inner" + Environment.NewLine, ex.GetAllMessages());
            var traces = ex.GetAllStackTraces().ToList();
            Assert.Equal(2, traces.Count);
            // Each trace entry is the full ToString of one exception, outermost first.
            Assert.Equal(ex.InnerException.ToString(), traces[1]);
        }

        [Fact]
        public void ExceptionReportsListEachAggregateInnerOnce()
        {
            var agg = new AggregateException(new Exception("a"), new Exception("b", new Exception("c")));
            var lines = agg.GetAllMessages().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // An AggregateException's first inner exception is also its InnerException. The
            // expected lines list "a" only once, then "b" followed by its own inner "c".
            Assert.Equal(new[] { agg.Message, "a", "b", "c" }, lines);
            Assert.Equal(4, agg.GetAllStackTraces().Count());
        }
    }
}
