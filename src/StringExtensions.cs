/*
 * Helpers for strings, chars and byte arrays: a case-insensitive substring test, a hex MD5 digest,
 * integer parsing, ASCII conversions, hex dumps and XML character scrubbing. The methods share no
 * state except the compiled regex behind RemoveInvalidXMLChars. GetString reads a zero-terminated
 * byte buffer up to its first zero byte, and the fixed-length ToBytes writes a zero byte after a
 * shorter string, so a padded buffer reads back as the original text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SyleLio.Extensions
{
    public static class StringExtensions
    {
        public static bool IsWhiteSpaceExtended(this Char c)
        {
            return Char.IsWhiteSpace(c) || c.Equals('\n') || c.Equals('\r') || c.Equals('\t');
        }

        public static bool Contains(this String source, String value, StringComparison comparisonType)
        {
            // An empty value is found at index 0, so it always returns true.
            return source.IndexOf(value, comparisonType) >= 0;
        }

        public static String GetMD5Hash(this String password)
        {
            // ASCII encoding turns each non-ASCII character into '?' before hashing, so texts that
            // differ only in those characters give the same digest.
            var bytes = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(password));

            var sb = new StringBuilder();
            // Two uppercase hex digits per byte, so the 16-byte digest becomes 32 characters.
            foreach (var b in bytes) sb.Append(b.ToString("X2"));

            return sb.ToString();
        }

        public static bool IsNumber(this String str)
        {
            int temp;
            // TryParse uses the current culture and accepts surrounding whitespace and a leading
            // sign; null, overflow past Int32 or a decimal point gives false.
            return Int32.TryParse(str, out temp);
        }
        public static String GetString(this Byte[] abytInput)
        {
            StringBuilder sbResult = new StringBuilder();

            foreach (Byte bytChar in abytInput)
            {
                if (bytChar == 0)
                {
                    break;
                }
                // Each byte is cast straight to a char, so bytes 0x80 to 0xFF become U+0080 to
                // U+00FF rather than '?'.
                sbResult.Append((char)bytChar);
            }
            return sbResult.ToString();
        }
        /// <summary>
        /// Converts the string to its ASCII bytes
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public static Byte[] ToBytes(this String strInput)
        {
            return Encoding.ASCII.GetBytes(strInput);
        }
        /// <summary>
        /// Example: "ABCDEF" with Length 4 gives 41 42 43 44; "AB" with Length 5 gives 41 42 00 AA
        /// AA; equal lengths give the plain ASCII bytes.
        /// </summary>
        public static Byte[] ToBytes(this String strInput, Int32 Length)
        {
            //Make sure the new string & byte array are the length we want
            if (strInput.Length > Length)
            {
                //To long, swap it out
                strInput = strInput.Substring(0, Length);
            }
            else if (strInput.Length < Length)
            {
                Byte[] abytDest = new Byte[Length];
                // ASCII gives one byte per character, so the string length is also its byte count.
                Array.Copy(Encoding.ASCII.GetBytes(strInput), abytDest, strInput.Length);
                //Pad the rest with 0xAA, keeping a zero byte right after the string
                if (abytDest.Length > strInput.Length + 1)
                {
                    for (int i = strInput.Length + 1; i < Length; i++)
                    {
                        abytDest[i] = 0xAA;
                    }
                }
                return abytDest;
            }//Else they were equal from the start; do nothing

            return Encoding.ASCII.GetBytes(strInput);
        }

        /// <summary>
        /// From StackOverflow: http://stackoverflow.com/questions/629298/define-an-extension-method-for-listint-containing-ints
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>

        public static string ToDebugString(this IEnumerable<byte> bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var b in bytes)
            {
                sb.Append(b.ToString("X2") + " ");
            }
            return sb.ToString().Trim();
        }

        public static string ToDebugString16W(this IEnumerable<byte> bytes)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;
            foreach (var b in bytes)
            {
                sb.Append(b.ToString("X2") + " ");
                // The post-increment is true once count was 15, so a line break follows every 16th
                // byte; each row keeps its trailing space before the break.
                if (count++ > 14)
                {
                    count = 0;
                    sb.AppendLine();
                }
            }
            return sb.ToString().Trim();
        }

        public static string ToDebugString16WLabelled(this IEnumerable<byte> bytes)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;
            int total = 0;
            foreach (var b in bytes)
            {
                if (count == 0)
                    sb.Append(total.ToString("X8") + ": ");
                sb.Append(b.ToString("X2") + " ");
                total++;
                if (count++ > 14)
                {
                    count = 0;
                    sb.AppendLine();
                }
            }
            return sb.ToString().Trim();
        }


        /// From STACKOVERFLOW
        /// <summary>
        /// This method removes invalid XML chareacters from
        /// the string
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        static System.Text.RegularExpressions.Regex _invalidXMLChars = new System.Text.RegularExpressions.Regex(
            @"(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]|[\uD800-\uDBFF](?![\uDC00-\uDFFF])|[\x00-\x08\x0B\x0C\x0E-\x1F\x7F-\x9F\uFEFF\uFFFE\uFFFF]",
            System.Text.RegularExpressions.RegexOptions.Compiled);

        /// <summary>
        /// Replaces lone surrogates, control characters other than tab, LF and CR, the range 0x7F
        /// to 0x9F, U+FEFF, U+FFFE and U+FFFF with '_'; paired surrogates stay.
        /// </summary>
        public static string RemoveInvalidXMLChars(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            return _invalidXMLChars.Replace(text, "_");
        }

        public static bool EqualsIgnoreCase(this string s1, string s2)
        {
            // Two nulls compare equal, and the comparison ignores culture.
            return string.Equals(s1, s2, StringComparison.OrdinalIgnoreCase);
        }
    }
}
