/*
 * Static conversion helpers with no shared state: line endings normalized to CRLF, characters
 * mapped to bytes one-for-one and back, bytes rendered as uppercase hex or eight-digit binary,
 * numbers parsed with a fallback, and booleans mapped to and from words. The single-byte overloads
 * do the per-byte work, and the string and array overloads loop over the input and join the
 * results. Parsing helpers catch every exception and return a caller-given default or the text
 * "Error" instead of throwing.
 */
using System;
using System.Text.RegularExpressions;

namespace DRADAVAN
{
    public class Conv
    {
        /// <summary>
        /// Drops every CR and turns every LF into CRLF. Each pass finds the next CR and LF from
        /// wrkStart, copies text up to whichever comes first, and emits CRLF only for an LF. So
        /// "a\r\nb" comes back unchanged, "a\nb" becomes "a\r\nb" and "a\rb" becomes "ab"; an empty
        /// string returns empty.
        /// </summary>
        public static string LF_to_CRLF( string theString )
        {
            string wrkString = "";
            int wrkCR;
            int wrkLF;
            int wrkStart;
            int wrkLen = theString.Length;
            wrkString = "";
            wrkStart = 0;
            while( true )
            {
                wrkCR = theString.IndexOf( '\r', wrkStart);
                wrkLF = theString.IndexOf('\n', wrkStart);
                if( wrkCR < 0 )
                {
                    if( wrkLF < 0 )
                    {
                        wrkString = wrkString + theString.Substring(wrkStart);
                        break;
                    }
                    else
                    {
                        wrkString = wrkString + theString.Substring(wrkStart, wrkLF - wrkStart) + "\r\n";
                        wrkStart = wrkLF + 1;
                    }
                }
                else
                {
                    if (wrkLF < 0)
                    {
                        wrkString = wrkString + theString.Substring(wrkStart, wrkCR - wrkStart);
                        wrkStart = wrkCR + 1;
                    }
                    else if (wrkLF < wrkCR)
                    {
                        wrkString = wrkString + theString.Substring(wrkStart, wrkLF - wrkStart) + "\r\n";
                        wrkStart = wrkLF + 1;
                    }
                    else
                    {
                        wrkString = wrkString + theString.Substring(wrkStart, wrkCR - wrkStart);
                        wrkStart = wrkCR + 1;
                    }
                }
                if( wrkStart >= wrkLen )
                {
                    break;
                }
            }
            return wrkString;
        }

        /// <summary>
        /// Maps each character to the byte with the same code. A character above 255 makes
        /// System.Convert.ToByte throw an OverflowException, which is not caught;
        /// ConvertToString(byte[]) reverses the mapping.
        /// </summary>
        public static byte[] ConvertToBytes( string theString )
        {
            int wrkLen = theString.Length;
            byte[] wrkBytes = new byte[wrkLen];
            char wrkByteChar;
            for( int k=0; k < wrkLen; k++)
            {
                wrkByteChar = System.Convert.ToChar(theString.Substring(k,1));
                wrkBytes[k] = System.Convert.ToByte(wrkByteChar);
            }
            return wrkBytes;
        }

        public static string ConvertToString(byte[] theBytes)
        {
            string wrkString = "";
            int wrkLen = theBytes.Length;
            for ( int k = 0; k < wrkLen; k++ )
            {
                wrkString = wrkString + ConvertToString(theBytes[k]);
            }
            return wrkString;
        }

        public static string ConvertToString(byte theByte)
        {
            char wrkChar = System.Convert.ToChar(theByte);
            string wrkString = System.Convert.ToString(wrkChar);
            return wrkString;
        }

        /// <summary>
        /// Gives two uppercase hex digits per character with no separator, e.g. "AZ" gives "415A".
        /// The byte cast keeps only the low eight bits, so characters above 255 lose their high
        /// bits.
        /// </summary>
        public static string ConvertToHex( string theString )
        {
            string wrkString = "";
            char[] wrkCharArray = new char[10];
            byte wrkByte;
            for( int k=0; k < theString.Length; k++ )
            {
                wrkCharArray = theString.ToCharArray(k, 1);
                wrkByte = (byte)wrkCharArray[0];
                wrkString += ConvertToHex(wrkByte);
            }
            return wrkString;
        }

