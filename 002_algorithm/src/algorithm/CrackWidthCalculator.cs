/*
 * Computes the shear capacity of a rectangular concrete section from its geometry, loads and
 * stirrups, then formats the result as lines of text. calculation, and ComputeShearCapacity with
 * the same steps, first runs parameterCalculate, which derives the effective depth and area and
 * scales the force, moment and span fields in place. It then picks a shear span ratio by load
 * kind, turns it into a coefficient, caps the axial force and adds the concrete, stirrup and axial
 * terms. The output methods only read fields that a calculation left behind, so they must run
 * after one.
 */
using System;
using System.Collections.Generic;
namespace Algorithm {
    /// <summary>
    /// All inputs and results are public fields: a caller sets the inputs, runs calculation, then
    /// reads ShearCapacity or one of the output lists.
    /// </summary>
    public class CrackWidthCalculator : BasicClass {
        public double CubeCompressiveStrength {
            get {
                return Material.CubeStrength;
            }
        }

        public CrackWidthCalculator() {
        }


        /// <summary>
        /// UserDefine has no branch in either calculation switch, so ShearSpanRatio keeps whatever
        /// value it already held, which is 1.5 by default or a value a caller set.
        /// </summary>
        public enum CrackLoadKind : int { FrameColumn, FrameColumnInLayer, UniformLoad, ConcentratedLoad, UserDefine };
        public CrackLoadKind LoadKind = CrackLoadKind.FrameColumn;
        /// <summary>
        /// Steel belongs to this instance, and parameterCalculate may lower its fy in place, so the
        /// lowered value persists for later calls.
        /// </summary>
        public ConcreteMaterial Material = new ConcreteMaterial();
        public SteelMaterial Steel = new SteelMaterial(0);
        /// <summary>
        /// Force and moment inputs are entered unscaled: parameterCalculate multiplies AxialForce
        /// and ShearForce by 1000 and BendingMoment by 1000000, so the defaults become 100000,
        /// 20000 and 50000000.
        /// </summary>
        public double AxialForce = 100;
        public double BendingMoment = 50;
        public double ShearForce = 20;
        /// <summary>
        /// Used without scaling and divided straight by EffectiveDepth: with the defaults, 1000 /
        /// 470 ≈ 2.128.
        /// </summary>
        public double ShearSpan = 1000;
        public double SectionWidth = 300;
        public double TotalHeight = 500;
        public double CoverDistance = 30;
        /// <summary>
        /// Multiplied by 1000 in parameterCalculate, so the default 3 becomes 3000 before it is
        /// compared with EffectiveDepth.
        /// </summary>
        public double ClearSpan = 3;
        /// <summary>
        /// The default is 314. It enters the stirrup term as is, paired with StirrupSpacing.
        /// </summary>
        public double StirrupArea = 3.14 * 100;
        public double StirrupSpacing = 200;
        /// <summary>
        /// Derived fields filled by parameterCalculate: TotalHeight − CoverDistance and
        /// SectionWidth × TotalHeight, which are 470 and 150000 with the defaults.
        /// </summary>
        public double EffectiveDepth;
        public double SectionArea;
        /// <summary>
        /// Set only when fy was above 360 and has been lowered to 360, so the outputs can add a
        /// note line.
        /// </summary>
        public bool SteelCapped = false;
        public double ShearSpanRatio = 1.5;
        public double ShearCoefficient;
        public double ShearCapacity;

        public double SteelYieldStrength {
            get {
                return this.Steel.fy;
            }
        }

