/*
 * Holds paired X and Y samples and returns piecewise-linear values between them, clamping to the
 * end values outside the X range. The arrays are public and the setters store the caller's array
 * reference, so later edits to that array change the table. XValues must be ascending, and YValues
 * must be at least as long.
 */
namespace Algorithm
{
    public class InterpolationTable
    {
        public double[] XValues;
        public double[] YValues;
        public void SetXValues(params double[] paras)
        {
            XValues = paras;
        }
        public void SetYValues(double[] values)
        {
            YValues = values;
        }
        public void SetYValuesParams(params double[] values)
        {
            YValues = values;
        }
        public void AssignXValues(double[] values)
        {
            XValues = values;
        }
        public int length { get { return XValues.Length; } }
        public InterpolationTable(int len)
        {
            XValues = new double[len];
            YValues = new double[len];
        }
        public int GetLength() { return XValues.Length; }
        /// <summary>
        /// Leaves both arrays null until a setter assigns them.
        /// </summary>
        public InterpolationTable()
        {
        }

        /// <summary>
        /// linear interpolation, values outside the range take the boundary value
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public double Interpolate(double x)
        {
            // With X = {0, 10} and Y = {0, 100}: x = 2.5 gives 25, x = −1 gives 0 and x = 20 gives
            // 100. If no interval matches, for example when x is NaN, the result is 0.
            if (x <= XValues[0]) return YValues[0];
            int num = length - 1;
            if (x >= XValues[num]) return YValues[num];
            for (int i = 0; i < num; i++)//寻找应该插值的范围
                if (x > XValues[i] && x <= XValues[i + 1])
                    return YValues[i] + (YValues[i + 1] - YValues[i]) * (x - XValues[i]) / (XValues[i + 1] - XValues[i]);
            return 0;
        }
        public double InterpolateValue(double x)
        {
            // Same body as Interpolate.
            if (x <= XValues[0]) return YValues[0];
            int num = length - 1;
            if (x >= XValues[num]) return YValues[num];
            for (int i = 0; i < num; i++)//寻找应该插值的范围
                if (x > XValues[i] && x <= XValues[i + 1])
                    return YValues[i] + (YValues[i + 1] - YValues[i]) * (x - XValues[i]) / (XValues[i + 1] - XValues[i]);
            return 0;
        }
    }
}
