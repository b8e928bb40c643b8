/*
 * Provides shared static numeric helpers: rounding and number-to-text formatting, tolerance-based
 * zero and whole-number tests, conversions between radians, decimal degrees and
 * degree-minute-second form, array extrema and sums, and real-root solvers for quadratic and cubic
 * equations. Every rounding and formatting method reads the static RoundingMode, Decimal and
 * Tolerance fields at call time, so changing one of them changes later results for every caller.
 * Formatting flows through RoundTo or Math.Round and then double.ToString. Angle helpers flow
 * through DmsToDegrees, RadiansToDegrees, DegreesToRadians and DegreesToDms. Several methods share
 * identical bodies under different names, so editing one does not change the behaviour of its
 * twin.
 */
namespace Algorithm
{
    using System;

    public static class MathHelpers
    {
        #region properties
        /// <summary>
        /// rounding mode, 1: midpoint away from zero, others: default rounding
        /// </summary>
        public static Int32 RoundingMode = 1;

        /// <summary>
        /// number of decimal places used for output
        /// </summary>
        public static int Decimal = 2;

        /// <summary>
        /// used for accuracy of judgments
        /// </summary>
        public static double Tolerance = 0.00001;

        /// <summary>
        /// unitless
        /// </summary>
        public static double SafetyFactor = 1.0;

        #endregion

        /// <summary>
        /// basic function
        /// </summary>
        public static double MaxOfParams(params double[] paras)
        {
            // Seeds the maximum with the first element, so an empty array throws
            // IndexOutOfRangeException. A NaN after the first element is skipped because
            // comparisons with NaN are false, but a NaN in the first position is returned.
            double max = paras[0];
            for (int i = 1; i < paras.Length; i++)
            {
                if (paras[i] > max) max = paras[i];
            }
            return max;
        }
        public static double Clamp(double value, double lower, double upper)
        {
            // Example: Clamp(12, 0, 10) returns 10. A NaN input is returned unchanged because both
            // comparisons are false.
            if ((value < lower)) value = lower;
            else if ((value > upper)) value = upper;
            return value;
        }
        public static double ClampToRange(double value, double lower, double upper)
        {
            // Same body as Clamp, including the NaN pass-through.
            if (value < lower) value = lower;
            else if (value > upper) value = upper;
            return value;
        }
        /// <summary>
        /// basic function without double rounding, keep digits after .
        /// </summary>
        public static double RoundTo(double value, int digits)
        {
            // Rounds once, straight from the raw value. At 2 digits, 0.125 gives 0.13 under mode 1
            // and 0.12 under to-even. Math.Round throws ArgumentOutOfRangeException when digits is
            // outside 0 to 15.
            if (RoundingMode == 1) return Math.Round(value, digits, MidpointRounding.AwayFromZero);
            else return Math.Round(value, digits);
        }
        /// <summary>
        /// round accoording to set accuracy
        /// </summary>
        public static double RoundToDecimalPlaces(double value)
        {
            // Uses the current Decimal; with Decimal = 2, 3.14159 becomes 3.14.
            return RoundTo(value, Decimal);
        }

        /// <summary>
        /// 带一个小数点的字符串，保留round
        /// </summary>
        public static string FormatPrecision(double value, int digits, bool rounded = false)
        {
            // The rounded flag selects unpadded text. With digits 2, 1.5 gives "1.5" when rounded
            // is true (plain ToString) and "1.50" when false (the "F2" specifier pads trailing
            // zeros). Both forms use the current culture's decimal separator.
            if (rounded)
                return RoundToStringMode(value, digits);
            else
            {
                string format = "F" + digits.ToString();
                // Rounds with the configured midpoint rule before formatting, so the digits shown
                // follow RoundingMode rather than the formatter's own rounding of the raw value.
                double temp = RoundTo(value, digits);
                return temp.ToString(format);
            }
        }

        /// <summary>
        /// 将数值转换为字符串，根据digits确定精度
        /// </summary>
        public static string FormatDigitsOrRounded(double value, int digits, bool rounded = false)
        {
            // Identical to FormatPrecision, with the same padded versus unpadded choice.
            if (rounded)
                return RoundToStringMode(value, digits);
            else
            {
                string format = "F" + digits.ToString();
                double temp = RoundTo(value, digits);
                return temp.ToString(format);
            }
        }

