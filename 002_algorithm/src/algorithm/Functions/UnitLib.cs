/*
 * Converts section sizes, areas, higher-power section properties and masses from a given input
 * unit into globally configured target units, and supplies the matching unit labels. Each
 * conversion first normalises to millimetres raised to the needed power (or to grams), then
 * divides by the target unit's factor. A power-n conversion applies the linear factor n times on
 * the way in and again on the way out. The four static target fields are shared by every caller
 * and read at call time, so changing one affects all later results and labels.
 */
namespace Algorithm
{
    /// <summary>
    /// 没有double化整
    /// </summary>
    public static class SectionUnitConverter
    {
        /// <summary>
        /// Size values use SectionSizeUnit and area values use SectionAreaUnit. Linear, cubed,
        /// fourth-power and sixth-power property values all share SectionPropertyUnit.
        /// </summary>
        public static LengthUnit SectionSizeUnit = LengthUnit.mm;
        public static LengthUnit SectionAreaUnit = LengthUnit.cm;
        public static LengthUnit SectionPropertyUnit = LengthUnit.cm;
        public static MassUnitType MassUnit = MassUnitType.kg;
        public static string MassUnitStr
        {
            get
            {
                return MassUnit.ToString();
            }
        }
        public static string SectionSizeUnitStr
        {
            get
            {
                // Only inch has special labels ("in", "in_2", "in_4"); every other unit prints its
                // enum name, such as "mm" or "cm".
                if (SectionSizeUnit == LengthUnit.inch)
                {
                    return "in";
                }
                else
                {
                    return SectionSizeUnit.ToString();
                }
            }
        }
        public static string SectionAreaUnitStr
        {
            get
            {
                if (SectionAreaUnit == LengthUnit.inch)
                {
                    return "in_2";
                }
                else
                {
                    return SectionAreaUnit.ToString();
                }
            }
        }
        public static string SectionPropertyUnitStr
        {
            get
            {
                if (SectionPropertyUnit == LengthUnit.inch)
                {
                    return "in_4";
                }
                else
                {
                    return SectionPropertyUnit.ToString();
                }
            }
        }

        /// <summary>
        /// Same text as MassUnitStr.
        /// </summary>
        public static string GetMassUnitText()
        {
            return MassUnit.ToString();
        }
        /// <summary>
        /// Same text as SectionAreaUnitStr.
        /// </summary>
        public static string GetSectionAreaUnitText()
        {
            if (SectionAreaUnit == LengthUnit.inch)
            {
                return "in_2";
            }
            else
            {
                return SectionAreaUnit.ToString();
            }
        }
        /// <summary>
        /// Same text as SectionSizeUnitStr.
        /// </summary>
        public static string GetSectionSizeUnitText()
        {
            if (SectionSizeUnit == LengthUnit.inch)
            {
                return "in";
            }
            else
            {
                return SectionSizeUnit.ToString();
            }
        }
        public static string GetSectionPropertyUnitText()
        {
            if (SectionPropertyUnit == LengthUnit.inch)
            {
                return "in_4";
            }
            else
            {
                return SectionPropertyUnit.ToString();
            }
        }

        /// <summary>
        /// Example: 2.5 cm with SectionSizeUnit = mm becomes 25. A value given in mm passes through
        /// the first step unchanged.
        /// </summary>
        public static double ConvertToSizeUnit(double value, LengthUnit inputUnit = LengthUnit.mm)
        {
            double m = ToMillimeters(value, inputUnit);
            return FromMillimetersToSizeUnit(m);
        }
        /// <summary>
        /// Same body as ConvertToSizeUnit.
        /// </summary>
        public static double ConvertToSizeUnitAlt(double value, LengthUnit inputUnit = LengthUnit.mm)
        {
            double m = ToMillimeters(value, inputUnit);
            return FromMillimetersToSizeUnit(m);
        }

        /// <summary>
        /// Same body as ConvertToPropertyUnit.
        /// </summary>
        public static double ConvertToPropertyUnitAlt(double value, LengthUnit inputUnit = LengthUnit.cm)
        {
            double m = ToMillimeters(value, inputUnit);
            return FromMillimetersToPropertyUnit(m);
        }
        /// <summary>
        /// Converts a linear length into SectionPropertyUnit, for example 30 mm into 3 cm.
        /// </summary>
        public static double ConvertToPropertyUnit(double value, LengthUnit inputUnit = LengthUnit.cm)
        {
            double m = ToMillimeters(value, inputUnit);
            return FromMillimetersToPropertyUnit(m);
        }

