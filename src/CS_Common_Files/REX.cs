/*
 * Static regex and string helpers: pulling group values, locating a character position as a line
 * number plus a token number and offset, splitting text into tokens, making text usable as a
 * filename, clamped insert, replace and remove, and escaping regex metacharacters.
 * GetLineNr_TokenNr_Offset combines GetLineNr and GetTokenNr_Offset, and GetTokenStrings builds on
 * GetTokens.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace DRADAVAN
{
    public class REX
    {
        /// <summary>
        /// Index 0 holds the whole match and later entries hold the capture groups in order; a
        /// group that did not take part gives an empty string.
        /// </summary>
        public static string[] GetGroups(ref Match theMatch)
        {
            int wrkGroupsCount = theMatch.Groups.Count;
            string[] wrkGroups = new string[wrkGroupsCount];
            for( int k = 0; k < wrkGroupsCount; k++ )
            {
                wrkGroups[k] = theMatch.Groups[k].Value;
            }
            return wrkGroups;
        }
        public static int GetLineNr( ref string theString, int thePosition )
        {
            int wrkLineNr = 0;
            string pattern = "\n";
            Regex lineRex = new Regex(pattern, RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            // In right-to-left mode the search covers only text before thePosition, so the count
            // of newlines is the zero-based line number. In "ab\ncd", position 4 gives 1, and a
            // newline counts as part of the line it ends.
            MatchCollection nlmatches = lineRex.Matches(theString, thePosition);
            int wrkLineCount = nlmatches.Count;
            wrkLineNr = wrkLineCount;
            return wrkLineNr;
        }

        public static int[] GetTokenNr_Offset(ref string theString, int thePosition, string theWhiteSpace = "\\s*", string theTokenPattern = "\\S+")
        {
            int[] wrkTokenNr_Offset = new int[2] { -1, -1 };    // Token number (zero based) and Token/word offset (zero based)
            string wrkLine = "";
            int wrkLineNr_Start = 0;
            int wrkOffset = 0;
            // A negative position returns {-1, -1}.
            if (thePosition < 0)
                return wrkTokenNr_Offset;
            string pattern = "\n";
            Regex lineRex = new Regex(pattern, RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            // Finds the last newline before thePosition. The line text runs from just after it to
            // the end of the whole string, and wrkOffset becomes the column.
            Match nlmatch = lineRex.Match(theString, thePosition);
            if (nlmatch.Success)
            {
                wrkLineNr_Start = nlmatch.Index + 1;
                wrkLine = theString.Substring(wrkLineNr_Start);
                wrkOffset = thePosition - wrkLineNr_Start;
            }
            else
            {
                wrkLine = theString;
                wrkOffset = thePosition;
            }
            pattern = theTokenPattern;
            Regex tokens = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            int wrkTokenNr = 0;
            // Right-to-left matching from the column collects the tokens to its left, the first
            // being the one nearest the column, possibly cut short at it. For the line "foo bar"
            // and column 5 the matches are "b" at 4 and "foo", giving token 1, offset 5 - 4 = 1.
            // No tokens gives {0, 0}.
            MatchCollection wrkMatches = tokens.Matches(wrkLine, wrkOffset);
            if( wrkMatches.Count == 0 )
            {
                wrkTokenNr_Offset[0] = 0;
                wrkTokenNr_Offset[1] = 0;
            }
            else
            {
                int wrkStart = wrkMatches[0].Index;
                wrkTokenNr = wrkMatches.Count;
                wrkTokenNr_Offset[0] = wrkTokenNr - 1;
                wrkTokenNr_Offset[1] = wrkOffset - wrkStart;
            }
            return wrkTokenNr_Offset;
        }

        /// <summary>
        /// Returns {line, token, offset}. For "ab\ncd ef" at position 7 the line is 1 and the
        /// column is 4 in "cd ef"; the matches are "e" and "cd", so the result is {1, 1, 1}.
        /// </summary>
        public static int[] GetLineNr_TokenNr_Offset(ref string theString, int thePosition)
        {
            int[] wrkArray = new int[3] { -1, -1, -1 };
            wrkArray[0] = REX.GetLineNr(ref theString, thePosition);
            int[] wrkTokenOffsetArray = REX.GetTokenNr_Offset(ref theString, thePosition);
            wrkArray[1] = wrkTokenOffsetArray[0];
            wrkArray[2] = wrkTokenOffsetArray[1];
            return wrkArray;
        }

        /// <summary>
        /// Copies the matches into a fixed-length array; the default pattern captures each run of
        /// non-whitespace.
        /// </summary>
        public static Match[] GetTokens(ref string theLine, string theTokenPattern = "(\\S+)")
        {
            Match[] wrkMatches = null;
            Regex barewords = new Regex(theTokenPattern, RegexOptions.IgnoreCase);
            MatchCollection lineMatches = barewords.Matches(theLine);
            int wrkMatchesCount = lineMatches.Count;
            wrkMatches = new Match[wrkMatchesCount];
            for (int k = 0; k < wrkMatchesCount; k++)
            {
                wrkMatches[k] = lineMatches[k];
            }
            return wrkMatches;
        }
        public static string[] GetTokenStrings( ref string theLine, string theTokenPattern="(\\S+)")
        {
            Match[] wrkMatches = REX.GetTokens(ref theLine, theTokenPattern);
            int wrkCount = wrkMatches.Count();
            string[] wrkStrings = new string[wrkCount];
            for( int k= wrkStrings.GetLowerBound(0); k <= wrkStrings.GetUpperBound(0); k++ )
                wrkStrings[k] = wrkMatches[k].ToString();
            return wrkStrings;
        }

        /// <summary>
        /// Replaces every character outside the listed set with "!", e.g. "a/b:c" gives "a!b!c". It
        /// then collapses double underscores in one left-to-right pass, so "___" and "____" both
        /// become "__".
        /// </summary>
        public static string Correct_Filename(string theString)
        {
            string wrkString = theString;
             for (int k = 0; k < wrkString.Length; k++)
            {
                string wrkSub = wrkString.Substring(k, 1);
                int wrkIndex = " ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789~`!@#$%^&()_-+={[}];,.".IndexOf(wrkSub);
                if (wrkIndex < 0)
                {
                    if (k < wrkString.Length - 1)
                        wrkString = wrkString.Substring(0, k) + "!" + wrkString.Substring(k + 1);
                    else wrkString = wrkString.Substring(0, k) + "!";
                }
            }
            string theFindText = "__";
            string theReplaceText = "_";
            wrkString = System.Text.RegularExpressions.Regex.Replace(wrkString, theFindText, theReplaceText, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
 
            return wrkString;
        }

        // StringInsert
        public static string StringInsert( string theTarget, string theSource, int thePosition )
        {
            string wrkString = "";
            // A negative position is treated as 0. A null source returns the target and a null
            // target returns the source; otherwise a position at or past the end appends, and
            // ("abc", "X", 1) gives "aXbc".
            int wrkPosition = thePosition >= 0 ? thePosition : 0;

            if( theSource == null )
                // Target = Target
                wrkString = theTarget;
            else if( theTarget == null )
                // Target = Source
                wrkString = theSource;
            else if( wrkPosition >= theTarget.Length )
                wrkString = theTarget + theSource;
            else if( wrkPosition <= 0 )
                wrkString = theSource + theTarget;
            else wrkString = theTarget.Substring(0, wrkPosition) + theSource + theTarget.Substring(wrkPosition);
            return wrkString;
        }

        //StringReplace
        public static string StringReplace( string theTarget, string theSource, int theIndex, int theLength )
        {
            string wrkString = "";
            // Negative index and length are clamped to 0. A null target gives "", an index at or
            // past the end leaves the target unchanged, and a span reaching the end replaces the
            // whole tail. ("abcdef", "XY", 2, 2) gives "abXYef", and a null source concatenates as
            // empty, which removes the span.
            int wrkLength = theLength >= 0 ? theLength : 0;  // normalize params
            int wrkIndex = theIndex >= 0 ? theIndex : 0;
            if( theTarget == null )
                wrkString = "";
            else if( wrkIndex >= theTarget.Length )
                wrkString = theTarget;
            else if( wrkIndex < 0 )
                wrkString = theTarget;
            else if( wrkIndex + wrkLength >= theTarget.Length )
                wrkString = theTarget.Substring(0, wrkIndex) + theSource;
            else
                wrkString = theTarget.Substring(0, wrkIndex) + theSource + theTarget.Substring(wrkIndex + wrkLength);
            return wrkString;
        }

        //StringRemove
        public static string StringRemove( string thetarget, int theIndex, int theLength )
        {
            string wrkString = "";
            int wrkLength = theLength >= 0 ? theLength : 0;  // normalize params
            int wrkIndex = theIndex >= 0 ? theIndex : 0;
            if (thetarget == null)
                wrkString = "";
            else if (wrkIndex >= thetarget.Length)
                wrkString = thetarget;
            else if (wrkIndex < 0)
                wrkString = thetarget;
            else if (wrkIndex + wrkLength >= thetarget.Length)
                wrkString = thetarget.Substring(0, wrkIndex);
            else
                wrkString = thetarget.Substring(0, wrkIndex) + thetarget.Substring(wrkIndex + wrkLength);
            return wrkString;
        }

        /// <summary>
        /// Puts a backslash before each character found in theEscapeSequenceCharacters, e.g. "1+1"
        /// gives "1\+1". Characters absent from the default set, such as ".", are left as they are,
        /// and null input returns null.
        /// </summary>
        public static string InsertEscapeSequence(string theSource, string theEscapeSequenceCharacters = "$^{[(|)*+?\\")
        {
            string wrkString = "";
            if (theSource == null)
                wrkString = theSource;
            else
            {
                for (int k = 0; k < theSource.Length; k++)
                {
                    string wrkSub = theSource.Substring(k, 1);
                    if (theEscapeSequenceCharacters.Contains(wrkSub))
                        wrkString = wrkString + "\\" + wrkSub;
                    else wrkString = wrkString + wrkSub;
                }
            }
            return wrkString;
        }
    }
}
