/*
 * Finds the stirrup area per unit spacing needed to carry a design shear on a rectangular concrete
 * section. It takes the shear left after the concrete and axial terms and divides it by fy·h0.
 * calculation and ComputeStirrupArea both run parameterCalculate first, which derives depth and
 * area and scales the inputs in place, including the applied force by SafetyFactor. They then
 * choose a shear span ratio by load kind, cap the axial force, and set StirrupAreaPerSpacing and
 * StirrupArea. The output methods read those fields and branch on the sign of
 * StirrupAreaPerSpacing, so they must run after a calculation.
 */
using System;
using System.Collections.Generic;
namespace Algorithm {
    /// <summary>
    /// Inputs and results are public fields that are set, computed and read in that order, as in
    /// the capacity calculator but solving for stirrups instead.
    /// </summary>
    public class SteelStressCalculator : BasicClass {
        public double alpha1 {
            get {
                return this.Material.Alpha1Factor;
            }
        }

        public SteelStressCalculator() {
        }

        /// <summary>
        /// Uses the nested SteelLoadKind enum declared at the end of this class.
        /// </summary>
        public SteelLoadKind LoadKind = SteelLoadKind.FrameColumn;

        public ConcreteMaterial Material = new ConcreteMaterial();
        public SteelMaterial Steel = new SteelMaterial(0);
        public double AxialForce = 100;
        public double BendingMoment = 50;
        /// <summary>
        /// The design shear. parameterCalculate multiplies it by 1000 and by SafetyFactor, so with
        /// a factor of 1 the default 20 becomes 20000.
        /// </summary>
        public double AppliedForce = 20;
        public double ShearSpan = 1000;
        public double SectionWidth = 300;
        public double TotalHeight = 500;
        public double CoverDistance = 30;
        /// <summary>
        /// Multiplied by 1000 before use: 3 becomes 3000, and 3000 / 2 / 470 ≈ 3.19 is clamped to 3
        /// for FrameColumnInLayer.
        /// </summary>
        public double ClearSpan = 3;
        public bool SteelCapped = false;
        public double ShearSpanRatio = 1.5;
        /// <summary>
        /// The result per unit spacing. A negative value means the concrete and axial terms already
        /// exceed the design shear, and every output method takes its other branch.
        /// </summary>
        public double StirrupAreaPerSpacing;
        /// <summary>
        /// StirrupSpacing × StirrupAreaPerSpacing: a per-spacing value of 0.5 at the default
        /// spacing of 200 gives 100.
        /// </summary>
        public double StirrupArea;
        public double EffectiveDepth;
        public double SectionArea;
        public double StirrupSpacing = 200;
        /// <summary>
        /// Set from the clamped ratio as 1.75 / (ratio + 1), so 0.7 for the fixed uniform-load
        /// ratio of 1.5.
        /// </summary>
        public double ShearCoefficient;

        public double GetBeta1Factor() {
            return this.Material.Beta1Factor;
        }

        /// <summary>
        /// Gives one line when the per-spacing result is negative. Otherwise it gives three lines:
        /// the per-spacing value, the spacing with the area for it, and a closing line.
        /// </summary>
        public override List<String> simpleResultOutput() {
            // Starts with one fragment and swaps it for another unless the safety factor is
            // flagged as 1. The fragment is only used in the negative branch.
            String text = ResultText.dov("BQ==");
            if (!BasicClass.isSafetyFactorEqual1)
                text = ResultText.dov("");
            List<String> list = new List<string>();
            if (this.StirrupAreaPerSpacing < 0d)
                list.Add(ResultText.dov("") + text + ResultText.dov(""));
            else {
                list.Add(ResultText.dov("") + MathHelpers.FormatDecimalPlaces(this.StirrupAreaPerSpacing, false) + ResultText.dov("Pm0="));
                // Spacing is rounded to whole numbers, while the area goes through
                // FormatDecimalPlaces.
                list.Add(ResultText.dov("") + MathHelpers.RoundTo(this.StirrupSpacing, 0).ToString()
                    + ResultText.dov("") + MathHelpers.FormatDecimalPlaces(this.StirrupArea, false) + ResultText.dov(""));
                list.Add(ResultText.dov("to+m77yM6K+l6YWN562L5bCa6ZyA5ruh6LazMTEuNC4xN+S9k+enr+mFjeeujeeOh+eahOinhOWumg=="));
            }
            return list;
        }

