/*
 * Runs a console demo that calls a sample of the library's extension methods on fixed inputs and
 * prints each result on its own line. The calls are independent and share no state.
 */
using System;
using System.Collections.Generic;
using SyleLio.Extensions;

namespace SyleLio.Extensions.Example
{
    class Program
    {
        static void Main()
        {
            var words = new[] { "apple", "banana", "avocado", "cherry" };
            Console.WriteLine("Distinct by first letter: " + string.Join(", ", GeneralExtensions.DistinctBy(words, w => w[0])));
            Console.WriteLine("List<int> implements IList<int>: " + typeof(List<int>).Implements(typeof(IList<int>)));

            var samples = new[] { 2.0, 4, 4, 4, 5, 5, 7, 9 };
            Console.WriteLine("Standard deviation: " + samples.StandardDeviation());
            // The argument counts the digits kept after the leading one, so Round(2) prints 12300.
            // That has three significant digits, and the tests expect the same value.
            Console.WriteLine("12345.678 to 3 significant digits: " + 12345.678.Round(2));
            // Mod gives 2 here, where the % operator would give -1.
            Console.WriteLine("-1 mod 3: " + (-1).Mod(3));

            Console.WriteLine("MD5 of \"abc\": " + "abc".GetMD5Hash());
            Console.WriteLine("\"AB\" as 5 bytes: " + "AB".ToBytes(5).ToDebugString());
        }
    }
}