        /// <summary>
        /// convert num to string, used for txt
        /// </summary>
        public static string FormatSignedDecimal(double value, bool rounded = false)
        {
            // Adds "+" only for strictly positive input; zero gets no prefix and negatives keep
            // their own "-". A small positive such as 0.001 with Decimal = 2 still gets the sign
            // and prints "+0.00".
            if (value > 0)
                return "+" + FormatDecimalPlaces(value, rounded);
            else
                return FormatDecimalPlaces(value, rounded);
        }

        /// <summary>
        /// Same body as FormatSignedDecimal.
        /// </summary>
        public static string FormatSignedValue(double value, bool rounded = false)
        {
            if (value > 0)
                return "+" + FormatDecimalPlaces(value, rounded);
            else
                return FormatDecimalPlaces(value, rounded);
        }

        /// <summary>
        /// 将数值转换为字符串，保留round
        /// </summary>
        public static string FormatPlacesOrRounded(double value, bool rounded = false)
        {
            // Same logic as FormatDecimalPlaces: with Decimal = 2, the value 2 gives "2" when
            // rounded is true and "2.00" when false.
            if (rounded) return FormatRounded(value);
            else
            {
                string ndec = "F" + Decimal.ToString();
                double temp = RoundToDecimalPlaces(value);
                return temp.ToString(ndec);
            }
        }
        public static string FormatRounded(double value)
        {
            // Rounds to Decimal places, then formats with plain ToString, so trailing zeros are
            // dropped: 3.1 stays "3.1" even with Decimal = 2.
            if (RoundingMode == 1) return Math.Round(value, Decimal, MidpointRounding.AwayFromZero).ToString();
            else return Math.Round(value, Decimal).ToString();
        }
        public static string RoundToStringMode(double value, int digits)
        {
            // Like FormatRounded, but takes an explicit digit count instead of reading Decimal.
            if (RoundingMode == 1) return Math.Round(value, digits, MidpointRounding.AwayFromZero).ToString();
            else return Math.Round(value, digits).ToString();
        }
        public static string FormatSignedNumber(double value)
        {
            // Applies no rounding: the text is the default ToString of the raw value, prefixed
            // with "+" only when the value is above zero.
            if (value > 0)
                return "+" + value.ToString();
            else
                return value.ToString() + "";
        }

        /// <summary>
        /// 将数值转化为字符串
        /// </summary>
        public static string FormatSignedRaw(double value)
        {
            // Same body as FormatSignedNumber.
            if (value > 0)
                return "+" + value.ToString();
            else
                return value.ToString() + "";
        }
        public static bool IsNearZero(double value)
        {
            // True only when |value| is strictly below Tolerance, and NaN gives false. With the
            // default 0.00001, 0.000009 counts as zero and 0.00002 does not.
            return Math.Abs(value) < Tolerance;
        }
        public static bool IsZero(double value)
        {
            // Same test as IsNearZero; the equation solvers call this version.
            return Math.Abs(value) < MathHelpers.Tolerance;
        }
        public static double SqrtSquaresDifference(double first, double second)
        {
            // Computes sqrt(first² − second²): (5, 3) gives 4. The result is NaN when |second|
            // exceeds |first|, because Math.Sqrt of a negative number is NaN.
            return Math.Sqrt(first * first - second * second);
        }
        public static double SqrtDifferenceOfSquares(double first, double second)
        {
            // Same body as SqrtSquaresDifference.
            return Math.Sqrt(first * first - second * second);
        }
        public static double Hypotenuse(double first, double second)
        {
            // Computes sqrt(first² + second²): (3, 4) gives 5.
            return Math.Sqrt(first * first + second * second);
        }
        public static double Magnitude(double first, double second)
        {
            // Same body as Hypotenuse.
            return Math.Sqrt(first * first + second * second);
        }
        public static double TotalOfArray(double[] values)
        {
            // An empty array sums to 0; a null array throws when the foreach starts.
            double sum = 0;
            foreach (var item in values) sum += item;
            return sum;
        }
        public static double SumOfArray(double[] values)
        {
            // Same body as TotalOfArray.
            double sum = 0;
            foreach (var item in values) sum += item;
            return sum;
        }
        public static double MinOfParams(params double[] paras)
        {
            // Mirror of MaxOfParams: an empty array throws, and a leading NaN is returned.
            double min = paras[0];
            for (int i = 1; i < paras.Length; i++)
            {
                if (paras[i] < min) min = paras[i];
            }
            return min;
        }

