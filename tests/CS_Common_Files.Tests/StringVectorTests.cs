/*
 * Checks that ToString writes each element as [index]=value inside braces, including empty
 * elements.
 */
using DRADAVAN;
using Xunit;

namespace DRADAVAN.Tests
{
    public class StringVectorTests
    {
        // ToString
        [Fact]
        public void ToString_ListsEachElementWithItsIndex()
        {
            Assert.Equal("{[0]=a,[1]=b}", new StringVector("a", "b").ToString());
            Assert.Equal("{[0]=,[1]=}", new StringVector(2).ToString());
        }
    }
}
