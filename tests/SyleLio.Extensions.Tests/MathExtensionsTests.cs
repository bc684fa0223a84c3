/*
 * Uses xUnit facts to pin down the numeric helpers: population standard deviation,
 * significant-digit and resolution-based rounding, rounding integers to a step, trimming
 * floating-point noise, decimal mantissa and exponent, and a non-negative modulo. Worked values in
 * the assertions show which rounding and division rules each helper follows.
 */
using System;
using SyleLio.Extensions;
using Xunit;

namespace SyleLio.Extensions.Tests
{
    public class MathExtensionsTests
    {
        [Fact]
        public void StandardDeviationIsThePopulationFigure()
        {
            // The mean is 5 and the squared deviations sum to 32. Dividing by the count of 8 gives
            // 4, whose root is 2, which shows the divisor is n rather than n-1. The selector
            // overload maps lengths 2 and 4 to a deviation of 1.
            Assert.Equal(2.0, new[] { 2.0, 4, 4, 4, 5, 5, 7, 9 }.StandardDeviation(), 12);
            Assert.Equal(1.0, new[] { "ab", "abcd" }.StandardDeviation(s => s.Length), 12);
            Assert.Throws<ArgumentException>(() => ((double[])null).StandardDeviation());
        }

        [Fact]
        public void RoundKeepsSignificantDigits()
        {
            Assert.Equal(12300.0, 12345.678.Round(2));
            Assert.Equal(0.0, 0.0.Round(2));
        }

        [Fact]
        public void RemoveExtraDigitsKeepsTheResolutionsDecimals()
        {
            // The resolution 0.25 has two decimals, so the value keeps two.
            Assert.Equal(1.23, 1.23456.RemoveExtraDigits(0.25));
            // A resolution of 5 has no decimals, so 1.6 rounds to a whole 2.
            Assert.Equal(2.0, 1.6.RemoveExtraDigits(5));
        }

        [Fact]
        public void RoundToNearestRoundsTiesUp()
        {
            Assert.Equal(20L, 15L.RoundToNearest(10));
            // The multiples of 7 around 24 are 21 and 28. 21 is 3 away and 28 is 4 away, so 21
            // wins. For 25 the distances flip and 28 wins.
            Assert.Equal(21L, 24L.RoundToNearest(7));
            Assert.Equal(28L, 25L.RoundToNearest(7));
        }

        [Fact]
        public void RoundToNearestRejectsNegativeValueAndSmallStep()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => (-1L).RoundToNearest(10));
            Assert.Throws<ArgumentOutOfRangeException>(() => 5L.RoundToNearest(0));
        }

        [Fact]
        public void ForceRoundingDropsBinaryNoise()
        {
            // 0.1 + 0.2 and 1.1 * 1.1 are not exactly 0.3 and 1.21 in binary doubles. Values that
            // are already exact, like 2.5, pass through unchanged.
            Assert.Equal(0.3, (0.1 + 0.2).ForceRounding());
            Assert.Equal(1.21, (1.1 * 1.1).ForceRounding());
            Assert.Equal(2.5, 2.5.ForceRounding());
        }

        [Fact]
        public void MantissaAndExponent()
        {
            Assert.Equal(1.2345, 12345.0.GetMantissa());
            Assert.Equal(4, 12345.0.GetExponent());
            Assert.Equal(0.0, 0.0.GetMantissa());
            Assert.Equal(0, 0.0.GetExponent());
        }

        [Fact]
        public void ModIsNeverNegative()
        {
            Assert.Equal(2, (-1).Mod(3));
        }
    }
}