        /// <summary>
        /// 将弧度转化为度的字符串，根据Decimal确定位数
        /// </summary>
        public static string FormatRadiansAsDegrees(double radians, bool isDegreeStrName = false)
        {
            // Converts radians to degrees, then formats to Decimal places. With Decimal = 2, π/2
            // gives "90" when the flag is true (FormatRounded) and "90.00" when it is false.
            if (isDegreeStrName) return FormatRounded(RadiansToDegrees(radians));
            else return FormatDecimalPlaces(RadiansToDegrees(radians));
        }
        public static double ToRadians(double degrees)
        {
            // 180 gives Math.PI; the formula is the same as in DegreesToRadians.
            return degrees * Math.PI / 180;
        }

        public static string FormatDmsParts(double degrees)
        {
            // Same text as FormatDms: 12.5 gives 12°30'0". Any minus sign sits on the first
            // nonzero part.
            int[] parts = DegreesToDms(degrees);
            return parts[0].ToString() + "°" + parts[1].ToString() + "'" + parts[2].ToString() + "\"";
        }
        public static string FormatRadiansDms(double radians)
        {
            // Radians are converted to decimal degrees first, so π/4 gives 45°0'0".
            return FormatDms(RadiansToDegrees(radians));
        }
        public static string FormatDegreesFromRadians(double radians, bool rounded = false)
        {
            // Inline form of FormatRadiansAsDegrees: pads to Decimal places unless rounded is
            // true.
            if (rounded) return FormatRounded(RadiansToDegrees(radians));
            else
            {
                string ndec = "F" + Decimal.ToString();
                double temp = RoundToDecimalPlaces(RadiansToDegrees(radians));
                return temp.ToString(ndec);
            }
        }
        public static string FormatSignedDigits(double value, int digits, bool rounded = false)
        {
            // Uses the same sign rule as FormatSignedDecimal, but with an explicit digit count
            // passed to FormatPrecision.
            if (value > 0)
                return "+" + FormatPrecision(value, digits, rounded);
            else
                return FormatPrecision(value, digits, rounded);
        }
        public static string FormatSignedPrecision(double value, int digits, bool rounded = false)
        {
            // Same body as FormatSignedDigits.
            if (value > 0)
                return "+" + FormatPrecision(value, digits, rounded);
            else
                return FormatPrecision(value, digits, rounded);
        }
        public static string FormatDegreesAsRadians(double angle, bool dstr = false)
        {
            // Takes degrees and formats radians: 180 gives "3.14" with Decimal = 2.
            if (dstr) return FormatRounded(DegreesToRadians(angle));
            else return FormatDecimalPlaces(DegreesToRadians(angle));
        }

        /// <summary>
        /// 将度为单位的弧度DD60mmss转换为带度单位的字符DDd
        /// </summary>
        public static string FormatDmsToDecimal(double degrees, double minutes, double seconds, bool dstr = false)
        {
            // Collapses the three parts to decimal degrees through DmsToDegrees before formatting:
            // (12, 30, 0) gives "12.50" when dstr is false.
            if (dstr) return FormatRounded(DmsToDegrees(degrees, minutes, seconds));
            else return FormatDecimalPlaces(DmsToDegrees(degrees, minutes, seconds));
        }


        /// <summary>
        /// 将度为单位的弧度DD60mmss转换为字符形式
        /// </summary>
        public static string FormatDmsAsRadians(double degrees, double minutes, double seconds, bool dstr = false)
        {
            // Goes from DMS to decimal degrees to radians text: (180, 0, 0) gives "3.14" with
            // Decimal = 2.
            double angle = DmsToDegrees(degrees, minutes, seconds);
            return FormatDegreesAsRadians(angle, dstr);
        }
        /// <summary>
        /// 将度为单位的弧度DD60mmss转换为弧度
        /// </summary>
        public static double DmsToRadiansLocal(double degrees, double minutes, double seconds)
        {
            // DMS to radians through decimal degrees: (90, 0, 0) gives π/2.
            double f = DmsToDegrees(degrees, minutes, seconds);
            return DegreesToRadians(f);
        }