        /// <summary>
        /// The result lands in ShearCapacity and is scaled down by 1000 and by SafetyFactor.
        /// Because parameterCalculate scales the inputs in place, this must run once per fresh set
        /// of input values.
        /// </summary>
        public override void calculation() {
            this.parameterCalculate();
            switch (this.LoadKind) {
                // Scaling BendingMoment by 1e6 and ShearForce by 1e3 leaves M/V 1000 times larger.
                // With the defaults, 50000000 / 20000 / 470 ≈ 5.32, which is clamped to 3, giving
                // a coefficient of 1.75 / 4 = 0.4375.
                case CrackLoadKind.FrameColumn: this.ShearSpanRatio = this.BendingMoment / this.ShearForce / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1d)
                        this.ShearSpanRatio = 1d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                // Half the scaled clear span over the effective depth: 3000 / 2 / 470 ≈ 3.19,
                // clamped to 3.
                case CrackLoadKind.FrameColumnInLayer: this.ShearSpanRatio = this.ClearSpan / 2d / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1d)
                        this.ShearSpanRatio = 1d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                // This case alone uses 1.5 as the lower clamp instead of 1. The default 1000 / 470
                // ≈ 2.128 stays unchanged, giving 1.75 / 3.128 ≈ 0.559.
                case CrackLoadKind.ConcentratedLoad: this.ShearSpanRatio = this.ShearSpan / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1.5d)
                        this.ShearSpanRatio = 1.5d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                // Fixed ratio, so the coefficient is always 1.75 / 2.5 = 0.7 for this kind.
                case CrackLoadKind.UniformLoad: this.ShearSpanRatio = 1.5d;
                    break;
            }
            // With the ratio clamped to between 1 and 3, the coefficient ranges from 0.875 down to
            // 0.4375. UserDefine is not clamped, so any ratio a caller set is used as is.
            this.ShearCoefficient = 1.75d / (this.ShearSpanRatio + 1d);
            double v = 0.3d * this.CompressiveStrength * this.SectionArea;
            // Overwrites AxialForce with min(N, 0.3·fc·A). Later reads, including the output
            // methods, see the capped value, not the input.
            this.AxialForce = this.AxialForce < v ? this.AxialForce : v;
            // Concrete term plus stirrup term plus axial term. With the defaults and fy at 360,
            // the stirrup part is 360 × 314 × 470 / 200 = 265644 and the axial part is 0.07 ×
            // 100000 = 7000.
            this.ShearCapacity = this.ShearCoefficient * this.TensileStrength * this.SectionWidth * this.EffectiveDepth + this.SteelYieldStrength * this.StirrupArea * this.EffectiveDepth / this.StirrupSpacing + 0.07d * this.AxialForce;
            this.ShearCapacity /= 1000d;
            // Dividing by SafetyFactor is the only place the factor affects this result. A factor
            // of 1 leaves the scaled sum unchanged.
            this.ShearCapacity /= SafetyFactor;
        }

        /// <summary>
        /// 合并成的结果
        /// </summary>
        public override List<string> simpleResultOutput() {
            // One line: a label, the capacity formatted by FormatDecimalPlaces, and a unit suffix.
            List<string> list = new List<string>();

            list.Add(ResultText.dot("Vg==") + MathHelpers.FormatDecimalPlaces(this.ShearCapacity, false) + ResultText.dot("1U4="));
            return list;
        }

        public double GetTensileStrength() {
            return this.Material.TensileStrength;
        }

        public double GetAlpha1() {
            return this.Material.Alpha1Factor;
        }

        /// <summary>
        /// Same shape as simpleResultOutput, with a different leading label.
        /// </summary>
        public virtual List<String> BuildShortOutput() {
            List<String> list = new List<string>();

            list.Add(ResultText.dot("HpS5") + MathHelpers.FormatDecimalPlaces(this.ShearCapacity, false) + ResultText.dot("1U4="));
            return list;
        }

        /// <summary>
        /// Carries the same steps as parameterCalculate. Only one of the two should run per set of
        /// inputs, since each multiplies the same fields in place.
        /// </summary>
        public virtual void PrepareInputs() {
            this.EffectiveDepth = this.TotalHeight - this.CoverDistance;
            this.SectionArea = this.SectionWidth * this.TotalHeight;
            this.ClearSpan = this.ClearSpan * 1000d;
            this.AxialForce = this.AxialForce * 1000d;
            this.BendingMoment = this.BendingMoment * 1000000d;
            this.ShearForce = this.ShearForce * 1000d;
            // fy above 360 is lowered to 360 on the shared Steel object and flagged. fy at or
            // below 360 is left alone.
            if (this.SteelYieldStrength > 360d) {
                this.SteelCapped = true;
                this.Steel.fy = 360d;
            }

        }

        public double TensileStrength {
            get {
                return this.Material.TensileStrength;
            }
        }

        public double CompressiveStrength {
            get {
                return this.Material.fc;
            }
        }

        public double beta1 {
            get {
                return this.Material.Beta1Factor;
            }
        }

        public double ElasticModulus {
            get {
                return this.Material.Ec;
            }
        }

        public double alpha1 {
            get {
                return this.Material.Alpha1Factor;
            }
        }

        /// <summary>
        /// Carries the same steps as calculation and also starts from parameterCalculate, not
        /// PrepareInputs. Repeated calls rescale the inputs each time.
        /// </summary>
        public virtual void ComputeShearCapacity() {
            this.parameterCalculate();
            switch (this.LoadKind) {
                case CrackLoadKind.FrameColumn:
                    this.ShearSpanRatio = this.BendingMoment / this.ShearForce / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1d)
                        this.ShearSpanRatio = 1d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                case CrackLoadKind.FrameColumnInLayer: this.ShearSpanRatio = this.ClearSpan / 2d / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1d)
                        this.ShearSpanRatio = 1d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                case CrackLoadKind.ConcentratedLoad: this.ShearSpanRatio = this.ShearSpan / this.EffectiveDepth;
                    if (this.ShearSpanRatio < 1.5d)
                        this.ShearSpanRatio = 1.5d;
                    else if (this.ShearSpanRatio > 3d)
                        this.ShearSpanRatio = 3d;
                    break;
                case CrackLoadKind.UniformLoad: this.ShearSpanRatio = 1.5d;
                    break;
            }
            this.ShearCoefficient = 1.75d / (this.ShearSpanRatio + 1d);
            double v = 0.3d * this.CompressiveStrength * this.SectionArea;
            this.AxialForce = this.AxialForce < v ? this.AxialForce : v;
            this.ShearCapacity = this.ShearCoefficient * this.TensileStrength * this.SectionWidth * this.EffectiveDepth + this.SteelYieldStrength * this.StirrupArea * this.EffectiveDepth / this.StirrupSpacing + 0.07d * this.AxialForce;
            this.ShearCapacity /= 1000d;
            this.ShearCapacity /= SafetyFactor;
        }

        /// <summary>
        /// Line order: an optional cap note, area, effective depth, a blank line, a ratio line
        /// chosen by load kind, the coefficient, an optional axial-force line, a safety-factor line
        /// and the capacity.
        /// </summary>
        public virtual List<String> BuildDetailedOutput() {
            List<String> list = new List<string>();
            if (this.SteelCapped)
                list.Add(ResultText.dou("jo+WZnl2PTM2ME1wYQ=="));
            list.Add(ResultText.dou("Kj1iw5doPQ==") + MathHelpers.RoundTo(this.SectionArea, 1).ToString() + ResultText.dou(""));
            list.Add(ResultText.dou("") + MathHelpers.RoundTo(this.EffectiveDepth, 1).ToString() + ResultText.dou("Bm0="));

            list.Add("");

            // UniformLoad gets a label with no number. UserDefine uses its own label followed by
            // the ratio rounded to 3 places.
            switch (this.LoadKind) {
                case CrackLoadKind.FrameColumn: list.Add(ResultText.dou("") + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case CrackLoadKind.FrameColumnInLayer: list.Add(ResultText.dou("") + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case CrackLoadKind.ConcentratedLoad: list.Add(ResultText.dou("") + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case CrackLoadKind.UniformLoad: list.Add(ResultText.dou("")); break;
                case CrackLoadKind.UserDefine: list.Add(ResultText.dou("pbs9") + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
            }

            list.Add(ResultText.dou("") + MathHelpers.RoundTo(this.ShearCoefficient, 3).ToString());
            // Recomputes the 0.3·fc·A threshold from the current material and area, the same way
            // calculation does.
            double v = 0.3d * this.CompressiveStrength * this.SectionArea;
            if (this.AxialForce > v)
                list.Add(ResultText.dou("") + MathHelpers.FormatDecimalPlaces(this.AxialForce / 1000d, false) + ResultText.dou("AE4="));
            // Picks one of two label lines from the static flag that says whether the safety
            // factor equals 1.
            if (BasicClass.isSafetyFactorEqual1)
                list.Add(ResultText.dou(""));
            else
                list.Add(ResultText.dou(""));

            list.Add(ResultText.dou("Vg==") + MathHelpers.FormatDecimalPlaces(this.ShearCapacity, false) + ResultText.dou("AE4="));

            return list;
        }

        public double GetCompressiveStrength() {
            return this.Material.fc;
        }

        public double GetBeta1Factor() {
            return this.Material.Beta1Factor;
        }

        public double GetElasticModulus() {
            return this.Material.Ec;
        }

        /// <summary>
        /// Builds the same line list, in the same order, as BuildDetailedOutput.
        /// </summary>
        public override List<String> resultOutput() {
            List<String> list = new List<string>();

            if (SteelCapped)
                list.Add(ResultText.dou("jo+WZnl2PTM2ME1wYQ=="));
            list.Add(ResultText.dou("Kj1iw5doPQ==") + MathHelpers.RoundTo(this.SectionArea, 1).ToString() + ResultText.dou(""));
            list.Add(ResultText.dou("") + MathHelpers.RoundTo(this.EffectiveDepth, 1).ToString() + ResultText.dou("Bm0="));

            list.Add("");

            switch (this.LoadKind) {
                case CrackLoadKind.FrameColumn: list.Add(ResultText.dou("") + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case CrackLoadKind.FrameColumnInLayer: list.Add(ResultText.dou("") + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case CrackLoadKind.ConcentratedLoad: list.Add(ResultText.dou("") + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
                case CrackLoadKind.UniformLoad: list.Add(ResultText.dou("")); break;
                case CrackLoadKind.UserDefine: list.Add(ResultText.dou("pbs9") + MathHelpers.RoundTo(this.ShearSpanRatio, 3).ToString()); break;
            }

            list.Add(ResultText.dou("") + MathHelpers.RoundTo(this.ShearCoefficient, 3).ToString());
            double v = 0.3d * this.CompressiveStrength * this.SectionArea;
            if (this.AxialForce > v)
                list.Add(ResultText.dou("") + MathHelpers.FormatDecimalPlaces(this.AxialForce / 1000d, false) + ResultText.dou("AE4="));
            if (BasicClass.isSafetyFactorEqual1)
                list.Add(ResultText.dou(""));
            else
                list.Add(ResultText.dou(""));

            list.Add(ResultText.dou("Vg==") + MathHelpers.FormatDecimalPlaces(this.ShearCapacity, false) + ResultText.dou("AE4="));

            return list;
        }

        /// <summary>
        /// Derives depth and area, then scales the span, axial force, moment and shear force in
        /// place. Running it twice multiplies them twice, for example turning a ClearSpan of 3 into
        /// 3000000.
        /// </summary>
        public override void parameterCalculate() {
            this.EffectiveDepth = this.TotalHeight - this.CoverDistance;
            this.SectionArea = this.SectionWidth * this.TotalHeight;
            this.ClearSpan = this.ClearSpan * 1000d;
            this.AxialForce = this.AxialForce * 1000d;
            this.BendingMoment = this.BendingMoment * 1000000d;
            this.ShearForce = this.ShearForce * 1000d;
            // Caps fy at 360 and records the cap in SteelCapped.
            if (this.SteelYieldStrength > 360d) {
                this.SteelCapped = true;
                this.Steel.fy = 360d;
            }

        }

        public double GetSteelYield() {
            return this.Steel.fy;
        }

        public double GetUltimateStrain() {
            return this.Material.UltimateStrain;
        }

        public double GetCubeStrength() {
            return this.Material.CubeStrength;
        }

        public double UltimateConcreteStrain {
            get {
                return this.Material.UltimateStrain;
            }
        }
    }
}