        /// <summary>
        /// Looks up the high and low four bits in the digit table, so 0xA7 gives "A7" and 5 gives
        /// "05".
        /// </summary>
        public static string ConvertToHex( byte theByte )
        {
            int wrkHighOrder;
            int wrkLowerOrder;
            string wrkString = "";
            wrkHighOrder = (theByte & 0xF0) >> 4;
            wrkLowerOrder = theByte & 0x0F;
            wrkString += "0123456789ABCDEF".Substring(wrkHighOrder, 1);
            wrkString += "0123456789ABCDEF".Substring(wrkLowerOrder, 1);
            return wrkString;
        }
        /// <summary>
        /// Joins each byte's eight-digit form with spaces, e.g. {5, 255} gives "00000101 11111111";
        /// an empty array gives empty text.
        /// </summary>
        public static string ConvertToBinary( byte[] theBytes )
        {
            string wrkOutputString = "";
            for( int k = 0; k < theBytes.Length; k++ )
            {
                if( wrkOutputString.Length > 0 )
                {
                    wrkOutputString += " ";
                }
                wrkOutputString +=  ConvertToBinary( theBytes[k] );
            }
            return wrkOutputString;
        }

        /// <summary>
        /// Shifts a one-bit mask from 0x80 down to 0x01, so the output is always eight digits with
        /// leading zeros kept.
        /// </summary>
        public static string ConvertToBinary( byte theByte )
        {
            string wrkOutputString = "";
            byte wrkMask = 0x80;
            for( int k = 7; k >= 0; k-- )
            {
                if( (wrkMask & theByte) != 0 )
                {
                    wrkOutputString += "1";
                }
                else
                {
                    wrkOutputString += "0";
                }
                wrkMask >>= 1;
            }
            return wrkOutputString;
        }
        /// <summary>
        /// Gives two hex digits per byte joined by spaces, e.g. {10, 255} gives "0A FF".
        /// </summary>
        public static string ConvertToHex( byte[] theBytes )
        {
            string wrkOutputString = "";
            for( int k = theBytes.GetLowerBound(0); k <= theBytes.GetUpperBound(0); k++ )
            {
                if( wrkOutputString.Length > 0 )
                {
                    wrkOutputString += " ";
                }
                wrkOutputString +=  ConvertToHex( theBytes[k] );
            }
            return wrkOutputString;
        }

        /// <summary>
        /// Reads base-16 text as a 64-bit integer, e.g. "FF" gives "255". Sixteen digits with the
        /// top bit set read as negative, so "FFFFFFFFFFFFFFFF" gives "-1". Any failure returns the
        /// word "Error".
        /// </summary>
        public static string HexToDecimal( string theHex )
        {
            string wrkDecString;
            try
            {
                long wrkInt = System.Convert.ToInt64(theHex, 16);
                wrkDecString = string.Format("{0:d}", wrkInt);
            }
            catch
            {
                wrkDecString = "Error";
            }
            return wrkDecString;
        }

        /// <summary>
        /// Formats the value as "0x" plus uppercase hex of at least eight digits, e.g. "255" gives
        /// "0x000000FF", while "-1" gives sixteen F digits. Failure returns "Error".
        /// </summary>
        public static string DecimalToHex( string theDec )
        {
            string wrkHexString;
            try
            {
                long wrkInt = System.Convert.ToInt64(theDec);
                wrkHexString = String.Format("0x{0:X8}", wrkInt);
            }
            catch
            {
                wrkHexString = "Error";
            }
            return wrkHexString;
        }

        /// <summary>
        /// Returns theDefault when parsing throws, e.g. ("12x", 7) gives 7, and an Int32 overflow
        /// does the same. System.Convert turns a null string into 0 without throwing, so null
        /// yields 0, not theDefault.
        /// </summary>
        public static int StringToInt32( string theNumericString, int theDefault=0 )
        {
           int wrkInt;
            try
            {
                wrkInt = System.Convert.ToInt32(theNumericString);
            }
            catch
            {
                wrkInt = theDefault;
            }
            return wrkInt;
        }

