/*
 * Computes a shear capacity for a concrete section from its geometry, stirrup reinforcement,
 * applied forces and a load case, and formats the result as report lines. calculation first calls
 * parameterCalculate, which derives the effective depth and rescales the force inputs in place. It
 * then picks a shear span ratio for the load case, combines a concrete term, a stirrup or minimum
 * term and an axial-force deduction, and divides by the safety factor. resultOutput and
 * simpleResultOutput only read the fields that calculation filled in, so they should run after it.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// Beam shear force
    /// </summary>
    public class ConcreteShearCalc : BasicClass
    {
        /// <summary>
        /// parameterCalculate lowers this object's fy to 360 when it is above 360, so the cap is
        /// kept on the steel itself.
        /// </summary>
        public SteelMaterial Steel = new SteelMaterial(0);

        /// <summary>
        /// parameterCalculate multiplies this by 1000 before it is used.
        /// </summary>
        public double AxialForce = 100;

        /// <summary>
        /// parameterCalculate multiplies this by 1,000,000, while ShearForce is multiplied by 1000.
        /// </summary>
        public double BendingMoment = 50;

        public double ShearForce = 20;

        public double ShearSpanLength = 1000;

        public double SectionWidth = 300;

        public double SectionHeight = 500;

        public double CoverThickness = 30;
        /// <summary>
        /// This is scaled by 1000 (3 becomes 3000) so it is on the same scale as EffectiveDepth in
        /// the FrameColumnInLayer ratio.
        /// </summary>
        public double ClearHeight = 3;

        public double StirrupArea = 314;

        public double StirrupSpacing = 200;

        /// <summary>
        /// 箍筋抗拉强度设计值超过 360 时按 360 取用，则 = true
        /// </summary>
        public bool YieldCapped = false;

        /// <summary>
        /// SectionHeight minus CoverThickness, so 470 with the defaults.
        /// </summary>
        public double EffectiveDepth;

        /// <summary>
        /// 计算参数，剪跨比
        /// </summary>
        public double ShearFactor = 1.5;


        /// <summary>
        /// Equals 1.75 / (ShearFactor + 1). It is 0.7 for the uniform-load ratio of 1.5.
        /// </summary>
        public double ShearCoefficient;

        public double ShearCapacity;

        /// <summary>
        /// Stirrup term: yield strength times StirrupArea times EffectiveDepth divided by
        /// StirrupSpacing.
        /// </summary>
        public double StirrupForce;

        /// <summary>
        /// Holds the larger of StirrupForce and 0.36 * TensileStrength * SectionWidth *
        /// EffectiveDepth.
        /// </summary>
        public double MinimumShear;

        /// <summary>
        /// Left unset, this is FrameColumn, the first enum member.
        /// </summary>
        public ConcreteShearCalc.ShearLoadCase LoadCase;

        public enum ShearLoadCase
        {
            FrameColumn,
            FrameColumnInLayer,
            UniformLoad,
            ConcentratedLoad,
            /// <summary>
            /// 用户指定剪跨比
            /// </summary>
            UserDefine
        }

        public ConcreteMaterial Material = new ConcreteMaterial();
        /// <summary>
        /// Returns one line holding the final capacity.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> strings = new List<string>();
            strings.Add(string.Concat(ResultText.dox(""), MathHelpers.FormatDecimalPlaces(this.ShearCapacity, false), ResultText.dox("DE4=")));
            return strings;
        }
        /// <summary>
        /// Because parameterCalculate rescales inputs in place, the inputs must be reset before
        /// each further call, or the forces are scaled again.
        /// </summary>
        public override void calculation()
        {
            //计算有效高度
            this.parameterCalculate();

            switch (LoadCase)
            {
                case ConcreteShearCalc.ShearLoadCase.FrameColumn:
                    // With the defaults, 5e7 / 20000 / 470 ≈ 5.32, which is clamped to 3.
                    ShearFactor = BendingMoment / ShearForce / EffectiveDepth;
                    if (ShearFactor < 1)
                        ShearFactor = 1;
                    else if (ShearFactor > 3)
                        ShearFactor = 3;
                    break;
                case ConcreteShearCalc.ShearLoadCase.FrameColumnInLayer:
                    // With the defaults, 3000 / 940 ≈ 3.19, which is clamped to 3.
                    ShearFactor = ClearHeight / (2 * EffectiveDepth);
                    if (ShearFactor < 1)
                        ShearFactor = 1;
                    else if (ShearFactor > 3)
                        ShearFactor = 3;
                    break;
                case ConcreteShearCalc.ShearLoadCase.ConcentratedLoad:
                    // ShearSpanLength is not rescaled. With the defaults, 1000 / 470 ≈ 2.128,
                    // which is kept.
                    ShearFactor = ShearSpanLength / EffectiveDepth;
                    if (ShearFactor < 1.5)
                        ShearFactor = 1.5;
                    else if (ShearFactor > 3)
                        ShearFactor = 3;
                    break;
                case ConcreteShearCalc.ShearLoadCase.UniformLoad:
                    ShearFactor = 1.5;
                    break;
                // UserDefine lands here and keeps whatever ShearFactor was set.
                default:
                    break;
            }

            // For the ratio 2.128, this gives 1.75 / 3.128 ≈ 0.559.
            this.ShearCoefficient = (1.75 / (ShearFactor + 1));

            this.StirrupForce = this.StirrupYield * this.StirrupArea * this.EffectiveDepth / this.StirrupSpacing;

            // With the defaults, the threshold is 0.36 * 300 * 470 * ft = 50760 * ft, and the
            // stirrup term is fy * 737.9.
            if (this.StirrupForce < 0.36 * this.TensileStrength * this.SectionWidth * this.EffectiveDepth)
                this.MinimumShear = 0.36 * this.TensileStrength * this.SectionWidth * this.EffectiveDepth;
            else
                this.MinimumShear = this.StirrupForce;


            // The axial deduction is 0.2 times the scaled AxialForce, so the default 100 removes
            // 20000.
            this.ShearCapacity = this.ShearCoefficient * this.TensileStrength * this.SectionWidth * this.EffectiveDepth + this.MinimumShear - 0.2 * this.AxialForce;
            // The result cannot fall below MinimumShear, even when a large axial force is
            // deducted.
            if (this.ShearCapacity < this.MinimumShear)
                this.ShearCapacity = this.MinimumShear;
            // Dividing by 1000 brings the value back to the scale of the force inputs before they
            // were multiplied by 1000.
            this.ShearCapacity /= 1000;
            this.ShearCapacity /= SafetyFactor;
        }

        /// <summary>
        /// parameterCalculate is called by calculation and writes to AxialForce, BendingMoment,
        /// ShearForce, ClearHeight and Steel.fy.
        /// </summary>
        public override void parameterCalculate()
        {
            //有效高度
            EffectiveDepth = SectionHeight - CoverThickness;
            AxialForce = AxialForce * 1000;
            BendingMoment = BendingMoment * 1000000;
            ShearForce = ShearForce * 1000;
            ClearHeight = ClearHeight * 1000;

            // If the cap applies, later reads of StirrupYield return 360, and YieldCapped records
            // that the value was lowered.
            if (StirrupYield > 360)
            {
                YieldCapped = true;
                Steel.fy = 360;
            }
        }

        /// <summary>
        /// These properties read through to Material and Steel, so replacing either object changes
        /// the values they return.
        /// </summary>
        public double Ec { get => Material.Ec; }

        public double ConcreteStrength { get => Material.fc; }

        public double StirrupYield { get => Steel.fy; }

        public double TensileStrength { get => Material.TensileStrength; }

        public double alpha1 { get => Material.Alpha1Factor; }

        public double beta1 { get => Material.Beta1Factor; }

        public double UltimateStrain { get => Material.UltimateStrain; }

        public double CubeCompressiveStrength { get => Material.CubeStrength; }
        /// <summary>
        /// The report lines repeat calculation's branches, so they must be kept in step with any
        /// change there.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> strings = new List<string>();
            if (YieldCapped)
                strings.Add(ResultText.doy(""));
            strings.Add(string.Concat(ResultText.doy(""), MathHelpers.RoundTo(EffectiveDepth, 1), ResultText.doy("W20=")));
            strings.Add("");

            switch (LoadCase)
            {
                case ConcreteShearCalc.ShearLoadCase.FrameColumn:
                    strings.Add(string.Concat(ResultText.doy(""), MathHelpers.RoundTo(ShearFactor, 3)));
                    break;
                case ConcreteShearCalc.ShearLoadCase.FrameColumnInLayer:
                    strings.Add(string.Concat(ResultText.doy(""), MathHelpers.RoundTo(ShearFactor, 3)));
                    break;
                case ConcreteShearCalc.ShearLoadCase.ConcentratedLoad:
                    strings.Add(string.Concat(ResultText.doy(""), MathHelpers.RoundTo(ShearFactor, 3)));
                    break;
                case ConcreteShearCalc.ShearLoadCase.UniformLoad:
                    strings.Add(ResultText.doy(""));
                    break;
                case ConcreteShearCalc.ShearLoadCase.UserDefine:
                    strings.Add(string.Concat(ResultText.doy("+Ls9"), MathHelpers.RoundTo(ShearFactor, 3)));
                    break;
                default:
                    break;
            }

            strings.Add(string.Concat(ResultText.doy(""), MathHelpers.RoundTo(ShearCoefficient, 3)));
            strings.Add(ResultText.doy(""));
            // This repeats calculation's test: the minimum line is added only when the stirrup
            // term was below the minimum.
            if (this.StirrupForce < 0.36 * this.TensileStrength * this.SectionWidth * this.EffectiveDepth)
            {
                strings.Add(string.Concat(ResultText.doy("Cw=="), MathHelpers.FormatDecimalPlaces(this.StirrupForce / 1000, false), ResultText.doy("")));
                strings.Add(string.Concat(ResultText.doy(""), MathHelpers.FormatDecimalPlaces(this.MinimumShear / 1000, false), ResultText.doy("XU4=")));
            }
            else
            {
                strings.Add(string.Concat(ResultText.doy("Cw=="), MathHelpers.FormatDecimalPlaces(this.StirrupForce / 1000, false), ResultText.doy("")));
            }

            strings.Add("");
            // isSafetyFactorEqual1 comes from the base class and selects which line is shown.
            if (isSafetyFactorEqual1)
                strings.Add(ResultText.doy(""));
            else
                strings.Add(ResultText.doy(""));

            strings.Add(string.Concat(ResultText.doy("Cw=="), MathHelpers.FormatDecimalPlaces(this.ShearCapacity, false), ResultText.doy("XU4=")));
            return strings;
        }

    }
}