        /// <summary>
        /// Builds the same lines as simpleResultOutput, by the same rules.
        /// </summary>
        public virtual List<String> BuildShortOutput() {
            String text = ResultText.dov("BQ==");
            if (!BasicClass.isSafetyFactorEqual1)
                text = ResultText.dov("");
            List<String> list = new List<string>();
            if (this.StirrupAreaPerSpacing < 0d)
                list.Add(ResultText.dov("") + text + ResultText.dov(""));
            else {
                list.Add(ResultText.dov("") + MathHelpers.FormatDecimalPlaces(this.StirrupAreaPerSpacing, false) + ResultText.dov("Pm0="));
                list.Add(ResultText.dov("") + MathHelpers.RoundTo(this.StirrupSpacing, 0).ToString()
                    + ResultText.dov("") + MathHelpers.FormatDecimalPlaces(this.StirrupArea, false) + ResultText.dov(""));
                list.Add(ResultText.dov("to+m77yM6K+l6YWN562L5bCa6ZyA5ruh6LazMTEuNC4xN+S9k+enr+mFjeeujeeOh+eahOinhOWumg=="));
            }
            return list;
        }

        /// <summary>
        /// Carries the same steps as parameterCalculate. Only one should run per set of inputs,
        /// because both scale the same fields in place.
        /// </summary>
        public virtual void PrepareInputs() {
            this.EffectiveDepth = this.TotalHeight - this.CoverDistance;
            this.SectionArea = this.SectionWidth * this.TotalHeight;
            this.ClearSpan = this.ClearSpan * 1000d;
            this.AxialForce = this.AxialForce * 1000d;
            this.BendingMoment = this.BendingMoment * 1000000d;
            // Unlike the capacity calculator, this one applies SafetyFactor to the design shear
            // here rather than dividing the result by it.
            this.AppliedForce = this.AppliedForce * 1000d * BasicClass.SafetyFactor;
            if (this.SteelYieldStrength > 360d) {
                this.SteelCapped = true;
                this.Steel.fy = 360d;
            }

        }

        /// <summary>
        /// Derives depth and area, then scales the span, axial force, moment and factored applied
        /// force in place. A second run multiplies them again.
        /// </summary>
        public override void parameterCalculate() {
            this.EffectiveDepth = this.TotalHeight - this.CoverDistance;
            this.SectionArea = this.SectionWidth * this.TotalHeight;
            this.ClearSpan = this.ClearSpan * 1000d;
            this.AxialForce = this.AxialForce * 1000d;
            this.BendingMoment = this.BendingMoment * 1000000d;
            this.AppliedForce = this.AppliedForce * 1000d * BasicClass.SafetyFactor;
            // fy above 360 is lowered to 360 on this instance's Steel and flagged for the outputs.
            if (this.SteelYieldStrength > 360d) {
                this.SteelCapped = true;
                this.Steel.fy = 360d;
            }
        }

        public double GetCubeStrength() {
            return this.Material.CubeStrength;
        }

        public double UltimateConcreteStrain {
            get {
                return this.Material.UltimateStrain;
            }
        }

        public double TensileStrength {
            get {
                return this.Material.TensileStrength;
            }
        }

        public double CubeCompressiveStrength {
            get {
                return this.Material.CubeStrength;
            }
        }

        public double GetAlpha1() {
            return this.Material.Alpha1Factor;
        }

        public double GetElasticModulus() {
            return this.Material.Ec;
        }