        /// <summary>
        /// Example: 1 m² becomes 1,000,000 mm², which is 10,000 cm² with the default area unit.
        /// </summary>
        public static double ConvertSquaredToAreaUnit(double value, LengthUnit inputUnit = LengthUnit.cm)
        {
            double m = ToSquareMillimeters(value, inputUnit);
            return FromSquareMillimetersToAreaUnit(m);
        }
        public static double ConvertSquaredToAreaUnitAlt(double value, LengthUnit inputUnit = LengthUnit.cm)
        {
            double m = ToSquareMillimeters(value, inputUnit);
            return FromSquareMillimetersToAreaUnit(m);
        }

        /// <summary>
        /// Example: 1 dm³ becomes 1,000,000 mm³, which is 1,000 cm³ with the default property unit.
        /// </summary>
        public static double ConvertCubed(double value, LengthUnit inputUnit = LengthUnit.cm)
        {
            double m = ToCubicMillimeters(value, inputUnit);
            return FromCubicToPropertyUnit(m);
        }
        public static double ConvertCubedAlt(double value, LengthUnit inputUnit = LengthUnit.cm)
        {
            double m = ToCubicMillimeters(value, inputUnit);
            return FromCubicToPropertyUnit(m);
        }

        /// <summary>
        /// Example: 1 m⁴ becomes 1e12 mm⁴, which is 1e8 cm⁴ with the default property unit.
        /// </summary>
        public static double ConvertFourthPower(double value, LengthUnit inputUnit = LengthUnit.cm)
        {
            double m = ToFourthPowerMillimeters(value, inputUnit);
            return FromFourthPowerToPropertyUnit(m);
        }
        public static double ConvertFourthPowerAlt(double value, LengthUnit inputUnit = LengthUnit.cm)
        {
            double m = ToFourthPowerMillimeters(value, inputUnit);
            return FromFourthPowerToPropertyUnit(m);
        }

        /// <summary>
        /// Example: 1 cm⁶ becomes 1,000,000 mm⁶; with the default property unit cm this returns 1
        /// again.
        /// </summary>
        public static double ConvertSixthPower(double value, LengthUnit inputUnit = LengthUnit.cm)
        {
            double m = ToSixthPowerMillimeters(value, inputUnit);
            return FromSixthPowerToPropertyUnit(m);
        }
        public static double ConvertSixthPowerAlt(double value, LengthUnit inputUnit = LengthUnit.cm)
        {
            double m = ToSixthPowerMillimeters(value, inputUnit);
            return FromSixthPowerToPropertyUnit(m);
        }

        public static double ConvertMassUnitAlt(double value, MassUnitType inputUnit = MassUnitType.kg)
        {
            double m = ToGrams(value, inputUnit);
            return FromGramsToMassUnit(m);
        }
        /// <summary>
        /// Example: 2 lb becomes 907.18474 g, which is 0.90718474 with MassUnit = kg.
        /// </summary>
        public static double ConvertMassUnit(double value, MassUnitType inputUnit = MassUnitType.kg)
        {
            double m = ToGrams(value, inputUnit);
            return FromGramsToMassUnit(m);
        }

        private static double ToGrams(double value, MassUnitType inputUnit)
        {
            // Multiplies by the number of grams in one input unit. Any unit with no case passes
            // through unchanged and is treated as grams.
            switch (inputUnit)
            {
                case MassUnitType.kg: value *= 1000; break;
                case MassUnitType.t: value *= 1000000; break;
                case MassUnitType.lb: value *= 453.59237000; break;
                case MassUnitType.lt: value *= 1016046.9088; break;
                case MassUnitType.st: value *= 907184.74; break;
            }
            return value;
        }
        private static double FromGramsToMassUnit(double value)
        {
            // Divides by the same per-unit gram factors, so converting to MassUnit undoes ToGrams
            // when both use the same unit.
            switch (MassUnit)
            {
                case MassUnitType.kg: value /= 1000; break;
                case MassUnitType.t: value /= 1000000; break;
                case MassUnitType.lb: value /= 453.59237000; break;
                case MassUnitType.lt: value /= 1016046.9088; break;
                case MassUnitType.st: value /= 907184.74; break;
            }
            return value;
        }

