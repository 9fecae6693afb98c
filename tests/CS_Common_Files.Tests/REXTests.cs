/*
 * Unit tests for the REX helpers: regex groups and tokens, positions within text, file-name
 * correction, and string edits that tolerate out-of-range positions and null input.
 */
using System.Text.RegularExpressions;
using DRADAVAN;
using Xunit;

namespace DRADAVAN.Tests
{
    public class REXTests
    {
        // Groups and tokens
        [Fact]
        public void GroupsAndTokens_ComeOutInOrder()
        {
            Match wrkMatch = Regex.Match("K1ABC 599", @"(\w+) (\d+)");
            Assert.Equal(new[] { "K1ABC 599", "K1ABC", "599" }, REX.GetGroups(ref wrkMatch));
            string wrkLine = "a bb  ccc";
            Match[] wrkTokens = REX.GetTokens(ref wrkLine);
            // Tokens are runs of non-space text. In "a bb  ccc" they start at 0, 2 and 6, and the
            // double space produces no empty token.
            Assert.Equal(new[] { 0, 2, 6 }, System.Array.ConvertAll(wrkTokens, m => m.Index));
            Assert.Equal(new[] { "a", "bb", "ccc" }, REX.GetTokenStrings(ref wrkLine));
            string wrkDigits = "a1 b22";
            Assert.Equal(new[] { "1", "22" }, REX.GetTokenStrings(ref wrkDigits, @"(\d+)"));
        }

        // Position in text
        [Fact]
        public void Positions_GiveLineTokenAndOffset()
        {
            string wrkText = "one two\nthree four five\nsix";
            // "four" starts at index 14, so position 15 falls on its second character.
            int wrkPosition = wrkText.IndexOf("four") + 1;
            Assert.Equal(1, REX.GetLineNr(ref wrkText, wrkPosition));
            Assert.Equal(new[] { 1, 1 }, REX.GetTokenNr_Offset(ref wrkText, wrkPosition));
            Assert.Equal(new[] { 1, 1, 1 }, REX.GetLineNr_TokenNr_Offset(ref wrkText, wrkPosition));
            Assert.Equal(new[] { 0, 0, 0 }, REX.GetLineNr_TokenNr_Offset(ref wrkText, 0));
            Assert.Equal(new[] { -1, -1 }, REX.GetTokenNr_Offset(ref wrkText, -1));
        }

        // Correct_Filename
        [Fact]
        public void Correct_Filename_MarksBadCharactersAndFoldsUnderscores()
        {
            // Each character not allowed in a file name becomes "!", and a run of two underscores
            // folds to one.
            Assert.Equal("a!b!c_d.txt", REX.Correct_Filename("a/b\"c__d.txt"));
            Assert.Equal("log!", REX.Correct_Filename("log\t"));
            Assert.Equal("a!b!c!d!e!f!g!h", REX.Correct_Filename("a:b?c*d|e<f>g\\h"));
        }

        // StringInsert, StringReplace, StringRemove
        [Fact]
        public void StringEdits_HandleNullAndPositionsPastTheEnd()
        {
            Assert.Equal("aXbc", REX.StringInsert("abc", "X", 1));
            // A position past the end appends and a negative one prepends. Null text is taken as
            // empty, and a null insert leaves the text unchanged.
            Assert.Equal("abcX", REX.StringInsert("abc", "X", 9));
            Assert.Equal("Xabc", REX.StringInsert("abc", "X", -2));
            Assert.Equal("X", REX.StringInsert(null, "X", 1));
            Assert.Equal("abc", REX.StringInsert("abc", null, 1));

            Assert.Equal("aXYdef", REX.StringReplace("abcdef", "XY", 1, 2));
            // A length running past the end cuts to the end of the text. A start past the end
            // changes nothing, and null text gives an empty string.
            Assert.Equal("abcdX", REX.StringReplace("abcdef", "X", 4, 5));
            Assert.Equal("abc", REX.StringReplace("abc", "X", 5, 1));
            Assert.Equal("", REX.StringReplace(null, "X", 0, 1));

            Assert.Equal("adef", REX.StringRemove("abcdef", 1, 2));
            Assert.Equal("a", REX.StringRemove("abc", 1, 9));
            Assert.Equal("abc", REX.StringRemove("abc", 5, 1));
            Assert.Equal("", REX.StringRemove(null, 0, 1));
        }

        // InsertEscapeSequence
        [Fact]
        public void InsertEscapeSequence_EscapesRegexCharacters()
        {
            // Parentheses and the asterisk gain a backslash, and null stays null.
            Assert.Equal("a.b\\(c\\)\\*", REX.InsertEscapeSequence("a.b(c)*"));
            Assert.Null(REX.InsertEscapeSequence(null));
        }
    }
}
