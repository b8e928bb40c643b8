/*
 * Supplies design inputs for reinforced concrete: per-grade concrete strengths and moduli,
 * per-type steel strengths and moduli, strength-dependent factors, minimum reinforcement and
 * stirrup ratios, minimum covers, spacing limits and stability factors. Every method is static and
 * keeps no state between calls. Switch-based lookups start from 0 and return 0 for any enum member
 * they do not list. Strength-based factors build a fresh InterpolationTable on each call, set its
 * X values before its Y values, and then interpolate one input. Several results chain together:
 * design values are characteristic values divided by 1.4, and the cube-based characteristic
 * compressive strength multiplies two interpolated factors. Many methods come in pairs with
 * identical bodies, so a change to one table has to be copied to its partner to keep the pair in
 * step.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    public static class ConcreteDesignFormulas
    {

        /// <summary>
        /// Picks a spacing limit from a depth band and a shear flag. The bands are depth ≤ 300, 300
        /// &lt; depth &lt; 500, 500 ≤ depth ≤ 800, and above 800. Depth 500 falls in the third band
        /// because the second band's test is strict, so it gives 250 with highShear and 350
        /// without. Zero or negative depths land in the first band.
        /// </summary>
        public static double GetSpacingLimit(double depth, bool highShear)
        {
            // The 0 is never returned, because the branches cover every double. A NaN depth fails
            // all three comparisons and reaches the last band, giving 300 or 400.
            double spacing = 0d;
            if (depth <= 300d)
            {
                if (highShear)
                {
                    spacing = 150d;
                }
                else
                {
                    spacing = 200d;
                }
            }
            else if (depth < 500d)
            {
                if (highShear)
                {
                    spacing = 200d;
                }
                else
                {
                    spacing = 300d;
                }
            }
            else if (depth <= 800d)
            {
                if (highShear)
                {
                    spacing = 250d;
                }
                else
                {
                    spacing = 350d;
                }
            }
            else
            {
                if (highShear)
                {
                    spacing = 300d;
                }
                else
                {
                    spacing = 400d;
                }
            }
            return spacing;
        }

        /// <summary>
        /// Adds each element of source to the end of target, in source order, and keeps duplicates.
        /// A null source throws when the loop starts, while a null target throws only once source
        /// has an item to add. Passing the same list as both arguments makes the loop throw
        /// InvalidOperationException, because the list grows while it is being enumerated.
        /// </summary>
        public static void AppendEntries(List<string> target, List<string> source)
        {
            foreach (string item in source)
            {
                target.Add(item);
            }
        }

        /// <summary>
        /// Returns the elastic modulus for a steel type. A member not listed in the switch, or an
        /// undefined enum value, leaves the starting 0. For example, HRB400 gives 200000 and
        /// SteelStrand gives 195000.
        /// </summary>
        public static double GetSteelElasticModulus(SteelType steelType)
        {
            double modulus = 0d;
            switch (steelType)
            {
                case SteelType.HPB300:
                    {
                        modulus = 210000d;
                        break;
                    }
                // HRB335, HRB400, HRB500 and PrestressedReinforcedBar share one case block through
                // stacked labels, so all four get 200000. Splitting one of them out needs its own
                // block and break.
                case SteelType.HRB335:
                case SteelType.HRB400:
                case SteelType.HRB500:
                case SteelType.PrestressedReinforcedBar:
                    {
                        modulus = 200000d;
                        break;
                    }
                case SteelType.StressSteelWire:
                    {
                        modulus = 205000d;
                        break;
                    }
                case SteelType.SteelStrand:
                    {
                        modulus = 195000d;
                        break;
                    }
            }
            return modulus;
        }

        /// <summary>
        /// Returns the design strength for the four bar types listed. Any other type, including
        /// StressSteelWire, SteelStrand and PrestressedReinforcedBar, falls through to 0. The value
        /// is kept in a float and widened on return, which is exact for these whole numbers.
        /// Callers that divide by this result, such as the ratio methods below, get infinity or NaN
        /// when it is 0.
        /// </summary>
        public static double GetSteelDesignStrength(SteelType steelType)
        {
            float strength = 0f;
            switch (steelType)
            {
                case SteelType.HPB300:
                    {
                        strength = 270f;
                        break;
                    }
                case SteelType.HRB335:
                    {
                        strength = 300f;
                        break;
                    }
                case SteelType.HRB400:
                    {
                        strength = 360f;
                        break;
                    }
                case SteelType.HRB500:
                    {
                        strength = 435f;
                        break;
                    }
            }
            return strength;
        }

        /// <summary>
        /// Looks up a per-grade compressive value; ungraded input gives 0. Because the value is
        /// stored as float, the returned double carries float rounding: 14.3f for C30 widens to
        /// about 14.3000002, not 14.3. The C80 entry of 35.9 agrees with
        /// GetDesignCompressiveStrengthFromCube(80), which works out to about 35.87.
        /// </summary>
        public static double GetAxialCompressiveDesignStrength(ConcreteGrade grade)
        {
            float strength = 0f;
            switch (grade)
            {
                case ConcreteGrade.C15:
                    {
                        strength = 7.2f;
                        break;
                    }
                case ConcreteGrade.C20:
                    {
                        strength = 9.6f;
                        break;
                    }
                case ConcreteGrade.C25:
                    {
                        strength = 11.9f;
                        break;
                    }
                case ConcreteGrade.C30:
                    {
                        strength = 14.3f;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        strength = 16.7f;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        strength = 19.1f;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        strength = 21.1f;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        strength = 23.1f;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        strength = 25.3f;
                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        strength = 27.5f;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        strength = 29.7f;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        strength = 31.8f;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        strength = 33.8f;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        strength = 35.9f;
                        break;
                    }
            }
            return strength;
        }

        /// <summary>
        /// Divides the cube-derived characteristic value by 1.4. Cube strength 80 gives about 50.22
        /// / 1.4 ≈ 35.87.
        /// </summary>
        public static double GetDesignCompressiveStrengthFromCube(double strength)
        {
            return GetCharacteristicCompressiveStrengthFromCube(strength) / 1.4;
        }

        /// <summary>
        /// Multiplies by 1.4, which undoes the division in the FromCube design methods. For
        /// example, 14.3 × 1.4 = 20.02.
        /// </summary>
        public static double ToCharacteristicStrength(double designValue)
        {
            return designValue * 1.4;
        }

        /// <summary>
        /// Chooses a minimum ratio by action type. Some branches depend only on yield strength, one
        /// only on a fixed value, and the rest on the larger of a fixed floor and 45 ×
        /// tensileStrength / yieldStrength. A yield strength of 0 makes the division give infinity
        /// for a positive tensile strength, and that then wins the max.
        /// </summary>
        public static double GetMinimumReinforcementRatio(ActionType actionType, double yieldStrength, double tensileStrength)
        {
            double ratio = 0d;
            double limit;
            switch (actionType)
            {
                case ActionType.FullCompression:
                    {
                        // The bands are checked from the highest down. 435 or more gives 0.5, 360
                        // up to 435 gives 0.55, and anything lower gives 0.6. For example, HRB335
                        // at 300 gives 0.6.
                        if (yieldStrength >= 435d)
                        {
                            ratio = 0.5;
                        }
                        else if (yieldStrength >= 360d)
                        {
                            ratio = 0.55;
                        }
                        else
                        {
                            ratio = 0.6;
                        }

                        // The literal 2.04f widens to about 2.0399999619 before the comparison. A
                        // double 2.04 therefore passes, and so does the 2.04f that
                        // GetConcreteTensileDesignStrength returns for C60. Yield 360 with C60
                        // gives 0.55 + 0.1 = 0.65.
                        if (tensileStrength >= 2.04f)
                        {
                            ratio += 0.1;
                        }
                        break;
                    }
                case ActionType.HalfCompression:
                    {
                        // HalfCompression returns 0.2 and does not read either strength.
                        ratio = 0.2;
                        break;
                    }
                case ActionType.SlabBending:
                    {
                        // For yield 360 and tensile 1.43, limit = 45 × 1.43 / 360 = 0.17875. This
                        // is above 0.15, so 0.17875 is returned.
                        limit = 45d * tensileStrength / yieldStrength;
                        if (yieldStrength >= 360d)
                        {
                            // The floor is 0.15 for yield 360 and above, and 0.2 below that. With
                            // yield 300 and tensile 1.43 the limit is 0.2145, which beats the 0.2
                            // floor.
                            ratio = 0.15 > limit ? 0.15 : limit;
                        }
                        else
                        {
                            ratio = 0.2 > limit ? 0.2 : limit;
                        }
                        break;
                    }
                case ActionType.DeepBeamLongitudinalBar:
                    {
                        // The upper bounds are inclusive. Yield 270 gives 0.25, 300 gives 0.2 and
                        // 435 gives 0.15, so stronger steel lowers the ratio.
                        if (yieldStrength <= 270d)
                        {
                            ratio = 0.25;
                        }
                        else if (yieldStrength <= 360d)
                        {
                            ratio = 0.2;
                        }
                        else
                        {
                            ratio = 0.15;
                        }
                        break;
                    }
                default:
                    {
                        // Any action type not listed uses a 0.2 floor. Yield 360 with tensile 1.27
                        // gives 0.15875, so the result is 0.2. Yield 300 with tensile 1.71 gives
                        // 0.2565, which is returned.
                        double minimum = 45d * tensileStrength / yieldStrength;
                        ratio = 0.2 > minimum ? 0.2 : minimum;
                        break;
                    }
            }
            return ratio;
        }

        /// <summary>
        /// Returns the same per-grade values as GetAxialCompressiveDesignStrength, with the same
        /// float rounding and 0 for unlisted grades.
        /// </summary>
        public static double GetAxialCompressiveStrength(ConcreteGrade grade)
        {
            float strength = 0f;
            switch (grade)
            {
                case ConcreteGrade.C15:
                    {
                        strength = 7.2f;
                        break;
                    }
                case ConcreteGrade.C20:
                    {
                        strength = 9.6f;
                        break;
                    }
                case ConcreteGrade.C25:
                    {
                        strength = 11.9f;
                        break;
                    }
                case ConcreteGrade.C30:
                    {
                        strength = 14.3f;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        strength = 16.7f;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        strength = 19.1f;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        strength = 21.1f;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        strength = 23.1f;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        strength = 25.3f;
                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        strength = 27.5f;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        strength = 29.7f;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        strength = 31.8f;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        strength = 33.8f;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        strength = 35.9f;
                        break;
                    }
            }
            return strength;
        }

        /// <summary>
        /// Returns a per-grade elastic modulus from a float table, with 0 for unlisted grades. The
        /// C30 entry of 30000 is a rounded value near GetElasticModulusFromCube(30), which is about
        /// 29791.
        /// </summary>
        public static double GetConcreteElasticModulus(ConcreteGrade grade)
        {
            float modulus = 0f;
            switch (grade)
            {
                case ConcreteGrade.C15:
                    {
                        modulus = 22000f;
                        break;
                    }
                case ConcreteGrade.C20:
                    {
                        modulus = 25500f;
                        break;
                    }
                case ConcreteGrade.C25:
                    {
                        modulus = 28000f;
                        break;
                    }
                case ConcreteGrade.C30:
                    {
                        modulus = 30000f;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        modulus = 31500f;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        modulus = 32500f;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        modulus = 33500f;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        modulus = 34500f;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        modulus = 35500f;
                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        modulus = 36000f;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        modulus = 36500f;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        modulus = 37000f;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        modulus = 37500f;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        modulus = 38000f;
                        break;
                    }
            }
            return modulus;
        }

        /// <summary>
        /// Computes 100000 / (2.2 + 34.7 / value). For 30 the denominator is 3.3567, giving about
        /// 29791. For 80 it is 2.6338, giving about 37969, near the 38000 C80 table entry. A value
        /// of 0 makes 34.7 / 0 infinite, so the result is 0.
        /// </summary>
        public static double GetElasticModulusFromCube(double value)
        {
            return 100000d / (2.2 + 34.7 / value);
        }

        /// <summary>
        /// Builds a two-point table mapping 50 to 1 and 80 to 0.8, and reads it at the given
        /// strength. Values between or beyond the breakpoints depend on InterpolationTable. The
        /// result matches GetConcreteStrengthFactor for every input.
        /// </summary>
        public static double GetConcreteStrengthFactorAlt(double strength)
        {

            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 50d, 80d });
            table.SetYValuesParams(new double[] { 1d, 0.8 });
            return table.Interpolate(strength);
        }

        /// <summary>
        /// The breakpoints 23.1 and 35.9 are the C50 and C80 values returned by
        /// GetAxialCompressiveDesignStrength. The input is therefore read on that scale: C50 maps
        /// to 1 and C80 maps to 0.85.
        /// </summary>
        public static double GetConfinementCoefficient(double value)
        {
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 23.1, 35.9 });
            table.SetYValuesParams(new double[] { 1d, 0.85 });
            return table.Interpolate(value);
        }

        /// <summary>
        /// Returns a per-grade characteristic compressive value, stored as double, so each value
        /// comes back exactly as its decimal literal. Unlisted grades give 0. The C80 entry of 50.2
        /// agrees with GetCharacteristicCompressiveStrengthFromCube(80), which is about 50.22.
        /// </summary>
        public static double GetCharacteristicCompressiveStrength(ConcreteGrade grade)
        {
            double strength = 0d;
            switch (grade)
            {
                case ConcreteGrade.C15:
                    {
                        strength = 10d;

                        break;
                    }
                case ConcreteGrade.C20:
                    {
                        strength = 13.4;
                        break;
                    }
                case ConcreteGrade.C25:
                    {
                        strength = 16.7;
                        break;
                    }
                case ConcreteGrade.C30:
                    {
                        strength = 20.1;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        strength = 23.4;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        strength = 26.8;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        strength = 29.6;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        strength = 32.4;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        strength = 35.5;

                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        strength = 38.5;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        strength = 41.5;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        strength = 44.5;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        strength = 47.4;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        strength = 50.2;
                        break;
                    }
            }
            return strength;
        }

        /// <summary>
        /// Reads a two-point table that maps 50 to 1 and 80 to 0.94. Strength 50 or C50-level input
        /// yields 1.
        /// </summary>
        public static double GetAlpha1Factor(double strength)
        {
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 50d, 80d });
            table.SetYValuesParams(new double[] { 1d, 0.94 });
            return table.Interpolate(strength);
        }

        /// <summary>
        /// Returns 1 for every grade; the argument is not read.
        /// </summary>
        public static double GetUnitFactor(ConcreteGrade grade)
        {
            return 1d;
        }

        /// <summary>
        /// Uses the same table and stacked-label grouping as GetSteelElasticModulus, including 0
        /// for unlisted types.
        /// </summary>
        public static double GetRebarElasticModulus(SteelType steelType)
        {
            double modulus = 0d;
            switch (steelType)
            {
                case SteelType.HPB300:
                    {
                        modulus = 210000d;
                        break;
                    }
                case SteelType.HRB335:
                case SteelType.HRB400:
                case SteelType.HRB500:
                case SteelType.PrestressedReinforcedBar:
                    {
                        modulus = 200000d;
                        break;
                    }
                case SteelType.StressSteelWire:
                    {
                        modulus = 205000d;
                        break;
                    }
                case SteelType.SteelStrand:
                    {
                        modulus = 195000d;
                        break;
                    }
            }
            return modulus;
        }

        /// <summary>
        /// Returns 1 whatever the grade; the argument is not read.
        /// </summary>
        public static double GetAgeFactor(ConcreteGrade grade)
        {
            return 1d;
        }

        /// <summary>
        /// Returns 1 up to C50, 0.8 at C80 and a linear formula in between. The comparison with C50
        /// uses the enum's underlying integers, so the order of the members' values decides which
        /// branch is taken.
        /// </summary>
        public static double GetStrengthReductionFactor(ConcreteGrade grade)
        {
            double factor = 0d;
            if (grade <= ConcreteGrade.C50)
            {
                factor = 1d;
            }
            else if (grade == ConcreteGrade.C80)
            {
                factor = 0.8;
            }
            else
            {
                // This step reads the underlying integer of the enum member. If C60's underlying
                // value is 60, the result is 1 − 10 / 30 × 0.2 ≈ 0.9333. If the value were 80, the
                // result would be 0.8, which the explicit C80 branch also returns.
                factor = 1d - ((int)grade - 50) / 30d * 0.2;
            }

            return factor;
        }

        /// <summary>
        /// Has the same body as GetCharacteristicTensileStrengthFromCube. Inputs below 10 or above
        /// 60 use a power formula, and inputs from 10 to 60 use a ten-point table.
        /// </summary>
        public static double GetCharacteristicTensileStrengthFromCubeAlt(double strength)
        {
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 40d, 80d });
            table.SetYValuesParams(new double[] { 1d, 0.87 });
            // The brittleness factor, which is 1 at 40 and 0.87 at 80, is used only by the two
            // formula branches. The table branch ignores it.
            double brittleness = table.Interpolate(strength);
            double deviation = 0d;
            // Below 10 the deviation stays 0, so the second power term is 1. Strength 9 gives
            // 0.3476 × 9^0.55 ≈ 0.3476 × 3.348 ≈ 1.164, times brittleness. Strength 0 yields 0,
            // and a negative strength makes Math.Pow return NaN.
            if (strength < 10d)
            {
                return 0.3476 * Math.Pow(strength, 0.55) * Math.Pow(1d - 1.645 * deviation, 0.45) * brittleness;
            }
            else if (strength > 60d)
            {
                // Above 60, the deviation of 0.1 makes (1 − 0.1645)^0.45 ≈ 0.922. Strength 70
                // gives 0.3476 × 10.35 × 0.922 ≈ 3.32, times brittleness.
                deviation = 0.1;
                return 0.3476 * Math.Pow(strength, 0.55) * Math.Pow(1d - 1.645 * deviation, 0.45) * brittleness;
            }
            else
            {
                // The ten breakpoints repeat GetCharacteristicTensileStrength for C15 to C60, so
                // input 30 reads 2.01. Inputs from 10 up to 15 lie before the first breakpoint, so
                // their result depends on how InterpolationTable treats out-of-range points.
                InterpolationTable stepTable = new InterpolationTable(10);
                stepTable.SetXValues(new double[] { 15d, 20d, 25d, 30d, 35d, 40d, 45d, 50d, 55d, 60d });
                stepTable.SetYValuesParams(new double[] { 1.27, 1.54, 1.78, 2.01, 2.2, 2.39, 2.51, 2.64, 2.74, 2.85 });
                return stepTable.Interpolate(strength);
            }
        }

        /// <summary>
        /// Returns 1 for every grade; the argument is not read.
        /// </summary>
        public static double GetLoadFactor(ConcreteGrade grade)
        {
            return 1d;
        }

        /// <summary>
        /// Reads a two-point table mapping 50 to 0.8 and 80 to 0.74. The factor falls as strength
        /// rises between these points.
        /// </summary>
        public static double GetBeta1Factor(double strength)
        {
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 50d, 80d });
            table.SetYValuesParams(new double[] { 0.8, 0.74 });
            return table.Interpolate(strength);
        }

        /// <summary>
        /// Returns 1 for every grade; the argument is not read.
        /// </summary>
        public static double GetTemperatureFactor(ConcreteGrade grade)
        {
            return 1d;
        }

        /// <summary>
        /// Multiplies tensileStrength / yieldStrength by a coefficient chosen by layer. First uses
        /// 30, Second 28, Third and Forth 26, and any other member 24. First with tensile 1.43 and
        /// yield 360 gives 0.1192. An unlisted member with tensile 1.27 and yield 270 gives 0.1129.
        /// </summary>
        public static double GetMinStirrupRatio(RebarLayer seismicGrade, double yieldStrength, double tensileStrength)
        {
            double ratio = 0d;
            switch (seismicGrade)
            {
                case RebarLayer.First:
                    {
                        ratio = 30d * tensileStrength / yieldStrength;
                        break;
                    }
                case RebarLayer.Second:
                    {
                        ratio = 28d * tensileStrength / yieldStrength;
                        break;
                    }
                // Third and Forth share one block through stacked labels.
                case RebarLayer.Third:
                case RebarLayer.Forth:
                    {
                        ratio = 26d * tensileStrength / yieldStrength;
                        break;
                    }
                // A yield of 0 from an unlisted steel type gives infinity for positive tensile
                // strength, or NaN when both inputs are 0.
                default:
                    {
                        ratio = 24d * tensileStrength / yieldStrength;
                        break;
                    }
            }
            return ratio;
        }

        /// <summary>
        /// Behaves like AppendEntries, including the throws for a null source, for a null target
        /// when source is non-empty, and for the same list passed twice.
        /// </summary>
        public static void AppendCollection(List<string> target, List<string> source)
        {
            foreach (string item in source)
            {
                target.Add(item);
            }
        }

        /// <summary>
        /// Uses the same coefficients and layer grouping as GetMinStirrupRatio. Second with tensile
        /// 1.71 and yield 300 gives 28 × 1.71 / 300 = 0.1596.
        /// </summary>
        public static double GetMinStirrupRatioAlt(RebarLayer seismicGrade, double yieldStrength, double tensileStrength)
        {
            double ratio = 0d;
            switch (seismicGrade)
            {
                case RebarLayer.First:
                    {
                        ratio = 30d * tensileStrength / yieldStrength;
                        break;
                    }
                case RebarLayer.Second:
                    {
                        ratio = 28d * tensileStrength / yieldStrength;
                        break;
                    }
                case RebarLayer.Third:
                case RebarLayer.Forth:
                    {
                        ratio = 26d * tensileStrength / yieldStrength;
                        break;
                    }
                default:
                    {
                        ratio = 24d * tensileStrength / yieldStrength;
                        break;
                    }
            }
            return ratio;
        }

        /// <summary>
        /// Multiplies by 1.4, the same as ToCharacteristicStrength. For example, 1.43 becomes
        /// 2.002.
        /// </summary>
        public static double ToCharacteristicStrengthAlt(double value)
        {
            return value * 1.4;
        }

        /// <summary>
        /// Splits the input into three regimes. The formula 0.3476 × s^0.55 × (1 − 1.645δ)^0.45 ×
        /// brittleness applies below 10 and above 60, with δ = 0 and δ = 0.1 respectively. From 10
        /// to 60 inclusive, a table lookup applies instead. The boundaries 10 and 60 both go to the
        /// table.
        /// </summary>
        public static double GetCharacteristicTensileStrengthFromCube(double strength)
        {
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 40d, 80d });
            table.SetYValuesParams(new double[] { 1d, 0.87 });
            double brittleness = table.Interpolate(strength);
            double deviation = 0d;
            if (strength < 10d)
            {
                return 0.3476 * Math.Pow(strength, 0.55) * Math.Pow(1d - 1.645 * deviation, 0.45) * brittleness;
            }
            else if (strength > 60d)
            {
                // Setting the deviation only in this branch is what makes the above-60 result
                // about 7.8% lower than the same expression with zero deviation.
                deviation = 0.1;
                return 0.3476 * Math.Pow(strength, 0.55) * Math.Pow(1d - 1.645 * deviation, 0.45) * brittleness;
            }
            else
            {
                // The table values here equal the per-grade values in
                // GetCharacteristicTensileStrength. Changing one set without the other makes
                // cube-based and grade-based results disagree at the breakpoints.
                InterpolationTable stepTable = new InterpolationTable(10);
                stepTable.SetXValues(new double[] { 15d, 20d, 25d, 30d, 35d, 40d, 45d, 50d, 55d, 60d });
                stepTable.SetYValuesParams(new double[] { 1.27, 1.54, 1.78, 2.01, 2.2, 2.39, 2.51, 2.64, 2.74, 2.85 });
                return stepTable.Interpolate(strength);
            }
        }

        /// <summary>
        /// Divides the cube-based characteristic tensile value by 1.4. Input 30 reads 2.01 from the
        /// table, and 2.01 / 1.4 ≈ 1.436, close to the 1.43 that GetConcreteTensileDesignStrength
        /// lists for C30.
        /// </summary>
        public static double GetDesignTensileStrengthFromCubeAlt(double strength)
        {
            return GetCharacteristicTensileStrengthFromCube(strength) / 1.4;
        }

        /// <summary>
        /// The integer 100000 is promoted to double because the divisor is double, so results match
        /// GetElasticModulusFromCube. For example, 50 gives 100000 / 2.894 ≈ 34554.
        /// </summary>
        public static double GetElasticModulusFromCubeAlt(double value)
        {
            return 100000 / (2.2 + 34.7 / value);
        }

        /// <summary>
        /// Holds the same per-grade characteristic compressive table as
        /// GetCharacteristicCompressiveStrength, returning 0 for unlisted grades.
        /// </summary>
        public static double GetCharacteristicCompressiveStrengthAlt(ConcreteGrade grade)
        {
            double strength = 0d;
            switch (grade)
            {
                case ConcreteGrade.C15:
                    {
                        strength = 10d;

                        break;
                    }
                case ConcreteGrade.C20:
                    {
                        strength = 13.4;
                        break;
                    }
                case ConcreteGrade.C25:
                    {
                        strength = 16.7;
                        break;
                    }
                case ConcreteGrade.C30:
                    {
                        strength = 20.1;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        strength = 23.4;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        strength = 26.8;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        strength = 29.6;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        strength = 32.4;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        strength = 35.5;

                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        strength = 38.5;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        strength = 41.5;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        strength = 44.5;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        strength = 47.4;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        strength = 50.2;
                        break;
                    }
            }
            return strength;
        }

        /// <summary>
        /// Returns the same four values as GetSteelDesignStrength and 0 for every other steel type.
        /// HPB300 gives 270.
        /// </summary>
        public static double GetSteelYieldStrength(SteelType steelType)
        {
            float strength = 0f;
            switch (steelType)
            {
                case SteelType.HPB300:
                    {
                        strength = 270f;
                        break;
                    }
                case SteelType.HRB335:
                    {
                        strength = 300f;
                        break;
                    }
                case SteelType.HRB400:
                    {
                        strength = 360f;
                        break;
                    }
                case SteelType.HRB500:
                    {
                        strength = 435f;
                        break;
                    }
            }
            return strength;
        }

        /// <summary>
        /// Multiplies the cube strength by 0.88 and by two interpolated factors. The result goes
        /// into both design-from-cube methods after division by 1.4.
        /// </summary>
        public static double GetCharacteristicCompressiveStrengthFromCube(double strength)
        {
            InterpolationTable ratioTable = new InterpolationTable(2);
            ratioTable.SetXValues(new double[] { 50d, 80d });
            ratioTable.SetYValuesParams(new double[] { 0.76, 0.82 });
            // This ratio factor is 0.76 at 50 and 0.82 at 80.
            double ratio = ratioTable.Interpolate(strength);
            InterpolationTable brittleTable = new InterpolationTable(2);
            brittleTable.SetXValues(new double[] { 40d, 80d });
            brittleTable.SetYValuesParams(new double[] { 1d, 0.87 });
            // This brittleness factor is 1 at 40 and 0.87 at 80; it uses the same breakpoints as
            // the tensile-from-cube methods.
            double brittleness = brittleTable.Interpolate(strength);
            // Cube strength 80 gives 0.88 × 0.82 × 0.87 × 80 ≈ 50.22, which matches the C80
            // characteristic entry of 50.2.
            return 0.88 * ratio * brittleness * strength;
        }

        /// <summary>
        /// Reads the same 23.1-to-1, 35.9-to-0.85 table as GetConfinementCoefficient.
        /// </summary>
        public static double GetConfinementCoefficientAlt(double value)
        {
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 23.1, 35.9 });
            table.SetYValuesParams(new double[] { 1d, 0.85 });
            return table.Interpolate(value);
        }

        /// <summary>
        /// Subtracts 0.00001 for each unit of strength above 50 from 0.0033. Strength 60 gives
        /// 0.0032 and 80 gives 0.003. At 50 or below, the result is held at 0.0033 by the upper
        /// cap.
        /// </summary>
        public static double GetUltimateStrain(double strength)
        {
            double strain = 0.0033 - (strength - 50d) / 100000d;
            if (strain > 0.0033)
            {
                strain = 0.0033;
            }
            return strain;
        }

        /// <summary>
        /// Returns 1 for every grade; the argument is not read.
        /// </summary>
        public static double GetCreepFactor(ConcreteGrade grade)
        {
            return 1d;
        }

        /// <summary>
        /// Returns a per-grade characteristic tensile value from a float table; C30 gives 2.01, and
        /// unlisted grades give 0. The C15 to C60 entries are also the breakpoints of the
        /// cube-based tensile table.
        /// </summary>
        public static double GetCharacteristicTensileStrength(ConcreteGrade grade)
        {
            float strength = 0f;
            switch (grade)
            {
                case ConcreteGrade.C15:
                    {
                        strength = 1.27f;
                        break;
                    }
                case ConcreteGrade.C20:
                    {
                        strength = 1.54f;
                        break;
                    }
                case ConcreteGrade.C25:
                    {
                        strength = 1.78f;
                        break;
                    }
                case ConcreteGrade.C30:
                    {
                        strength = 2.01f;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        strength = 2.2f;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        strength = 2.39f;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        strength = 2.51f;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        strength = 2.64f;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        strength = 2.74f;
                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        strength = 2.85f;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        strength = 2.93f;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        strength = 2.99f;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        strength = 3.05f;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        strength = 3.11f;
                        break;
                    }
            }
            return strength;
        }

        /// <summary>
        /// Looks up a minimum cover from member type and environment class, then adds 5 when the
        /// strength argument is 11.9 or less. Because strength defaults to 100, callers who omit it
        /// never get the extra 5.
        /// </summary>
        public static double GetMinimumCover(MemberType memberType, LayerPosition environmentClass, double strength = 100d)
        {
            double cover = 0d;
            // Slab, Wall and Shell share the smaller column of values. For example, Secondb gives
            // 25 here and 35 for other member types.
            if (memberType == MemberType.Slab || memberType == MemberType.Wall || memberType == MemberType.Shell)
            {
                switch (environmentClass)
                {
                    case LayerPosition.First:
                        {
                            cover = 15d;
                            break;
                        }
                    case LayerPosition.Seconda:
                        {
                            cover = 20d;
                            break;
                        }
                    case LayerPosition.Secondb:
                        {
                            cover = 25d;
                            break;
                        }
                    case LayerPosition.Thirda:
                        {
                            cover = 30d;
                            break;
                        }
                    case LayerPosition.Thirdb:
                        {
                            cover = 40d;
                            break;
                        }
                }
            }
            else if (memberType == MemberType.Foundation)
            {
                // Foundation returns 40 regardless of environment class; only the strength check
                // can still change it.
                cover = 40d;
            }
            else
            {
                // Every member type other than the four named above uses this column. An
                // environment class not listed in either switch leaves the cover at 0, or 5 after
                // the strength step.
                switch (environmentClass)
                {
                    case LayerPosition.First:
                        {
                            cover = 20d;
                            break;
                        }
                    case LayerPosition.Seconda:
                        {
                            cover = 25d;
                            break;
                        }
                    case LayerPosition.Secondb:
                        {
                            cover = 35d;
                            break;
                        }
                    case LayerPosition.Thirda:
                        {
                            cover = 40d;
                            break;
                        }
                    case LayerPosition.Thirdb:
                        {
                            cover = 50d;
                            break;
                        }
                }
            }
            // The threshold 11.9 equals the C25 entry of GetAxialCompressiveDesignStrength. That
            // float widens to about 11.8999996, so C25 passes the test. For example, a beam in
            // Secondb at C25 gives 35 + 5 = 40.
            if (strength <= 11.9)
                cover += 5;
            return cover;
        }

        /// <summary>
        /// Divides GetCharacteristicCompressiveStrengthFromCube by 1.4, the same as
        /// GetDesignCompressiveStrengthFromCube.
        /// </summary>
        public static double GetDesignCompressiveStrengthFromCubeAlt(double strength)
        {
            return GetCharacteristicCompressiveStrengthFromCube(strength) / 1.4;
        }

        /// <summary>
        /// Returns a stepped factor from the length-to-width ratio. Each step's upper bound is
        /// inclusive, and any ratio above 50 gives 0.
        /// </summary>
        public static double GetStabilityFactor(double length, double width)
        {
            double factor = 0d;
            // Length is scaled by 1000 before dividing, so it is expected in units a thousand
            // times larger than width's. Length 4 with width 400 gives a ratio of 10, which
            // returns 0.98. A ratio of 10.5 moves to the next step and returns 0.95.
            length = 1000d * length;
            // Any ratio of 8 or less returns 1, including negative ratios.
            if (length / width <= 8d)
            {
                factor = 1d;
            }
            else if (length / width <= 10d)
            {
                factor = 0.98;
            }
            else if (length / width <= 12d)
            {
                factor = 0.95;
            }
            else if (length / width <= 14d)
            {
                factor = 0.92;
            }
            else if (length / width <= 16d)
            {
                factor = 0.87;
            }
            else if (length / width <= 18d)
            {
                factor = 0.81;
            }
            else if (length / width <= 20d)
            {
                factor = 0.75;
            }
            else if (length / width <= 22d)
            {
                factor = 0.7;
            }
            else if (length / width <= 24d)
            {
                factor = 0.65;
            }
            else if (length / width <= 26d)
            {
                factor = 0.6;
            }
            else if (length / width <= 28d)
            {
                factor = 0.56;
            }
            else if (length / width <= 30d)
            {
                factor = 0.52;
            }
            else if (length / width <= 32d)
            {
                factor = 0.48;
            }
            else if (length / width <= 34d)
            {
                factor = 0.44;
            }
            else if (length / width <= 36d)
            {
                factor = 0.4;
            }
            else if (length / width <= 38d)
            {
                factor = 0.36;
            }
            else if (length / width <= 40d)
            {
                factor = 0.32;
            }
            else if (length / width <= 42d)
            {
                factor = 0.29;
            }
            else if (length / width <= 44d)
            {
                factor = 0.26;
            }
            else if (length / width <= 46d)
            {
                factor = 0.23;
            }
            else if (length / width <= 48d)
            {
                factor = 0.21;
            }
            else if (length / width <= 50d)
            {
                factor = 0.19;
            }

            else
            {
                // A zero width with positive length gives an infinite ratio and lands here. So
                // does NaN, because every comparison above is false for it.
                factor = 0d;
            }
            return factor;
        }

        /// <summary>
        /// Uses the same depth bands and strict 500 boundary as GetSpacingLimit. Depth 300 with
        /// highShear gives 150.
        /// </summary>
        public static double GetSpacingLimitAlt(double depth, bool highShear)
        {
            double spacing = 0d;
            if (depth <= 300d)
            {
                if (highShear)
                {
                    spacing = 150d;
                }
                else
                {
                    spacing = 200d;
                }
            }
            else if (depth < 500d)
            {
                if (highShear)
                {
                    spacing = 200d;
                }
                else
                {
                    spacing = 300d;
                }
            }
            else if (depth <= 800d)
            {
                if (highShear)
                {
                    spacing = 250d;
                }
                else
                {
                    spacing = 350d;
                }
            }
            else
            {
                if (highShear)
                {
                    spacing = 300d;
                }
                else
                {
                    spacing = 400d;
                }
            }
            return spacing;
        }

        /// <summary>
        /// Lists fatigue moduli only from C30 to C80. C15, C20, C25 and any other unlisted grade
        /// return 0.
        /// </summary>
        public static double GetConcreteFatigueModulus(ConcreteGrade grade)
        {
            float modulus = 0f;
            switch (grade)
            {
                case ConcreteGrade.C30:
                    {
                        modulus = 13000f;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        modulus = 14000f;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        modulus = 15000f;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        modulus = 15500f;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        modulus = 16000f;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        modulus = 16500f;
                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        modulus = 17000f;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        modulus = 17500f;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        modulus = 18000f;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        modulus = 18500f;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        modulus = 19000f;
                        break;
                    }
            }
            return modulus;
        }

        /// <summary>
        /// Uses the same cover table, Foundation rule and +5 strength adjustment as
        /// GetMinimumCover. A slab in Thirdb at strength 9.6 gives 40 + 5 = 45.
        /// </summary>
        public static double GetMinimumCoverValue(MemberType memberType, LayerPosition environmentClass, double strength = 100d)
        {
            double cover = 0d;
            if (memberType == MemberType.Slab || memberType == MemberType.Wall || memberType == MemberType.Shell)
            {
                switch (environmentClass)
                {
                    case LayerPosition.First:
                        {
                            cover = 15d;
                            break;
                        }
                    case LayerPosition.Seconda:
                        {
                            cover = 20d;
                            break;
                        }
                    case LayerPosition.Secondb:
                        {
                            cover = 25d;
                            break;
                        }
                    case LayerPosition.Thirda:
                        {
                            cover = 30d;
                            break;
                        }
                    case LayerPosition.Thirdb:
                        {
                            cover = 40d;
                            break;
                        }
                }
            }
            else if (memberType == MemberType.Foundation)
            {
                cover = 40d;
            }
            else
            {
                switch (environmentClass)
                {
                    case LayerPosition.First:
                        {
                            cover = 20d;
                            break;
                        }
                    case LayerPosition.Seconda:
                        {
                            cover = 25d;
                            break;
                        }
                    case LayerPosition.Secondb:
                        {
                            cover = 35d;
                            break;
                        }
                    case LayerPosition.Thirda:
                        {
                            cover = 40d;
                            break;
                        }
                    case LayerPosition.Thirdb:
                        {
                            cover = 50d;
                            break;
                        }
                }
            }
            if (strength <= 11.9)
                cover += 5;
            return cover;
        }

        /// <summary>
        /// Returns a per-grade tensile value held in a float named ratio; unlisted grades give 0.
        /// The C60 value of 2.04f matches the 2.04f threshold in GetMinimumReinforcementRatio
        /// exactly, so passing it through unchanged triggers the +0.1.
        /// </summary>
        public static double GetConcreteTensileDesignStrength(ConcreteGrade grade)
        {
            float ratio = 0f;
            switch (grade)
            {
                case ConcreteGrade.C15:
                    {
                        ratio = 0.91f;
                        break;
                    }
                case ConcreteGrade.C20:
                    {
                        ratio = 1.1f;
                        break;
                    }
                case ConcreteGrade.C25:
                    {
                        ratio = 1.27f;
                        break;
                    }
                case ConcreteGrade.C30:
                    {
                        ratio = 1.43f;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        ratio = 1.57f;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        ratio = 1.71f;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        ratio = 1.8f;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        ratio = 1.89f;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        ratio = 1.96f;
                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        ratio = 2.04f;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        ratio = 2.09f;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        ratio = 2.14f;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        ratio = 2.18f;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        ratio = 2.22f;
                        break;
                    }
            }
            return ratio;
        }

        /// <summary>
        /// Reads the two-point table mapping 50 to 1 and 80 to 0.8, the same as
        /// GetConcreteStrengthFactorAlt.
        /// </summary>
        public static double GetConcreteStrengthFactor(double strength)
        {
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 50d, 80d });
            table.SetYValuesParams(new double[] { 1d, 0.8 });
            return table.Interpolate(strength);
        }

        /// <summary>
        /// Divides the cube-based characteristic tensile value by 1.4. Input 60 reads 2.85, giving
        /// about 2.036, near the 2.04 listed for C60.
        /// </summary>
        public static double GetDesignTensileStrengthFromCube(double strength)
        {
            return GetCharacteristicTensileStrengthFromCube(strength) / 1.4;
        }

        /// <summary>
        /// Interpolates a stability factor from a ratio that the caller supplies directly, with no
        /// ×1000 scaling. The 22 X breakpoints depend on the section shape, and all shapes share
        /// one list of 22 factors.
        /// </summary>
        public static double GetStabilityFactorByShape(double ratio, SectionShape shape)
        {
            InterpolationTable table = new InterpolationTable(11);
            switch (shape)
            {
                case SectionShape.Rectangle:
                    {
                        // The rectangle breakpoints match the step bounds of GetStabilityFactor.
                        // At ratio 10 both methods give 0.98, but between breakpoints this method
                        // interpolates rather than stepping.
                        table.SetXValues(new double[]{8d,10d,12d,14d,16d,18d,20d,22d,24d,26d,28d,30d,32d,34d,36d,38d,40d,42d,44d,46d,48d,50d});
                       
                        break;
                    }
                case SectionShape.Circle:
                    {
                        // For a circle, ratio 8.5 maps to 0.98 and 43 maps to 0.19.
                        table.SetXValues(new double[]{7d,8.5,10.5,12d,14d,15.5,17d,19d,21d,22.5,24d,26d,28d,29.5,31d,33d,34.5,36.5,38d,40d,41.5,43d});
                      
                        break;
                    }
                case SectionShape.UserDefine:
                    {
                        // For UserDefine, ratio 35 maps to 0.98 and 174 maps to 0.19.
                        table.SetXValues(new double[]{28d,35d,42d,48d,55d,62d,69d,76d,83d,90d,97d,104d,111d,118d,125d,132d,139d,146d,153d,160d,167d,174d});
                      
                        break;
                    }
            }
            // These 22 factors are the same values GetStabilityFactor returns step by step, and
            // they stay in one-to-one order with whichever X list was set.
            table.SetYValuesParams(new double[]{1d,0.98,0.95,0.92,0.87,0.81,0.75,0.7,0.65,0.6,0.56,0.52,0.48,0.44,0.4,0.36,0.32,0.29,0.26,0.23,0.21,0.19});
           
            return table.Interpolate(ratio);
        }

        /// <summary>
        /// Returns 1 for every grade; the argument is not read.
        /// </summary>
        public static double GetPartialSafetyFactor(ConcreteGrade grade)
        {
            return 1d;
        }

        /// <summary>
        /// Holds the same float table as GetCharacteristicTensileStrength; C80 gives 3.11 and
        /// unlisted grades give 0.
        /// </summary>
        public static double GetCharacteristicTensileStrengthAlt(ConcreteGrade grade)
        {
            float strength = 0f;
            switch (grade)
            {
                case ConcreteGrade.C15:
                    {
                        strength = 1.27f;
                        break;
                    }
                case ConcreteGrade.C20:
                    {
                        strength = 1.54f;
                        break;
                    }
                case ConcreteGrade.C25:
                    {
                        strength = 1.78f;
                        break;
                    }
                case ConcreteGrade.C30:
                    {
                        strength = 2.01f;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        strength = 2.2f;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        strength = 2.39f;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        strength = 2.51f;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        strength = 2.64f;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        strength = 2.74f;
                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        strength = 2.85f;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        strength = 2.93f;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        strength = 2.99f;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        strength = 3.05f;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        strength = 3.11f;
                        break;
                    }
            }
            return strength;
        }

        /// <summary>
        /// Holds the same float modulus table as GetConcreteElasticModulus; C50 gives 34500.
        /// </summary>
        public static double GetConcreteElasticModulusValue(ConcreteGrade grade)
        {
            float modulus = 0f;
            switch (grade)
            {
                case ConcreteGrade.C15:
                    {
                        modulus = 22000f;
                        break;
                    }
                case ConcreteGrade.C20:
                    {
                        modulus = 25500f;
                        break;
                    }
                case ConcreteGrade.C25:
                    {
                        modulus = 28000f;
                        break;
                    }
                case ConcreteGrade.C30:
                    {
                        modulus = 30000f;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        modulus = 31500f;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        modulus = 32500f;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        modulus = 33500f;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        modulus = 34500f;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        modulus = 35500f;
                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        modulus = 36000f;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        modulus = 36500f;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        modulus = 37000f;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        modulus = 37500f;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        modulus = 38000f;
                        break;
                    }
            }
            return modulus;
        }

        /// <summary>
        /// Reads the same 50-to-0.8, 80-to-0.74 table as GetBeta1Factor.
        /// </summary>
        public static double GetBeta1FactorAlt(double strength)
        {
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 50d, 80d });
            table.SetYValuesParams(new double[] { 0.8, 0.74 });
            return table.Interpolate(strength);
        }

        /// <summary>
        /// Uses the same linear drop and 0.0033 cap as GetUltimateStrain. Strength 70 gives 0.0031.
        /// </summary>
        public static double GetUltimateStrainAlt(double strength)
        {
            double strain = 0.0033 - (strength - 50d) / 100000d;
            if (strain > 0.0033)
            {
                strain = 0.0033;
            }
            return strain;
        }

        /// <summary>
        /// Sets the same shape-dependent breakpoints and shared factor list as
        /// GetStabilityFactorByShape. A circle at ratio 14 gives 0.92.
        /// </summary>
        public static double GetStabilityFactorByShapeAlt(double ratio,SectionShape shape)
        {
            InterpolationTable table = new InterpolationTable(11);
            switch (shape)
            {
                case SectionShape.Rectangle:
                    {
                        table.SetXValues(new double[]{8d,10d,12d,14d,16d,18d,20d,22d,24d,26d,28d,30d,32d,34d,36d,38d,40d,42d,44d,46d,48d,50d});
                        break;
                    }
                case SectionShape.Circle:
                    {
                        table.SetXValues(new double[]{7d,8.5,10.5,12d,14d,15.5,17d,19d,21d,22.5,24d,26d,28d,29.5,31d,33d,34.5,36.5,38d,40d,41.5,43d});
                        break;
                    }
                case SectionShape.UserDefine:
                    {
                        table.SetXValues(new double[]{28d,35d,42d,48d,55d,62d,69d,76d,83d,90d,97d,104d,111d,118d,125d,132d,139d,146d,153d,160d,167d,174d});
                        break;
                    }
            }
            table.SetYValuesParams(new double[]{1d,0.98,0.95,0.92,0.87,0.81,0.75,0.7,0.65,0.6,0.56,0.52,0.48,0.44,0.4,0.36,0.32,0.29,0.26,0.23,0.21,0.19});
            return table.Interpolate(ratio);
        }

        /// <summary>
        /// Reads the same 50-to-1, 80-to-0.94 table as GetAlpha1Factor.
        /// </summary>
        public static double GetAlpha1FactorAlt(double strength)
        {
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 50d, 80d });
            table.SetYValuesParams(new double[] { 1d, 0.94 });
            return table.Interpolate(strength);
        }

        /// <summary>
        /// Holds the same C30 to C80 fatigue modulus table as GetConcreteFatigueModulus, and
        /// returns 0 for lower grades.
        /// </summary>
        public static double GetConcreteFatigueModulusAlt(ConcreteGrade grade)
        {
            float modulus = 0f;
            switch (grade)
            {
                case ConcreteGrade.C30:
                    {
                        modulus = 13000f;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        modulus = 14000f;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        modulus = 15000f;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        modulus = 15500f;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        modulus = 16000f;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        modulus = 16500f;
                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        modulus = 17000f;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        modulus = 17500f;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        modulus = 18000f;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        modulus = 18500f;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        modulus = 19000f;
                        break;
                    }
            }
            return modulus;
        }

        /// <summary>
        /// Repeats GetMinimumReinforcementRatio case by case. With yield 435 and tensile 1.43,
        /// FullCompression gives 0.5, because 1.43 is below 2.04. SlabBending with yield 270 and
        /// tensile 1.1 gives max(0.2, 0.1833) = 0.2.
        /// </summary>
        public static double GetMinimumReinforcementRatioAlt(ActionType actionType, double yieldStrength, double tensileStrength)
        {
            double ratio = 0d;
            double limit;
            switch (actionType)
            {
                case ActionType.FullCompression:
                    {
                        if (yieldStrength >= 435d)
                        {
                            ratio = 0.5;
                        }
                        else if (yieldStrength >= 360d)
                        {
                            ratio = 0.55;
                        }
                        else
                        {
                            ratio = 0.6;
                        }
                        if (tensileStrength >= 2.04f)
                        {
                            ratio += 0.1;
                        }
                        break;
                    }
                case ActionType.HalfCompression:
                    {
                        ratio = 0.2;
                        break;
                    }
                case ActionType.SlabBending:
                    {
                        limit = 45d * tensileStrength / yieldStrength;
                        if (yieldStrength >= 360d)
                        {
                            ratio = 0.15 > limit ? 0.15 : limit;
                        }
                        else
                        {
                            ratio = 0.2 > limit ? 0.2 : limit;
                        }
                        break;
                    }
                case ActionType.DeepBeamLongitudinalBar:
                    {
                        if (yieldStrength <= 270d)
                        {
                            ratio = 0.25;
                        }
                        else if (yieldStrength <= 360d)
                        {
                            ratio = 0.2;
                        }
                        else
                        {
                            ratio = 0.15;
                        }
                        break;
                    }
                default:
                    {
                        double minimum = 45d * tensileStrength / yieldStrength;
                        ratio = 0.2 > minimum ? 0.2 : minimum;
                        break;
                    }
            }
            return ratio;
        }

        /// <summary>
        /// Computes the same 0.88 × ratio × brittleness × strength product as
        /// GetCharacteristicCompressiveStrengthFromCube. Input 80 gives about 50.22.
        /// </summary>
        public static double GetCharacteristicCompressiveStrengthFromCubeAlt(double strength)
        {
            InterpolationTable ratioTable = new InterpolationTable(2);
            ratioTable.SetXValues(new double[] { 50d, 80d });
            ratioTable.SetYValuesParams(new double[] { 0.76, 0.82 });
            double ratio = ratioTable.Interpolate(strength);
            InterpolationTable brittleTable = new InterpolationTable(2);
            brittleTable.SetXValues(new double[] { 40d, 80d });
            brittleTable.SetYValuesParams(new double[] { 1d, 0.87 });
            double brittleness = brittleTable.Interpolate(strength);
            return 0.88 * ratio * brittleness * strength;
        }

        /// <summary>
        /// Holds the same float table as GetConcreteTensileDesignStrength; C30 gives about 1.43.
        /// </summary>
        public static double GetConcreteTensileDesignStrengthAlt(ConcreteGrade grade)
        {
            float ratio = 0f;
            switch (grade)
            {
                case ConcreteGrade.C15:
                    {
                        ratio = 0.91f;
                        break;
                    }
                case ConcreteGrade.C20:
                    {
                        ratio = 1.1f;
                        break;
                    }
                case ConcreteGrade.C25:
                    {
                        ratio = 1.27f;
                        break;
                    }
                case ConcreteGrade.C30:
                    {
                        ratio = 1.43f;
                        break;
                    }
                case ConcreteGrade.C35:
                    {
                        ratio = 1.57f;
                        break;
                    }
                case ConcreteGrade.C40:
                    {
                        ratio = 1.71f;
                        break;
                    }
                case ConcreteGrade.C45:
                    {
                        ratio = 1.8f;
                        break;
                    }
                case ConcreteGrade.C50:
                    {
                        ratio = 1.89f;
                        break;
                    }
                case ConcreteGrade.C55:
                    {
                        ratio = 1.96f;
                        break;
                    }
                case ConcreteGrade.C60:
                    {
                        ratio = 2.04f;
                        break;
                    }
                case ConcreteGrade.C65:
                    {
                        ratio = 2.09f;
                        break;
                    }
                case ConcreteGrade.C70:
                    {
                        ratio = 2.14f;
                        break;
                    }
                case ConcreteGrade.C75:
                    {
                        ratio = 2.18f;
                        break;
                    }
                case ConcreteGrade.C80:
                    {
                        ratio = 2.22f;
                        break;
                    }
            }
            return ratio;
        }

        /// <summary>
        /// Uses the same ×1000 scaling and inclusive steps as GetStabilityFactor. Length 6 with
        /// width 300 gives a ratio of 20, which returns 0.75.
        /// </summary>
        public static double GetStabilityFactorAlt(double length, double width)
        {
            double factor = 0d;
            length = 1000d * length;
            if (length / width <= 8d)
            {
                factor = 1d;
            }
            else if (length / width <= 10d)
            {
                factor = 0.98;
            }
            else if (length / width <= 12d)
            {
                factor = 0.95;
            }
            else if (length / width <= 14d)
            {
                factor = 0.92;
            }
            else if (length / width <= 16d)
            {
                factor = 0.87;
            }
            else if (length / width <= 18d)
            {
                factor = 0.81;
            }
            else if (length / width <= 20d)
            {
                factor = 0.75;
            }
            else if (length / width <= 22d)
            {
                factor = 0.7;
            }
            else if (length / width <= 24d)
            {
                factor = 0.65;
            }
            else if (length / width <= 26d)
            {
                factor = 0.6;
            }
            else if (length / width <= 28d)
            {
                factor = 0.56;
            }
            else if (length / width <= 30d)
            {
                factor = 0.52;
            }
            else if (length / width <= 32d)
            {
                factor = 0.48;
            }
            else if (length / width <= 34d)
            {
                factor = 0.44;
            }
            else if (length / width <= 36d)
            {
                factor = 0.4;
            }
            else if (length / width <= 38d)
            {
                factor = 0.36;
            }
            else if (length / width <= 40d)
            {
                factor = 0.32;
            }
            else if (length / width <= 42d)
            {
                factor = 0.29;
            }
            else if (length / width <= 44d)
            {
                factor = 0.26;
            }
            else if (length / width <= 46d)
            {
                factor = 0.23;
            }
            else if (length / width <= 48d)
            {
                factor = 0.21;
            }
            else if (length / width <= 50d)
            {
                factor = 0.19;
            }

            else
            {
                factor = 0d;
            }
            return factor;
        }

        /// <summary>
        /// Repeats GetStrengthReductionFactor, including its reliance on the enum's underlying
        /// integers. The explicit C80 result of 0.8 equals what the formula gives for an underlying
        /// value of 80.
        /// </summary>
        public static double GetStrengthReductionFactorAlt(ConcreteGrade grade)
        {
            double factor = 0d;
            if (grade <= ConcreteGrade.C50)
            {
                factor = 1d;
            }
            else if (grade == ConcreteGrade.C80)
            {
                factor = 0.8;
            }
            else
            {
                factor = 1d - ((int)grade - 50) / 30d * 0.2;
            }

            return factor;
        }
    }
}