        private static double ToMillimeters(double value, LengthUnit inputUnit)
        {
            // mm has no case, so it passes through unchanged as the base unit, as does any other
            // unit without a case.
            switch (inputUnit)
            {
                case LengthUnit.cm: value *= (10); break;
                case LengthUnit.dm: value *= (100); break;
                case LengthUnit.m: value *= (1000); break;
                case LengthUnit.inch: value *= 25.400000f; break;
                case LengthUnit.ft: value *= 304.79998779296875f; break;
            }
            return value;
        }
        private static double ToSquareMillimeters(double value, LengthUnit inputUnit)
        {
            // Applying the linear factor twice scales by its square, so cm multiplies by 100.
            value = ToMillimeters(value, inputUnit);
            value = ToMillimeters(value, inputUnit);
            return value;
        }
        private static double ToCubicMillimeters(double value, LengthUnit inputUnit)
        {
            // Applying the factor three times scales by its cube, so m multiplies by 1e9.
            value = ToMillimeters(value, inputUnit);
            value = ToMillimeters(value, inputUnit);
            value = ToMillimeters(value, inputUnit);
            return value;
        }
        private static double ToFourthPowerMillimeters(double value, LengthUnit inputUnit)
        {
            // Applying the factor four times scales by its fourth power, so cm multiplies by
            // 10,000.
            value = ToMillimeters(value, inputUnit);
            value = ToMillimeters(value, inputUnit);
            value = ToMillimeters(value, inputUnit);
            value = ToMillimeters(value, inputUnit);
            return value;
        }
        private static double ToSixthPowerMillimeters(double value, LengthUnit inputUnit)
        {
            // Applying the factor six times scales by its sixth power, so cm multiplies by
            // 1,000,000.
            value = ToMillimeters(value, inputUnit);
            value = ToMillimeters(value, inputUnit);
            value = ToMillimeters(value, inputUnit);
            value = ToMillimeters(value, inputUnit);
            value = ToMillimeters(value, inputUnit);
            value = ToMillimeters(value, inputUnit);
            return value;
        }
        private static double FromMillimetersToSizeUnit(double value)
        {
            // Divides millimetres by the target unit's length in mm. A target of mm leaves the
            // value unchanged.
            switch (SectionSizeUnit)
            {
                case LengthUnit.cm: value /= 10; break;
                case LengthUnit.dm: value /= 100; break;
                case LengthUnit.m: value /= 1000; break;
                case LengthUnit.inch: value /= 25.4; break;
                case LengthUnit.ft: value /= 304.8; break;
            }
            return value;
        }
        private static double FromMillimetersToPropertyUnit(double value)
        {
            // Same divisors as FromMillimetersToSizeUnit, but chosen by SectionPropertyUnit.
            switch (SectionPropertyUnit)
            {
                case LengthUnit.cm: value /= 10; break;
                case LengthUnit.dm: value /= 100; break;
                case LengthUnit.m: value /= 1000; break;
                case LengthUnit.inch: value /= 25.4; break;
                case LengthUnit.ft: value /= 304.8; break;
            }
            return value;
        }
        private static double ScaleToPropertyUnit(double value)
        {
            // Same as FromMillimetersToPropertyUnit; the power-n converters below call it n times.
            switch (SectionPropertyUnit)
            {
                case LengthUnit.cm: value /= 10; break;
                case LengthUnit.dm: value /= 100; break;
                case LengthUnit.m: value /= 1000; break;
                case LengthUnit.inch: value /= 25.4; break;
                case LengthUnit.ft: value /= 304.8; break;
            }
            return value;
        }
        private static double FromSquareMillimetersToAreaUnit(double value)
        {
            // The two identical switches divide by the linear factor twice, turning mm² into the
            // area unit: 10,000 mm² becomes 100 cm².
            switch (SectionAreaUnit)
            {
                case LengthUnit.cm: value /= 10; break;
                case LengthUnit.dm: value /= 100; break;
                case LengthUnit.m: value /= 1000; break;
                case LengthUnit.inch: value /= 25.4; break;
                case LengthUnit.ft: value /= 304.8; break;
            }
            switch (SectionAreaUnit)
            {
                case LengthUnit.cm: value /= 10; break;
                case LengthUnit.dm: value /= 100; break;
                case LengthUnit.m: value /= 1000; break;
                case LengthUnit.inch: value /= 25.4; break;
                case LengthUnit.ft: value /= 304.8; break;
            }
            return value;
        }
        private static double FromCubicToPropertyUnit(double value)
        {
            // Three divisions turn mm³ into the property unit cubed: 1,000 mm³ becomes 1 cm³.
            value = ScaleToPropertyUnit(value);
            value = ScaleToPropertyUnit(value);
            value = ScaleToPropertyUnit(value);
            return value;
        }
        private static double FromFourthPowerToPropertyUnit(double value)
        {
            // Four divisions turn mm⁴ into the property unit to the fourth: 10,000 mm⁴ becomes 1
            // cm⁴.
            value = ScaleToPropertyUnit(value);
            value = ScaleToPropertyUnit(value);
            value = ScaleToPropertyUnit(value);
            value = ScaleToPropertyUnit(value);
            return value;
        }
        private static double FromSixthPowerToPropertyUnit(double value)
        {
            // Six divisions turn mm⁶ into the property unit to the sixth: 1,000,000 mm⁶ becomes 1
            // cm⁶.
            value = ScaleToPropertyUnit(value);
            value = ScaleToPropertyUnit(value);
            value = ScaleToPropertyUnit(value);
            value = ScaleToPropertyUnit(value);
            value = ScaleToPropertyUnit(value);
            value = ScaleToPropertyUnit(value);
            return value;
        }
    }
}