        /// <summary>
        /// The lines run: an optional cap note, area, depth, a blank line, a ratio line by load
        /// kind, the coefficient, an optional axial line, and a line with the safety-factor
        /// fragment. These are followed by the stirrup lines, which depend on the sign of the
        /// result.
        /// </summary>
        public override List<String> resultOutput() {
            List<String> list = new List<string>();
            // Starts with one fragment and replaces it unless the safety factor is flagged as 1.
            // It is used in the line added after the axial check.
            String text = ResultText.dow("rw==");
            if (!BasicClass.isSafetyFactorEqual1)
                text = ResultText.dow("");
            if (this.SteelCapped)
                list.Add(ResultText.dow("HI+WZnl2PTM2ME1wYQ=="));
            list.Add(ResultText.dow("uD1iw5doPQ==") + MathHelpers.RoundTo(this.SectionArea, 1).ToString()
                + ResultText.dow(""));
            list.Add(ResultText.dow("") + MathHelpers.RoundTo(this.EffectiveDepth, 1).ToString()
                + ResultText.dow("lG0="));
            list.Add("");
            switch (this.LoadKind) {
                case SteelLoadKind.FrameColumn: list.Add(ResultText.dow("")
                    + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case SteelLoadKind.FrameColumnInLayer: list.Add(ResultText.dow("")
                    + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case SteelLoadKind.ConcentratedLoad: list.Add(ResultText.dow("")
                    + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case SteelLoadKind.UniformLoad: list.Add(ResultText.dow("")); break;
                // UserDefine prints the ratio it was given, since neither calculation switch
                // assigns a ratio for this kind.
                case SteelLoadKind.UserDefine: list.Add(ResultText.dow("N7s9") + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
            }
            list.Add(ResultText.dow("") + MathHelpers.RoundTo(this.ShearCoefficient, 3).ToString());
            // Recomputed 0.3·fc·A threshold. The calculation has already replaced AxialForce with
            // min(N, threshold) before this comparison.
            double v = 0.3d * this.CompressiveStrength * this.SectionArea;
            if (this.AxialForce > v)
                list.Add(ResultText.dow("") + MathHelpers.FormatDecimalPlaces(this.AxialForce / 1000d, false)
                    + ResultText.dow("kk4="));
            list.Add(ResultText.dow("HpSx") + text + ResultText.dow(""));
            // In the negative branch the value is still printed, followed by one extra line. The
            // other branch adds a blank line, the spacing and area line, and a closing line.
            if (this.StirrupAreaPerSpacing < 0d) {
                list.Add(ResultText.dow("") + MathHelpers.FormatDecimalPlaces(this.StirrupAreaPerSpacing, false)
                    + ResultText.dow("lG3iiaQw"));
                list.Add(ResultText.dow(""));
            } else {
                list.Add(ResultText.dow("") + MathHelpers.FormatDecimalPlaces(this.StirrupAreaPerSpacing, false)
                    + ResultText.dow("lG0="));
                list.Add("");
                list.Add(ResultText.dow("")
                    + MathHelpers.RoundTo(this.StirrupSpacing, 0).ToString()
                    + ResultText.dow("") + MathHelpers.FormatDecimalPlaces(this.StirrupArea, false) + ResultText.dow(""));
                list.Add(ResultText.dow("HI+m77yM6K+l6YWN562L5bCa6ZyA5ruh6LazMTEuNC4xN+S9k+enr+mFjeeujeeOh+eahOinhOWumg=="));
            }
            return list;
        }

        public double ElasticModulus {
            get {
                return this.Material.Ec;
            }
        }

        public double GetCompressiveStrength() {
            return this.Material.fc;
        }

        public double CompressiveStrength {
            get {
                return this.Material.fc;
            }
        }

        public double GetTensileStrength() {
            return this.Material.TensileStrength;
        }

        public double beta1 {
            get {
                return this.Material.Beta1Factor;
            }
        }

        public double SteelYieldStrength {
            get {
                return this.Steel.fy;
            }
        }

        /// <summary>
        /// Carries the same steps as calculation except in the FrameColumn ratio, which here
        /// divides by the factored AppliedForce without multiplying the moment back.
        /// </summary>
        public virtual void ComputeStirrupArea() {
            this.parameterCalculate();
            switch (this.LoadKind) {
                case SteelLoadKind.FrameColumn:
                    // The ratio comes out divided by SafetyFactor before clamping. With a factor
                    // of 1.2, 50000000 / 24000 / 470 ≈ 4.43, which still clamps to 3.
                    this.ShearSpanRatio = this.BendingMoment / this.AppliedForce / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1d)
                        this.ShearSpanRatio = 1d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                case SteelLoadKind.FrameColumnInLayer: this.ShearSpanRatio = this.ClearSpan / 2d / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1d)
                        this.ShearSpanRatio = 1d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                // The lower clamp is 1.5 here, not 1: the default 1000 / 470 ≈ 2.128 is kept.
                case SteelLoadKind.ConcentratedLoad: this.ShearSpanRatio = this.ShearSpan / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1.5d)
                        this.ShearSpanRatio = 1.5d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                case SteelLoadKind.UniformLoad: this.ShearSpanRatio = 1.5d;
                    break;
            }
            this.ShearCoefficient = 1.75d / (this.ShearSpanRatio + 1d);
            double v = 0.3d * this.CompressiveStrength * this.SectionArea;
            // Overwrites AxialForce with min(N, 0.3·fc·A), so the relief term below never uses
            // more than 0.07 × 0.3·fc·A.
            this.AxialForce = this.AxialForce < v ? this.AxialForce : v;
            // (V − coef·ft·b·h0 − 0.07·N) / fy / h0. With the defaults and UniformLoad, the
            // concrete term is 0.7 × 300 × 470 × ft = 98700·ft and the axial term is 7000. The
            // result is negative whenever 98700·ft + 7000 exceeds the factored shear.
            this.StirrupAreaPerSpacing = (this.AppliedForce - this.ShearCoefficient * this.TensileStrength * this.SectionWidth * this.EffectiveDepth - 0.07d * this.AxialForce) / this.SteelYieldStrength / this.EffectiveDepth;
            // Carries the sign of the per-spacing result, so a negative requirement also gives a
            // negative StirrupArea.
            this.StirrupArea = this.StirrupSpacing * this.StirrupAreaPerSpacing;
        }

        public double GetUltimateStrain() {
            return this.Material.UltimateStrain;
        }

        public double GetSteelYield() {
            return this.Steel.fy;
        }

        /// <summary>
        /// Builds the same line list, in the same order and under the same sign rule, as
        /// resultOutput.
        /// </summary>
        public virtual List<String> BuildDetailedOutput() {
            List<String> list = new List<string>();
            String text = ResultText.dow("rw==");
            if (!BasicClass.isSafetyFactorEqual1)
                text = ResultText.dow("");
            if (this.SteelCapped)
                list.Add(ResultText.dow("HI+WZnl2PTM2ME1wYQ=="));
            list.Add(ResultText.dow("uD1iw5doPQ==") + MathHelpers.RoundTo(this.SectionArea, 1).ToString()
                + ResultText.dow(""));
            list.Add(ResultText.dow("") + MathHelpers.RoundTo(this.EffectiveDepth, 1).ToString()
                + ResultText.dow("lG0="));
            list.Add("");
            switch (this.LoadKind) {
                case SteelLoadKind.FrameColumn: list.Add(ResultText.dow("")
                    + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case SteelLoadKind.FrameColumnInLayer: list.Add(ResultText.dow("")
                    + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case SteelLoadKind.ConcentratedLoad: list.Add(ResultText.dow("")
                    + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case SteelLoadKind.UniformLoad: list.Add(ResultText.dow("")); break;
                case SteelLoadKind.UserDefine: list.Add(ResultText.dow("N7s9") + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
            }
            list.Add(ResultText.dow("") + MathHelpers.RoundTo(this.ShearCoefficient, 3).ToString());
            double v = 0.3d * this.CompressiveStrength * this.SectionArea;
            if (this.AxialForce > v)
                list.Add(ResultText.dow("") + MathHelpers.FormatDecimalPlaces(this.AxialForce / 1000d, false)
                    + ResultText.dow("kk4="));
            list.Add(ResultText.dow("HpSx") + text + ResultText.dow(""));
            if (this.StirrupAreaPerSpacing < 0d) {
                list.Add(ResultText.dow("") + MathHelpers.FormatDecimalPlaces(this.StirrupAreaPerSpacing, false)
                    + ResultText.dow("lG3iiaQw"));
                list.Add(ResultText.dow(""));
            } else {
                list.Add(ResultText.dow("") + MathHelpers.FormatDecimalPlaces(this.StirrupAreaPerSpacing, false)
                    + ResultText.dow("lG0="));
                list.Add("");
                list.Add(ResultText.dow("")
                    + MathHelpers.RoundTo(this.StirrupSpacing, 0).ToString()
                    + ResultText.dow("") + MathHelpers.FormatDecimalPlaces(this.StirrupArea, false) + ResultText.dow(""));
                list.Add(ResultText.dow("HI+m77yM6K+l6YWN562L5bCa6ZyA5ruh6LazMTEuNC4xN+S9k+enr+mFjeeujeeOh+eahOinhOWumg=="));
            }
            return list;
        }

        /// <summary>
        /// Result fields are StirrupAreaPerSpacing and StirrupArea. The inputs must be unscaled on
        /// entry, since parameterCalculate rescales them in place.
        /// </summary>
        public override void calculation() {
            this.parameterCalculate();
            switch (this.LoadKind) {
                case SteelLoadKind.FrameColumn:
                    // Multiplying the moment by SafetyFactor cancels the factor already in
                    // AppliedForce, so the ratio equals M/V/h0 of the unfactored loads: 50000000 /
                    // 20000 / 470 ≈ 5.32, clamped to 3.
                    this.ShearSpanRatio = this.BendingMoment * BasicClass.SafetyFactor / this.AppliedForce / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1d)
                        this.ShearSpanRatio = 1d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                case SteelLoadKind.FrameColumnInLayer: this.ShearSpanRatio = this.ClearSpan / 2d / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1d)
                        this.ShearSpanRatio = 1d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                case SteelLoadKind.ConcentratedLoad: this.ShearSpanRatio = this.ShearSpan / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1.5d)
                        this.ShearSpanRatio = 1.5d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                case SteelLoadKind.UniformLoad: this.ShearSpanRatio = 1.5d;
                    break;
            }
            this.ShearCoefficient = 1.75d / (this.ShearSpanRatio + 1d);
            double v = 0.3d * this.CompressiveStrength * this.SectionArea;
            this.AxialForce = this.AxialForce < v ? this.AxialForce : v;
            // Same leftover-shear formula as ComputeStirrupArea. Only the FrameColumn ratio, and
            // so the coefficient, can differ between the two methods.
            this.StirrupAreaPerSpacing = (this.AppliedForce - this.ShearCoefficient * this.TensileStrength * this.SectionWidth * this.EffectiveDepth - 0.07d * this.AxialForce) / this.SteelYieldStrength / this.EffectiveDepth;
            this.StirrupArea = this.StirrupSpacing * this.StirrupAreaPerSpacing;
        }

        /// <summary>
        /// Same members in the same order as CrackLoadKind. UserDefine has no case in either
        /// calculation switch, so it keeps the incoming ShearSpanRatio.
        /// </summary>
        public enum SteelLoadKind {
            FrameColumn,
            FrameColumnInLayer,
            UniformLoad,
            ConcentratedLoad,
            UserDefine
        };
    }
}