        public static string FormatDmsToRadians(double degrees, double minutes, double seconds, bool dstr = false)
        {
            double angle = DmsToDegrees(degrees, minutes, seconds);
            // Same body as FormatDmsAsRadians.
            return FormatDegreesAsRadians(angle, dstr);
        }

        /// <summary>
        /// 将度为单位的弧度DD60mmss转换为带度单位的字符DDd
        /// </summary>
        public static string FormatDmsAsDecimal(double degrees, double minutes, double seconds, bool dstr = false)
        {
            double angle = DmsToDegrees(degrees, minutes, seconds);
            // Passes dstr through as the rounded flag, so true gives unpadded text: (12, 30, 0)
            // gives "12.5".
            return FormatDecimalPlaces(angle, dstr);
        }
        /// <summary>
        /// 将度为单位的弧度DD60mmss转换为弧度
        /// </summary>
        public static double DmsToRadiansRaw(double degrees, double minutes, double seconds)
        {
            // Same result as DmsToRadiansLocal, written as one expression.
            return DegreesToRadians(DmsToDegrees(degrees, minutes, seconds));
        }

        public static double DmsToRadiansDirect(double degrees, double minutes, double seconds)
        {
            return DegreesToRadians(DmsToDegrees(degrees, minutes, seconds));
        }

        /// <summary>
        /// 将弧度转换为度
        /// </summary>
        public static double ToDegrees(double radians)
        {
            // Math.PI gives 180.
            return radians * 180 / Math.PI;
        }

        public static double RadiansToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }

        /// <summary>
        /// 将角度转为弧度
        /// </summary>
        public static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }


        /// <summary>
        /// deg DD60mmss
        /// </summary>
        public static int[] DegreesToDmsParts(double degrees)
        {
            // Same algorithm as DegreesToDms below: floored degrees and minutes, whole seconds
            // with carry, and the sign placed on the first nonzero part.
            bool neg = false;
            if (degrees < 0)
            {
                neg = true;
                degrees = -degrees;
            }
            int[] parts = new int[3];
            parts[0] = (int)Math.Floor(degrees);
            parts[1] = (int)(Math.Floor((degrees - parts[0]) * 60));
            parts[2] = (int)Math.Round(((degrees - parts[0]) * 60 - parts[1]) * 60, MidpointRounding.AwayFromZero);
            if (parts[2] == 60)
            {
                parts[1]++;
                parts[2] = 0;
            }
            if (parts[1] == 60)
            {
                parts[0]++;
                parts[1] = 0;
            }
            if (neg)
            {
                if (parts[0] != 0) parts[0] *= -1;
                else if (parts[1] != 0) parts[1] *= -1;
                else parts[2] *= -1;
            }

            return parts;
        }

        /// <summary>
        /// deg DD60mmss
        /// </summary>
        public static int[] DegreesToDms(double degrees)
        {
            // Works on the absolute value and reapplies the sign at the end, so that Math.Floor
            // truncates negative angles the same way as positive ones.
            bool negative = false;
            if (degrees < 0)
            {
                negative = true;
                degrees = -degrees;
            }
            int[] dms = new int[3];
            dms[0] = (int)Math.Floor(degrees);
            // Minutes are floored from the fractional degree; only the seconds are rounded, to
            // whole seconds, with halves going away from zero.
            dms[1] = (int)(Math.Floor((degrees - dms[0]) * 60));
            dms[2] = (int)Math.Round(((degrees - dms[0]) * 60 - dms[1]) * 60, MidpointRounding.AwayFromZero);
            // Rounding can push seconds to 60, which carries into minutes, and that can carry
            // again into degrees. For 12.9999 the raw result is 12°59'59.64", which becomes
            // 13°0'0".
            if (dms[2] == 60)
            {
                dms[1]++;
                dms[2] = 0;
            }
            if (dms[1] == 60)
            {
                dms[0]++;
                dms[1] = 0;
            }
            // A zero integer cannot hold a sign, so the minus sign goes on the first nonzero part:
            // −12.5 gives {−12, 30, 0} and −0.5 gives {0, −30, 0}.
            if (negative)
            {
                if (dms[0] != 0) dms[0] *= -1;
                else if (dms[1] != 0) dms[1] *= -1;
                else dms[2] *= -1;
            }
            return dms;
        }

        /// <summary>
        /// rad DD60mmss
        /// </summary>
        public static int[] RadiansToDmsParts(double radians)
        {
            // Converts radians to degrees, then splits them: π gives {180, 0, 0}.
            return DegreesToDms(RadiansToDegrees(radians));
        }
        public static int[] RadiansToDms(double radians)
        {
            // Same body as RadiansToDmsParts.
            return DegreesToDms(RadiansToDegrees(radians));
        }

        /// <summary>
        /// 数组最小值
        /// </summary>
        public static double MinOfArray(double[] values)
        {
            // Array form of MinOfParams: an empty array throws IndexOutOfRangeException.
            double min = values[0];
            for (int i = 1; i < values.Length; i++)
            {
                if (values[i] < min) min = values[i];
            }
            return min;
        }

        /// <summary>
        /// rad DD60mmss
        /// </summary>
        public static string RadiansToDmsString(double radians)
        {
            // Same text as FormatRadiansDms.
            return FormatDms(RadiansToDegrees(radians));
        }

        /// <summary>
        /// 将度转化为DD°MM'SS"字符串
        /// </summary>
        public static string FormatDms(double degrees)
        {
            // Parts are joined without spaces or zero padding: 5.0833 rounds its seconds up to 60,
            // carries into minutes, and prints 5°5'0".
            int[] parts = DegreesToDms(degrees);
            return parts[0].ToString() + "°" + parts[1].ToString() + "'" + parts[2].ToString() + "\"";
        }
        public static double MaxOfArray(double[] values)
        {
            // Array form of MaxOfParams, with the same empty-array and NaN behaviour.
            double max = values[0];
            for (int i = 1; i < values.Length; i++)
            {
                if (values[i] > max) max = values[i];
            }
            return max;
        }

        /// <summary>
        /// 整数部分字符串
        /// </summary>
        public static string FormatWholeNumber(double value)
        {
            // The cast truncates toward zero: 1234.9 gives "K+1234" and −3.7 gives "K+-3".
            int whole = (int)value;
            return "K+" + whole.ToString();
        }


        /// <summary>
        /// 整数部分字符串
        /// </summary>
        public static string FormatWholePart(double value)
        {
            // Same body as FormatWholeNumber.
            int whole = (int)value;
            return "K+" + whole.ToString();
        }

        /// <summary>
        /// DDd.mmss
        /// </summary>
        public static double DmsToDegrees(double degrees, double minutes, double seconds)
        {
            // Takes the sign from the degrees part, or from the first nonzero part when degrees is
            // zero. This mirrors DegreesToDms. For example, (−12, 30, 0) gives −12.5, (0, −30, 15)
            // gives about −0.50417, and (12, −30, 0) gives 12.5.
            bool neg = false;
            if (degrees < 0)
            {
                degrees = -degrees;
                neg = true;
            }
            else if (degrees == 0)
            {
                if (minutes < 0)
                {
                    neg = true;
                    minutes = -minutes; seconds = Math.Abs(seconds);
                }
                else if (minutes == 0)
                {
                    if (seconds < 0)
                    {
                        neg = true;
                        seconds = -seconds;
                    }
                }
                else { seconds = Math.Abs(seconds); }
            }
            else { minutes = Math.Abs(minutes); seconds = Math.Abs(seconds); }

            // Parts combine as degrees + minutes/60 + seconds/3600, so 30' 15" adds 0.5 +
            // 0.0041667.
            if (neg)
                return -(degrees + minutes / 60 + seconds / 3600);
            else
                return degrees + minutes / 60 + seconds / 3600;
        }
        public static double DmsToDecimalDegrees(double degrees, double minutes, double seconds)
        {
            // Same body as DmsToDegrees.
            bool neg = false;
            if (degrees < 0)
            {
                degrees = -degrees;
                neg = true;
            }
            else if (degrees == 0)
            {
                if (minutes < 0)
                {
                    neg = true;
                    minutes = -minutes; seconds = Math.Abs(seconds);
                }
                else if (minutes == 0)
                {
                    if (seconds < 0)
                    {
                        neg = true;
                        seconds = -seconds;
                    }
                }
                else { seconds = Math.Abs(seconds); }
            }
            else { minutes = Math.Abs(minutes); seconds = Math.Abs(seconds); }

            if (neg)
                return -(degrees + minutes / 60 + seconds / 3600);
            else
                return degrees + minutes / 60 + seconds / 3600;
        }

        public static string RoundToString(double value)
        {
            double nround;
            // Unpadded text of the value rounded to Decimal places; the same result as
            // FormatRounded.
            if (RoundingMode == 1)
                nround = Math.Round(value, Decimal, MidpointRounding.AwayFromZero); //四舍五入，保留2位小数
            else
                nround = Math.Round(value, Decimal);
            return nround.ToString();
        }
        public static double RoundToDecimal(double value)
        {
            // Same result as RoundToDecimalPlaces.
            double nround;
            if (RoundingMode == 1)
                nround = Math.Round(value, Decimal, MidpointRounding.AwayFromZero); //四舍五入，保留2位小数
            else
                nround = Math.Round(value, Decimal);
            return nround;
        }
        public static string FormatRadiansFromDegrees(double degrees, bool rounded = false)
        {
            // Same body as FormatDegreesAsRadians.
            if (rounded) return FormatRounded(DegreesToRadians(degrees));
            else return FormatDecimalPlaces(DegreesToRadians(degrees));
        }
        public static double DmsToRadians(double degrees, double minutes, double seconds)
        {
            double f = DmsToDegrees(degrees, minutes, seconds);
            return DegreesToRadians(f);
        }


        /// <summary>
        /// 按指定位数四舍五入
        /// </summary>
        public static double RoundToDigits(double value, int digits)
        {
            // Same result as RoundTo.
            double nround;
            if (RoundingMode == 1)
                nround = Math.Round(value, digits, MidpointRounding.AwayFromZero);
            else
                nround = Math.Round(value, digits);
            return nround;
        }

        /// <summary>
        /// 根据Decimal确定位数的字符
        /// </summary>
        public static string FormatDecimalPlaces(double value, bool rounded = false)
        {
            // Main Decimal-based formatter behind the signed and angle helpers. The false branch
            // pads to Decimal places ("F2" turns 2 into "2.00"); the true branch returns
            // FormatRounded's unpadded text.
            if (rounded) return FormatRounded(value);
            else
            {
                string ndec = "F" + Decimal.ToString();
                double temp = RoundToDecimalPlaces(value);
                return temp.ToString(ndec);
            }
        }


        /// <summary>
        /// 判断是否为整数
        /// </summary>
        public static bool IsWholeNumber(double value)
        {
            // The int cast truncates toward zero, so a value is accepted only when it sits just
            // past a whole number on the side away from zero: 3.000001 passes, while 2.999999
            // truncates to 2 and fails.
            return Math.Abs(value - (int)value) < Tolerance;
        }
        public static bool IsIntegral(double value)
        {
            // Same test as IsWholeNumber.
            return Math.Abs(value - (int)value) < MathHelpers.Tolerance;
        }

        public static double GetPi()
        {
            return Math.PI;
        }

        /// <summary>
        /// 根据paras判定是否四舍五入取整，并将结果转化为字符串
        /// </summary>
        public static string RoundToStringDigits(double value, int digits)
        {
            // Same result as RoundToStringMode.
            double nround;
            if (RoundingMode == 1) nround = Math.Round(value, digits, MidpointRounding.AwayFromZero); //四舍五入，保留2位小数
            else nround = Math.Round(value, digits);
            return nround.ToString();
        }

        public static double[] SolveQuadraticEquation(double coefA, double coefB, double coefC)
        {
            // Takes the square root of b² − 4ac up front. A negative discriminant makes d NaN,
            // which fails both the IsZero test and the >= 0 test, so the method returns null
            // instead of complex roots.
            double d = Math.Sqrt(coefB * coefB - 4 * coefA * coefC);
            // A root term below Tolerance (a discriminant below about 1e-10 by default) is
            // reported as one repeated root: x² − 2x + 1 gives {1}. coefA must be nonzero, because
            // every root divides by it.
            if (IsZero(d))
            {
                double[] val = new double[1];
                val[0] = -coefB / 2 / coefA;
                return val;
            }
            else if (d >= 0)
            {
                // The root using +d comes first: x² − 3x + 2 gives d = 1 and {2, 1}.
                double[] val = new double[2];
                val[0] = (-coefB + d) / 2 / coefA;
                val[1] = (-coefB - d) / 2 / coefA;
                return val;
            }
            else return null;
        }
        public static double[] SolveQuadraticRoots(double coefA, double coefB, double coefC)
        {
            // Same body as SolveQuadraticEquation.
            double d = Math.Sqrt(coefB * coefB - 4 * coefA * coefC);
            if (IsZero(d))
            {
                double[] val = new double[1];
                val[0] = -coefB / 2 / coefA;
                return val;
            }
            else if (d >= 0)
            {
                double[] val = new double[2];
                val[0] = (-coefB + d) / 2 / coefA;
                val[1] = (-coefB - d) / 2 / coefA;
                return val;
            }
            else return null;
        }
        /// <summary>
        /// 三次方程求根(Kardan algorism)
        /// </summary>
        public static double[] SolveCubicEquation(double coefA, double coefB, double coefC, double coefD)
        {
            // n1, n2 and n3 are b² − 3ac, bc − 9ad and c² − 3bd, and delta = n2² − 4·n1·n3 decides
            // the root pattern. A result of length 1 can mean either a triple root or a single
            // real root; 2 means a simple root plus a double root; 3 means three distinct roots.
            double n1 = coefB * coefB - 3 * coefA * coefC;
            double n2 = coefB * coefC - 9 * coefA * coefD;
            double n3 = coefC * coefC - 3 * coefB * coefD;
            double delta = n2 * n2 - 4 * n1 * n3;

            // When n1 and n2 are both near zero, all roots coincide at −b/3a. For (x − 1)³ = x³ −
            // 3x² + 3x − 1, n1 = 9 − 9 = 0 and n2 = −9 + 9 = 0, giving {1}.
            if (IsZero(n1) && IsZero(n2))//3重实根
            {
                double[] val = new double[1];
                val[0] = -coefB / 3 / coefA;
                return val;
            }
            else
            {
                double[] val;
                // Zero delta with nonzero n1 gives a simple root −b/a + K and a double root −K/2,
                // where K = n2/n1. For x³ − 4x² + 5x − 2: n1 = 1, n2 = −2, K = −2, giving {2, 1}.
                // If n1 is near zero here, control falls through to the final null.
                if (IsZero(delta))//一正根一2重根
                {
                    if (!IsZero(n1))
                    {
                        val = new double[2];
                        double K = n2 / n1;
                        val[0] = -coefB / coefA + K;//单根
                        val[1] = -K / 2;//2重根
                        return val;
                    }
                }
                else if (delta > 0) //一个正根和两个复根,卡丹公式
                {
                    // Positive delta leaves one real root. y1Cube and y2Cube are n1·b + 3a(−n2 ±
                    // √delta)/2, and their real cube roots give x = (−b − (Y1 + Y2)) / 3a.
                    double y1Cube = (n1 * coefB + 3 * coefA * (-n2 + Math.Sqrt(delta)) / 2);
                    double y2Cube = (n1 * coefB + 3 * coefA * (-n2 - Math.Sqrt(delta)) / 2);
                    // Math.Pow returns NaN for a negative base with a fractional exponent, so a
                    // negative cube is handled as minus the cube root of its magnitude. The
                    // exponent 0.333333333 is a truncated decimal for 1/3.
                    double Y1 = Math.Pow(y1Cube, 0.333333333);
                    if (y1Cube < 0) Y1 = -Math.Pow(-y1Cube, 0.333333333);
                    double Y2 = Math.Pow(y2Cube, 0.333333333);
                    if (y2Cube < 0) Y2 = -Math.Pow(-y2Cube, 0.333333333);
                    val = new double[1] { (-coefB - (Y1 + Y2)) / 3 / coefA };
                    return val;//只第一个解是实数解
                }
                else//3个不等正根,复数解法
                {
                    // Negative delta means three distinct real roots, found from theta =
                    // acos(value)/3, with 1.732050808 standing for √3. For x³ − 6x² + 11x − 6: n1
                    // = 3, n2 = −12, delta = −12, value = 0 and theta = π/6, giving {1, 3, 2}.
                    if (n1 > 0)
                    {
                        double value = (2 * n1 * coefB - 3 * coefA * n2) / 2 / Math.Sqrt(n1 * n1 * n1);
                        // value must lie strictly inside (−1, 1) before Math.Acos is called.
                        // Outside that range, or when n1 <= 0, control drops to the final null.
                        if (value > -1 && value < 1)
                        {
                            double theta = Math.Acos(value) / 3;
                            val = new double[3];
                            double cosTheta = Math.Cos(theta);
                            double sinTheta = Math.Sin(theta);
                            val[0] = (-coefB - 2 * Math.Sqrt(n1) * cosTheta) / 3 / coefA;
                            val[1] = (-coefB + Math.Sqrt(n1) * (cosTheta + 1.732050808 * sinTheta)) / 3 / coefA;
                            val[2] = (-coefB + Math.Sqrt(n1) * (cosTheta - 1.732050808 * sinTheta)) / 3 / coefA;
                            return val;
                        }
                    }
                }
            }
            // null is the shared result for every case that no branch above resolved.
            return null;
        }
        public static double[] SolveCubicRoots(double coefA, double coefB, double coefC, double coefD)
        {
            // Same body as SolveCubicEquation.
            double n1 = coefB * coefB - 3 * coefA * coefC;
            double n2 = coefB * coefC - 9 * coefA * coefD;
            double n3 = coefC * coefC - 3 * coefB * coefD;
            double delta = n2 * n2 - 4 * n1 * n3;

            if (IsZero(n1) && IsZero(n2))//3重实根
            {
                double[] val = new double[1];
                val[0] = -coefB / 3 / coefA;
                return val;
            }
            else
            {
                double[] val;
                if (IsZero(delta))//一正根一2重根
                {
                    if (!IsZero(n1))
                    {
                        val = new double[2];
                        double K = n2 / n1;
                        val[0] = -coefB / coefA + K;//单根
                        val[1] = -K / 2;//2重根
                        return val;
                    }
                }
                else if (delta > 0) //一个正根和两个复根,卡丹公式
                {
                    double y1Cube = (n1 * coefB + 3 * coefA * (-n2 + Math.Sqrt(delta)) / 2);
                    double y2Cube = (n1 * coefB + 3 * coefA * (-n2 - Math.Sqrt(delta)) / 2);
                    double Y1 = Math.Pow(y1Cube, 0.333333333);
                    if (y1Cube < 0) Y1 = -Math.Pow(-y1Cube, 0.333333333);
                    double Y2 = Math.Pow(y2Cube, 0.333333333);
                    if (y2Cube < 0) Y2 = -Math.Pow(-y2Cube, 0.333333333);
                    val = new double[1] { (-coefB - (Y1 + Y2)) / 3 / coefA };
                    return val;//只第一个解是实数解
                }
                else//3个不等正根,复数解法
                {
                    if (n1 > 0)
                    {
                        double value = (2 * n1 * coefB - 3 * coefA * n2) / 2 / Math.Sqrt(n1 * n1 * n1);
                        if (value > -1 && value < 1)
                        {
                            double theta = Math.Acos(value) / 3;
                            val = new double[3];
                            double cosTheta = Math.Cos(theta);
                            double sinTheta = Math.Sin(theta);
                            val[0] = (-coefB - 2 * Math.Sqrt(n1) * cosTheta) / 3 / coefA;
                            val[1] = (-coefB + Math.Sqrt(n1) * (cosTheta + 1.732050808 * sinTheta)) / 3 / coefA;
                            val[2] = (-coefB + Math.Sqrt(n1) * (cosTheta - 1.732050808 * sinTheta)) / 3 / coefA;
                            return val;
                        }
                    }
                }
            }
            return null;
        }

        public static double PI { get { return Math.PI; } }
    }
}