        public static Int16 StringToInt16( string theNumericString, Int16 theDefault=0 )
        {
            Int16 wrkInt;
            try
            {
                wrkInt = System.Convert.ToInt16(theNumericString);
            }
            catch
            {
                wrkInt = theDefault;
            }
            return wrkInt;
        }

        public static Int64 StringToInt64( string theNumericString, Int64 theDefault=0 )
        {
            Int64 wrkInt;
            try
            {
                wrkInt = System.Convert.ToInt64(theNumericString);
            }
            catch
            {
                wrkInt = theDefault;
            }
            return wrkInt;
        }

        /// <summary>
        /// Follows the same fallback rule. The decimal separator comes from the current culture, so
        /// "1.5" may not parse the same everywhere.
        /// </summary>
        public static double StringToDouble(string theNumericString, double theDefault = 0)
        {
            double wrkDouble;
            try
            {
                wrkDouble = System.Convert.ToDouble(theNumericString);
            }
            catch
            {
                wrkDouble = theDefault;
            }
            return wrkDouble;
        }

        /// <summary>
        /// Uppercases the first character and lowercases the rest of each run of word characters,
        /// e.g. "hello WORLD-x" gives "Hello World-X". Matches come from the original string, and
        /// each rewrite is spliced back at the same index, which relies on every word keeping its
        /// length.
        /// </summary>
        public static string CamelCase(string theString)
        {
            string wrkString = theString;
            string wrkPattern = @"\w+";
            MatchCollection wrkMatches = Regex.Matches(theString, wrkPattern);
            for( int k = 0; k < wrkMatches.Count; k++ )
            {
                Match wrkMatch = wrkMatches[k];
                string wrkValue = wrkMatch.Value;
                string wrkFirst = wrkValue.Substring(0, 1).ToUpper();
                string wrkRest = wrkValue.Substring(1).ToLower();
                wrkValue = wrkFirst + wrkRest;
                int wrkStart = wrkMatch.Index;
                int wrkLen = wrkMatch.Length;
                if( wrkStart > 0 )
                {
                    wrkString = wrkString.Substring(0, wrkStart) + wrkValue + wrkString.Substring(wrkStart + wrkLen);
                }
                else
                {
                    wrkString = wrkValue + wrkString.Substring(wrkStart + wrkLen);
                }
            }
            return wrkString;
        }
        public static string ConvertToString(bool theBoolean, string theTrueValue = "YES", string theFalseValue = "NO")
        {
            string wrkString = "";
            if (theBoolean)
                wrkString = theTrueValue;
            else wrkString = theFalseValue;
            return wrkString;
        }

        /// <summary>
        /// Splits both lists on commas, semicolons or spaces and compares exactly and
        /// case-sensitively, so "yes" falls back to theDefaultValue. The false list is checked
        /// last, so a word in both lists yields false.
        /// </summary>
        public static bool ConvertToBoolean(string theString, bool theDefaultValue=false, string theTrueValues = "YES,TRUE,1", string theFalseValues="NO,FALSE,0")
        {
            bool wrkBool = theDefaultValue;
            char[] wrkSplitters = new char[3] { ',', ';', ' ' };
            string[] wrkTrueSet = theTrueValues.Split(wrkSplitters);
            string[] wrkFalseSet = theFalseValues.Split(wrkSplitters);
            for( int k = wrkTrueSet.GetLowerBound(0); k <=  wrkTrueSet.GetUpperBound(0); k++ ) 
                if( theString == wrkTrueSet[k] )
                    wrkBool = true;
            for( int k = wrkFalseSet.GetLowerBound(0); k <=  wrkFalseSet.GetUpperBound(0); k++ ) 
                if( theString == wrkFalseSet[k] )
                    wrkBool = false;
            return wrkBool;
        }

        /// <summary>
        /// Null stays null, and a theLength of zero or below leaves the text whole. Otherwise at
        /// most theLength characters remain, e.g. ("abcdef", 3) gives "abc".
        /// </summary>
        public static string Truncate( string theString, int theLength )
        {
            string wrk = null;
            if( theString == null )
                wrk = null;
            else if( theLength <= 0 )
                wrk = theString;
            else if( theString.Length <= theLength )
                wrk = theString;
            else wrk = theString.Substring(0, theLength);
            return wrk;
        }

    
    }
}
