/*
 * Computes a total by adding two table-based corrections to BaseValue. calculation, or the
 * identical Calculate, first resets state through parameterCalculate. For an up or down Direction
 * it fills DirectionFactor from a two-stage lookup over BaseValue and Inclination, then sets Total
 * to BaseValue plus that factor. For a Top or Bottom Position it adds a PositionFactor looked up
 * from that intermediate Total. The result methods only read the fields, so they report current
 * values only after a calculation has run.
 */
namespace Algorithm
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Inputs are BaseValue, Direction, Inclination and Position; DirectionFactor, PositionFactor
    /// and Total are outputs that each calculation overwrites.
    /// </summary>
    public class SectionCalculator : BasicClass
    {
        /// <summary>
        /// HorizontalDirecrtion leaves DirectionFactor at zero, UpDirection uses the table in
        /// UpCalc and DownDirection the table in DownCalc.
        /// </summary>
        public enum DirectionKind
        {
            HorizontalDirecrtion,
            UpDirection,
            DownDirection
        }

        /// <summary>
        /// Side adds no position correction, Top uses DirCalc and Bottom uses HCWDCalc; any value
        /// other than Side also adds entries to the result lists.
        /// </summary>
        public enum PlacementKind
        {
            Side,
            Top,
            Bottom
        }

        /// <summary>
        /// Its integer part minus 20, clamped to 0..29, picks the pair of direction-table rows; the
        /// default 20 picks rows 0 and 1.
        /// </summary>
        public double BaseValue = 20.0;
        public DirectionKind Direction = DirectionKind.HorizontalDirecrtion;
        /// <summary>
        /// Used as the x value across the 30, 45, 60 and 90 columns; parameterCalculate makes it
        /// non-negative, so -45 is looked up as 45, and the default 90 falls on the last column.
        /// </summary>
        public double Inclination = 90.0;
        /// <summary>
        /// Set by DirCalc or HCWDCalc; reset to zero on each calculation, so it stays zero for
        /// Side.
        /// </summary>
        public double PositionFactor;
        /// <summary>
        /// Holds BaseValue plus DirectionFactor partway through a calculation, which DirCalc and
        /// HCWDCalc read to choose their segment, and then gains PositionFactor.
        /// </summary>
        public double Total;
        public PlacementKind Position = PlacementKind.Side;
        public double DirectionFactor;

        /// <summary>
        /// Top correction read from Total: x nodes run 20..50 and y nodes start at 2.5 and drop 0.1
        /// per step. For Total 22.4, index 2 gives the points (22, 2.3) and (23, 2.2), and
        /// InterpolationTable is evaluated at 22.4.
        /// </summary>
        private void DirCalc()
        {
            int[] numArray = new int[0x1f];
            for (int i = 0; i <= 30; i++)
            {
                numArray[i] = i + 20;
            }
            double[] numArray2 = new double[0x1f];
            for (int j = 0; j <= 0x18; j++)
            {
                numArray2[j] = 2.5 - (0.1 * j);
            }
            // The cast truncates toward zero, and clamping to 29 keeps index + 1 inside the
            // 31-entry arrays, so totals outside 20..50 reuse the first or last segment.
            int index = ((int) this.Total) - 20;
            if (index < 0)
            {
                index = 0;
            }
            else if (index > 0x1d)
            {
                index = 0x1d;
            }
            double x = numArray2[index];
            double num3 = numArray2[index + 1];
            InterpolationTable interp = new InterpolationTable(2);
            interp.SetXValues(new double[] { numArray[index], numArray[index + 1] });
            interp.SetYValuesParams(new double[] { x, num3 });
            this.PositionFactor = interp.Interpolate(this.Total);
        }

        /// <summary>
        /// Bottom correction, built the same way as DirCalc but with y rising from -3.0 by 0.1 over
        /// all 31 nodes. For Total 25.0, index 5 gives the points (25, -2.5) and (26, -2.4).
        /// </summary>
        private void HCWDCalc()
        {
            int[] numArray = new int[0x1f];
            for (int i = 0; i <= 30; i++)
            {
                numArray[i] = i + 20;
            }
            double[] numArray2 = new double[0x1f];
            for (int j = 0; j <= 0x1e; j++)
            {
                numArray2[j] = -3.0 + (0.1 * j);
            }
            // A Total of 18.7 gives (int)18.7 - 20 = -2, which is clamped to 0.
            int index = ((int) this.Total) - 20;
            if (index < 0)
            {
                index = 0;
            }
            else if (index > 0x1d)
            {
                index = 0x1d;
            }
            double x = numArray2[index];
            double num3 = numArray2[index + 1];
            InterpolationTable interp = new InterpolationTable(2);
            interp.SetXValues(new double[] { numArray[index], numArray[index + 1] });
            interp.SetYValuesParams(new double[] { x, num3 });
            this.PositionFactor = interp.Interpolate(this.Total);
        }

        /// <summary>
        /// Order matters: the factors are cleared first, and the direction step must set Total
        /// before the position step because DirCalc and HCWDCalc read Total. Running them in the
        /// other order would use the Total left from the previous run. Example: Horizontal, Bottom
        /// and BaseValue 20 give a Total of 20, so HCWDCalc uses the points (20, -3.0) and (21,
        /// -2.9).
        /// </summary>
        public override void calculation()
        {
            this.parameterCalculate();
            if (this.Direction == DirectionKind.UpDirection)
            {
                this.UpCalc();
            }
            else if (this.Direction == DirectionKind.DownDirection)
            {
                this.DownCalc();
            }
            // For a horizontal direction, DirectionFactor is still the zero set by
            // parameterCalculate.
            this.Total = this.BaseValue + this.DirectionFactor;
            if (this.Position == PlacementKind.Top)
            {
                this.DirCalc();
            }
            else if (this.Position == PlacementKind.Bottom)
            {
                this.HCWDCalc();
            }
            // PositionFactor is zero for Side, which leaves Total as BaseValue plus
            // DirectionFactor.
            this.Total += this.PositionFactor;
        }

        /// <summary>
        /// Repeats calculation step for step; overriding one of the two does not change the other.
        /// </summary>
        public virtual void Calculate()
        {
            this.parameterCalculate();
            if (this.Direction == DirectionKind.UpDirection)
            {
                this.UpCalc();
            }
            else if (this.Direction == DirectionKind.DownDirection)
            {
                this.DownCalc();
            }
            this.Total = this.BaseValue + this.DirectionFactor;
            if (this.Position == PlacementKind.Top)
            {
                this.DirCalc();
            }
            else if (this.Position == PlacementKind.Bottom)
            {
                this.HCWDCalc();
            }
            this.Total += this.PositionFactor;
        }

        /// <summary>
        /// Clearing both factors keeps corrections from an earlier Direction or Position from
        /// carrying over; Total needs no reset because calculation assigns it outright.
        /// </summary>
        public override void parameterCalculate()
        {
            this.Inclination = Math.Abs(this.Inclination);
            this.DirectionFactor = 0.0;
            this.PositionFactor = 0.0;
        }

        /// <summary>
        /// Only takes the absolute value; unlike parameterCalculate, it leaves DirectionFactor and
        /// PositionFactor unchanged.
        /// </summary>
        public virtual void NormalizeInclination()
        {
            this.Inclination = Math.Abs(this.Inclination);
        }

        /// <summary>
        /// Two-stage lookup: rows[k] holds the values at angles 30, 45, 60 and 90 for base value 20
        /// + k. The two rows around BaseValue are each evaluated at Inclination, and those two
        /// results are then interpolated across the base values. rows must have at least 31
        /// entries, or rows[j] throws IndexOutOfRangeException.
        /// </summary>
        private double InterpolateByAngle(double[][] rows)
        {
            int[] numArray = new int[0x1f];
            for (int i = 0; i <= 30; i++)
            {
                numArray[i] = i + 20;
            }
            double[] angles = new double[] { 30.0, 45.0, 60.0, 90.0 };
            InterpolationTable[] tables = new InterpolationTable[0x1f];
            for (int j = 0; j <= 30; j++)
            {
                tables[j] = new InterpolationTable(4);
                tables[j].SetXValues(angles);
                tables[j].SetYValuesParams(rows[j]);
            }
            // The index comes from BaseValue, not Total, so the direction lookup does not depend
            // on Position.
            int index = ((int) this.BaseValue) - 20;
            if (index < 0)
            {
                index = 0;
            }
            else if (index > 0x1d)
            {
                index = 0x1d;
            }
            // For DownCalc with BaseValue 25 and Inclination 45, index 5 selects rows 5 and 6,
            // whose 45 column holds 2.8 and 2.7; those two values are then placed at x 25 and 26.
            double x = tables[index].Interpolate(this.Inclination);
            double num3 = tables[index + 1].Interpolate(this.Inclination);
            InterpolationTable interp = new InterpolationTable(2);
            interp.SetXValues(new double[] { numArray[index], numArray[index + 1] });
            interp.SetYValuesParams(new double[] { x, num3 });
            return interp.Interpolate(this.BaseValue);
        }

        /// <summary>
        /// Downward table of positive values that grow with angle and fall by 0.1 every second row,
        /// from 2.5..4.0 at base 20 to 1.0..2.5 at base 50.
        /// </summary>
        private void DownCalc()
        {
            double[][] rows = new double[][]
            {
                new double[] { 2.5, 3.0, 3.5, 4.0 },
                new double[] { 2.5, 3.0, 3.5, 4.0 },
                new double[] { 2.4, 2.9, 3.4, 3.9 },
                new double[] { 2.4, 2.9, 3.4, 3.9 },
                new double[] { 2.3, 2.8, 3.3, 3.8 },
                new double[] { 2.3, 2.8, 3.3, 3.8 },
                new double[] { 2.2, 2.7, 3.2, 3.7 },
                new double[] { 2.2, 2.7, 3.2, 3.7 },
                new double[] { 2.1, 2.6, 3.1, 3.6 },
                new double[] { 2.1, 2.6, 3.1, 3.6 },
                new double[] { 2.0, 2.5, 3.0, 3.5 },
                new double[] { 2.0, 2.5, 3.0, 3.5 },
                new double[] { 1.9, 2.4, 2.9, 3.4 },
                new double[] { 1.9, 2.4, 2.9, 3.4 },
                new double[] { 1.8, 2.3, 2.8, 3.3 },
                new double[] { 1.8, 2.3, 2.8, 3.3 },
                new double[] { 1.7, 2.2, 2.7, 3.2 },
                new double[] { 1.7, 2.2, 2.7, 3.2 },
                new double[] { 1.6, 2.1, 2.6, 3.1 },
                new double[] { 1.6, 2.1, 2.6, 3.1 },
                new double[] { 1.5, 2.0, 2.5, 3.0 },
                new double[] { 1.5, 2.0, 2.5, 3.0 },
                new double[] { 1.4, 1.9, 2.4, 2.9 },
                new double[] { 1.4, 1.9, 2.4, 2.9 },
                new double[] { 1.3, 1.8, 2.3, 2.8 },
                new double[] { 1.3, 1.8, 2.3, 2.8 },
                new double[] { 1.2, 1.7, 2.2, 2.7 },
                new double[] { 1.2, 1.7, 2.2, 2.7 },
                new double[] { 1.1, 1.6, 2.1, 2.6 },
                new double[] { 1.1, 1.6, 2.1, 2.6 },
                new double[] { 1.0, 1.5, 2.0, 2.5 }
            };
            this.DirectionFactor = this.InterpolateByAngle(rows);
        }

        /// <summary>
        /// Emits one entry for the final Total, plus three entries (a blank entry, the factor and
        /// the running total) for each active correction. That gives 1, 4 or 7 entries; when
        /// Position is not Side, Total appears twice.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            if (this.Direction != DirectionKind.HorizontalDirecrtion)
            {
                list.Add("");
                list.Add("" + MathHelpers.FormatDecimalPlaces(this.DirectionFactor, false));
                // This equals Total as it stood before the position correction was added.
                list.Add("" + MathHelpers.FormatDecimalPlaces(this.DirectionFactor + this.BaseValue, false));
            }
            if (this.Position != PlacementKind.Side)
            {
                list.Add("");
                list.Add("" + MathHelpers.FormatDecimalPlaces(this.PositionFactor, false));
                list.Add("" + MathHelpers.FormatDecimalPlaces(this.Total, false));
            }
            list.Add("" + MathHelpers.FormatDecimalPlaces(this.Total, false));
            return list;
        }

        /// <summary>
        /// Builds the same list as resultOutput, as a separate virtual method.
        /// </summary>
        public virtual List<string> BuildDetailedResults()
        {
            List<string> list = new List<string>();
            if (this.Direction != DirectionKind.HorizontalDirecrtion)
            {
                list.Add("");
                list.Add("" + MathHelpers.FormatDecimalPlaces(this.DirectionFactor, false));
                list.Add("" + MathHelpers.FormatDecimalPlaces(this.DirectionFactor + this.BaseValue, false));
            }
            if (this.Position != PlacementKind.Side)
            {
                list.Add("");
                list.Add("" + MathHelpers.FormatDecimalPlaces(this.PositionFactor, false));
                list.Add("" + MathHelpers.FormatDecimalPlaces(this.Total, false));
            }
            list.Add("" + MathHelpers.FormatDecimalPlaces(this.Total, false));
            return list;
        }

        /// <summary>
        /// Compact form with one labelled line for each active correction plus the total, giving
        /// one to three lines.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> list = new List<string>();
            if (this.Direction != DirectionKind.HorizontalDirecrtion)
            {
                list.Add("垂直方向x1为：" + MathHelpers.FormatDecimalPlaces(this.DirectionFactor, false));
            }
            if (this.Position != PlacementKind.Side)
            {
                list.Add("竖偏x2为：" + MathHelpers.FormatDecimalPlaces(this.PositionFactor, false));
            }
            list.Add("总高x为：" + MathHelpers.FormatDecimalPlaces(this.Total, false));
            return list;
        }

        /// <summary>
        /// Builds the same list as simpleResultOutput.
        /// </summary>
        public virtual List<string> BuildSimpleResults()
        {
            List<string> list = new List<string>();
            if (this.Direction != DirectionKind.HorizontalDirecrtion)
            {
                list.Add("垂直方向x1为：" + MathHelpers.FormatDecimalPlaces(this.DirectionFactor, false));
            }
            if (this.Position != PlacementKind.Side)
            {
                list.Add("竖偏x2为：" + MathHelpers.FormatDecimalPlaces(this.PositionFactor, false));
            }
            list.Add("总高x为：" + MathHelpers.FormatDecimalPlaces(this.Total, false));
            return list;
        }

        /// <summary>
        /// Upward table of negative values whose magnitude grows with angle. The 60 and 90 columns
        /// step 0.1 per row over the low base values and every second row after that. With the
        /// defaults (BaseValue 20, Inclination 90), rows 0 and 1 give -6.0 and -5.9.
        /// </summary>
        private void UpCalc()
        {
            double[][] rows = new double[][]
            {
                new double[] { -3.0, -4.0, -5.0, -6.0 },
                new double[] { -3.0, -4.0, -4.9, -5.9 },
                new double[] { -2.9, -3.9, -4.8, -5.8 },
                new double[] { -2.9, -3.9, -4.7, -5.7 },
                new double[] { -2.8, -3.8, -4.6, -5.6 },
                new double[] { -2.8, -3.8, -4.5, -5.5 },
                new double[] { -2.7, -3.7, -4.4, -5.4 },
                new double[] { -2.7, -3.7, -4.3, -5.3 },
                new double[] { -2.6, -3.6, -4.2, -5.2 },
                new double[] { -2.6, -3.6, -4.1, -5.1 },
                new double[] { -2.5, -3.5, -4.0, -5.0 },
                new double[] { -2.5, -3.5, -4.0, -4.9 },
                new double[] { -2.4, -3.4, -3.9, -4.8 },
                new double[] { -2.4, -3.4, -3.9, -4.7 },
                new double[] { -2.3, -3.3, -3.8, -4.6 },
                new double[] { -2.3, -3.3, -3.8, -4.5 },
                new double[] { -2.2, -3.2, -3.7, -4.4 },
                new double[] { -2.2, -3.2, -3.7, -4.3 },
                new double[] { -2.1, -3.1, -3.6, -4.2 },
                new double[] { -2.1, -3.1, -3.6, -4.1 },
                new double[] { -2.0, -3.0, -3.5, -4.0 },
                new double[] { -2.0, -3.0, -3.5, -4.0 },
                new double[] { -1.9, -2.9, -3.4, -3.9 },
                new double[] { -1.9, -2.9, -3.4, -3.9 },
                new double[] { -1.8, -2.8, -3.3, -3.8 },
                new double[] { -1.8, -2.8, -3.3, -3.8 },
                new double[] { -1.7, -2.7, -3.2, -3.7 },
                new double[] { -1.7, -2.7, -3.2, -3.7 },
                new double[] { -1.6, -2.6, -3.1, -3.6 },
                new double[] { -1.6, -2.6, -3.1, -3.6 },
                new double[] { -1.5, -2.5, -3.0, -3.5 }
            };
            this.DirectionFactor = this.InterpolateByAngle(rows);
        }
    }
}
