/*
 * Checks TallyTable.AddTally. A new key takes the item's span and count. A repeated key adds the
 * item's span but raises the count by one, not by the item's 7.
 */
using System;
using DRADAVAN;
using Xunit;

namespace DRADAVAN.Tests
{
    public class TallyTableTests
    {
        // AddTally, indexer, Keys, Remove
        [Fact]
        public void AddTally_AddsNewKeyThenAddsSpanAndCountsOneMore()
        {
            TallyTable wrkTable = new TallyTable();
            TallyItem wrkFirst = new TallyItem(TimeSpan.FromMinutes(10), 3);
            wrkTable.AddTally("K1ABC", wrkFirst);
            Assert.Equal(TimeSpan.FromMinutes(10), wrkTable["K1ABC"].Span);
            Assert.Equal(3, wrkTable["K1ABC"].Count);

            wrkTable.AddTally("K1ABC", new TallyItem(TimeSpan.FromMinutes(5), 7));
            Assert.Equal(TimeSpan.FromMinutes(15), wrkTable["K1ABC"].Span);
            Assert.Equal(4, wrkTable["K1ABC"].Count);
            // The first item passed in still reads 3 after the second add.
            Assert.Equal(3, wrkFirst.Count);

            Assert.Equal(new[] { "K1ABC" }, wrkTable.Keys);
            wrkTable.Remove("K1ABC");
            Assert.Empty(wrkTable.Keys);
        }
    }
}
