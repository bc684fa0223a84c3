using System;
using System.Collections.Generic;
using System.Linq;

namespace SyleLio.Extensions
{
    public static class MathExtensions
    {
        /// <summary>
        /// Calculates the population standard deviation in a single pass
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static double StandardDeviation(this IEnumerable<double> source)
        {
            if (source == null)
            {
                throw new ArgumentException("source");
            }

            // Welford's method: mean is the running mean, sumOfSquares the sum of squared
            // deviations; this avoids the precision loss of summing squares.
            double mean = 0.0;
            double sumOfSquares = 0.0;
            double previousMean = 0.0;
            int count = 0;

            foreach (var d in source)
            {
                // Example for 2, 4: after 2, mean 2 and sumOfSquares 0; after 4, mean 3 and
                // sumOfSquares += 2*1, giving sqrt(2/2) = 1.
                count++;
                previousMean = mean;
                mean += (d - previousMean) / count;
                sumOfSquares += (d - previousMean) * (d - mean);
            }

            // Divides by n, not n-1, giving the population figure; an empty source gives 0/0,
            // which is NaN.
            return Math.Sqrt(sumOfSquares / count);
        }

        public static double StandardDeviation<TSource>(this IEnumerable<TSource> source, Func<TSource, double> selector)
        {
            if (selector == null)
            {
                throw new ArgumentException("selector");
            }

            return source.Select(selector).StandardDeviation();
        }

        /// <summary>
        /// Rounding algo thats smarter then the normal .NET one, from:
        /// http://efreedom.com/Question/1-3208180/Round-Double-Different-Decimal-Places
        /// </summary>
        /// <param name="value"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static double Round(this double value, int precision)
        {
            if (value == 0)
                return value;
            // Scale keeps precision+1 significant digits: 12345.678 with precision 2 gives scale
            // 10^(4-2) = 100, result 12300.
            double scale = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(value))) - precision);
            // The second round to 12 places trims binary noise left by the multiply, such as
            // 0.30000000000000004.
            return Math.Round(Math.Round(value / scale) * scale, 12);
        }

        //When doubles are used as Dictionary or just in a FOR loop, it can becomre a problem where
        //the millions of doubles cause rounding errors. This is the fix
        public static double RemoveExtraDigits(this double value, double resolution)
        {
            //The decimal component of the resolution determines the number of digits to keep
            var intDigits = ((resolution % 1).ToString("0.####################").Length - 2);
            //It's necessary to make sure intDigits is in the range of 0-15:
            //Why 15?  It relates to the accuracy of a double float which can only provide
            // 15 accurate digits!
            intDigits = Math.Min(Math.Max(intDigits, 0), 15);
            // Example: resolution 0.25 gives "0.25", length 4, so two decimals are kept; a whole
            // resolution gives "0" and is clamped to 0.
            return Math.Round(value, intDigits);
        }


        /// <summary>
        /// Extension method to return a rounded long, to nearest given value
        /// </summary>
        /// <param name="iNumberToRound"></param>
        /// <param name="toNearest"></param>
        /// <returns></returns>
        public static long RoundToNearest(this long iNumberToRound, int toNearest)
        {
            if (iNumberToRound < 0)
                throw new ArgumentOutOfRangeException("iNumberToRound", "Value must be positive.");

            if (toNearest < 1)
                throw new ArgumentOutOfRangeException("toNearest", "Value must be positive.");

            long iReturn;
            long iBelow;
            int iMidPoint;

            // Get amount below nearest round value

            iBelow = iNumberToRound % toNearest;

            // Calculate mid point
            iMidPoint = toNearest / 2;

            // Check for odd intervals & adjust mid point 
            if ((toNearest & 1) == 1)
                iMidPoint = (toNearest + 1) / 2;


            // Ties round up: 15 to nearest 10 gives 20; for 7 the midpoint is 4, so 24 to nearest
            // 7 (remainder 3) gives 21 and 25 gives 28.
            if (iBelow >= iMidPoint)
                iReturn = iNumberToRound - iBelow + toNearest;
            else
                iReturn = iNumberToRound - iBelow;

            return iReturn;
        }


        public static double ForceRounding(this double value)
        {
            // Round-trips through the "G15" string form, which keeps 15 significant digits,
            // dropping tiny tails; it uses the current culture both ways.
            return double.Parse(value.ToString("G15"), System.Globalization.NumberStyles.Any);
        }


        /// <summary>
        /// Returns the mantissa of the value in scientific notation
        /// </summary>
        /// <param name="dblInput"></param>
        /// <returns></returns>
        public static double GetMantissa(this double dblInput)
        {
            double dblRetVal = 0;
            if (dblInput != 0)
            {
                dblRetVal = dblInput / Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(dblInput))));
                // Log10 can be off by one near exact powers of ten, leaving a mantissa of 10 or
                // more, so it is scaled back once.
                if (Math.Abs(dblRetVal) >= 10)
                    dblRetVal = dblRetVal / 10;
            }
            return Math.Round(dblRetVal, 12);
        }

        public static int GetExponent(this double dblInput)
        {
            //The counterpart of method GetMantissa
            int intRetVal = 0;
            if (dblInput != 0)
            {
                intRetVal = (int)Math.Floor(Math.Log10(Math.Abs(dblInput)));
                // Mirrors the mantissa correction so mantissa times 10^exponent still matches the
                // input.
                if (Math.Abs(dblInput / Math.Pow(10,intRetVal)) >= 10)
                    intRetVal = intRetVal + 1;
            }
            return intRetVal;
        }

        /// <summary>
        /// http://stackoverflow.com/questions/1082917/mod-of-negative-number-is-melting-my-brain
        /// </summary>
        /// <param name="x"></param>
        /// <param name="m"></param>
        /// <returns></returns>
        public static int Mod(this int x, int m)
        {
            // C# % keeps the dividend's sign; adding m first maps -1 mod 3 to 2 instead of -1, for
            // positive m.
            return (x % m + m) % m;
        }


    }

    
}
