/*
 * Computes the bending capacity of a reinforced concrete beam that may be deep, and turns the
 * result into display lines. The caller sets the public geometry, span, steel area and material
 * objects, then calls calculation or ComputeBeamDesign. Either one runs parameterCalculate to get
 * the span-to-height ratio and the minimum ratio, sorts the beam into a BeamType, and fills
 * coverDistance, leverArm and resistingMoment. The output methods only read those fields, so they
 * must run after a calculation.
 */
namespace Algorithm
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Derives from BasicClass, whose static SafetyFactor divides the final moment and whose static
    /// isSafetyFactorEqual1 flag picks the label used in the detailed output.
    /// </summary>
    public class ConcreteBeam : BasicClass
    {
        /// <summary>
        /// Set to beamHeight minus coverDistance only when the beam is not classed as
        /// UnderReinforcedBeam; otherwise it stays at its earlier value.
        /// </summary>
        private double effectiveDepth;
        /// <summary>
        /// Holds DeepBeam, the first enum member, until a calculation assigns it, so output methods
        /// called earlier report a deep beam.
        /// </summary>
        public BeamType beamType;
        /// <summary>
        /// Written by parameterCalculate as the scaled span divided by beamHeight; it drives both
        /// the deep/short split and the lever-arm formula.
        /// </summary>
        public double spanDepthRatio;
        public SectionType sectionType = SectionType.CrossSection;
        public double beamWidth = 200.0;
        public double beamHeight = 4000.0;
        public double shortBeamOffset = 400.0;
        public double steelArea = 6700.0;
        public ConcreteMaterial material = new ConcreteMaterial();
        public SteelMaterial steel = new SteelMaterial();
        /// <summary>
        /// Given unscaled and multiplied by 1000 in place by parameterCalculate and
        /// PrepareParameters, so each call of either scales it again; run a calculation once per
        /// set of inputs.
        /// </summary>
        public double span = 6.0;
        public double coverDistance;
        public double leverArmFactor;
        public double leverArm;
        public double neutralAxisDepth;
        public double resistingMoment;
        public double reinforcementRatio;
        /// <summary>
        /// Stays zero until parameterCalculate runs, so no beam is classed as UnderReinforcedBeam
        /// before that.
        /// </summary>
        private double minReinforcementRatio = 0.0;

        /// <summary>
        /// This property and the ones below read material or steel on every access, so replacing
        /// those objects changes later results.
        /// </summary>
        public double beta1
        {
            get
            {
                return this.material.Beta1Factor;
            }
        }

        public double UltimateConcreteStrain
        {
            get
            {
                return this.material.UltimateStrain;
            }
        }

        public double Ec
        {
            get
            {
                return this.material.Ec;
            }
        }

        public double Es
        {
            get
            {
                return this.steel.Es;
            }
        }

        public double alpha1
        {
            get
            {
                return this.material.Alpha1Factor;
            }
        }

        public double fc
        {
            get
            {
                return this.material.fc;
            }
        }

        public double fy
        {
            get
            {
                return this.steel.fy;
            }
        }

        public double ft
        {
            get
            {
                return this.material.TensileStrength;
            }
        }

        /// <summary>
        /// Order matters: parameterCalculate must run first, because the ratio, the minimum-ratio
        /// check and the classification all read the values it writes.
        /// </summary>
        public override void calculation()
        {
            this.parameterCalculate();
            // Gives steel area over gross section as a percent, which is compared directly with
            // the value from GetMinimumReinforcementRatioAlt; with the defaults, 6700 / (200 ×
            // 4000) × 100 = 0.8375.
            this.reinforcementRatio = this.steelArea / (this.beamWidth * this.beamHeight) * 100.0;
            if (this.reinforcementRatio < this.minReinforcementRatio)
            {
                this.beamType = BeamType.UnderReinforcedBeam;
            }
            else
            {
                // A ratio up to and including 2 gives DeepBeam; anything larger gives ShortBeam
                // with a fixed cover. With the defaults, 6000 / 4000 = 1.5, so the beam is deep.
                if (this.spanDepthRatio <= 2.0)
                {
                    this.beamType = BeamType.DeepBeam;
                    if (this.sectionType == SectionType.CrossSection)
                    {
                        // Default trace: 0.1 × 4000 = 400 cover, so effectiveDepth becomes 3600.
                        this.coverDistance = 0.1 * this.beamHeight;
                    }
                    else
                    {
                        this.coverDistance = 0.2 * this.beamHeight;
                    }
                }
                else
                {
                    this.beamType = BeamType.ShortBeam;
                    // The ShortBeam cover does not depend on height; it is taken as is from
                    // shortBeamOffset, 400 by default.
                    this.coverDistance = this.shortBeamOffset;
                }
                this.effectiveDepth = this.beamHeight - this.coverDistance;
                // With the default ratio of 1.5 this gives 0.8 + 0.06 = 0.86.
                this.leverArmFactor = 0.8 + (0.04 * this.spanDepthRatio);
                // Comes from balancing the steel force fy·As against a concrete block of stress
                // alpha1·fc over width beamWidth; a zero fc, alpha1 or width makes this infinite
                // or NaN.
                this.neutralAxisDepth = (this.fy * this.steelArea) / ((this.alpha1 * this.fc) * this.beamWidth);
                // Below a ratio of 1 the lever arm depends only on span; for example, a 3000 span
                // over a 4000 height gives ratio 0.75 and z = 1800. Otherwise the default case
                // gives z = 0.86 × (3600 − x/2).
                if (this.spanDepthRatio < 1.0)
                {
                    this.leverArm = 0.6 * this.span;
                }
                else
                {
                    this.leverArm = this.leverArmFactor * (this.effectiveDepth - (this.neutralAxisDepth / 2.0));
                }
                // Multiplies steel force by lever arm, divides by 10^6 to change units, then
                // divides by the static SafetyFactor, so a zero factor yields infinity.
                this.resistingMoment = ((((this.fy * this.steelArea) * this.leverArm) / 1000000.0) / BasicClass.SafetyFactor);
            }
        }

        /// <summary>
        /// Does the same three assignments as parameterCalculate; calling it before calculation or
        /// ComputeBeamDesign would multiply span by 1000 twice.
        /// </summary>
        public virtual void PrepareParameters()
        {
            this.span *= 1000.0;
            this.spanDepthRatio = this.span / this.beamHeight;
            this.minReinforcementRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.DeepBeamLongitudinalBar, this.fy, this.ft);
        }

        /// <summary>
        /// Runs the same steps in the same order as calculation and writes the same fields,
        /// including the call to parameterCalculate.
        /// </summary>
        public virtual void ComputeBeamDesign()
        {
            this.parameterCalculate();
            this.reinforcementRatio = this.steelArea / (this.beamWidth * this.beamHeight) * 100.0;
            if (this.reinforcementRatio < this.minReinforcementRatio)
            {
                this.beamType = BeamType.UnderReinforcedBeam;
            }
            else
            {
                if (this.spanDepthRatio <= 2.0)
                {
                    this.beamType = BeamType.DeepBeam;
                    if (this.sectionType == SectionType.CrossSection)
                    {
                        this.coverDistance = 0.1 * this.beamHeight;
                    }
                    else
                    {
                        this.coverDistance = 0.2 * this.beamHeight;
                    }
                }
                else
                {
                    this.beamType = BeamType.ShortBeam;
                    this.coverDistance = this.shortBeamOffset;
                }
                this.effectiveDepth = this.beamHeight - this.coverDistance;
                this.leverArmFactor = 0.8 + (0.04 * this.spanDepthRatio);
                this.neutralAxisDepth = (this.fy * this.steelArea) / ((this.alpha1 * this.fc) * this.beamWidth);
                if (this.spanDepthRatio < 1.0)
                {
                    this.leverArm = 0.6 * this.span;
                }
                else
                {
                    this.leverArm = this.leverArmFactor * (this.effectiveDepth - (this.neutralAxisDepth / 2.0));
                }
                this.resistingMoment = ((((this.fy * this.steelArea) * this.leverArm) / 1000000.0) / BasicClass.SafetyFactor);
            }
        }

        /// <summary>
        /// Gives a one-line summary. The UnderReinforcedBeam case returns only a fixed instruction
        /// and no moment.
        /// </summary>
        public virtual List<string> BuildSimpleResultLines()
        {
            List<string> list = new List<string>();
            if (this.beamType == BeamType.UnderReinforcedBeam)
            {
                list.Add("按梁的受弯计算");
                return list;
            }
            list.Add(("故跨中正截面受弯承载力满足要求, 跨中受弯承载力为 " + MathHelpers.FormatDecimalPlaces(this.resistingMoment, false)) + ResultText.DecodeCompact("t07Ct20="));
            return list;
        }

        /// <summary>
        /// Each Get* method from here on returns the same value as the matching property above,
        /// read from material or steel when called.
        /// </summary>
        [SpecialName]
        public double GetAlpha1()
        {
            return this.material.Alpha1Factor;
        }

        [SpecialName]
        public double GetCompressiveStrength()
        {
            return this.material.fc;
        }

        [SpecialName]
        public double GetTensileStrength()
        {
            return this.material.TensileStrength;
        }

        [SpecialName]
        public double GetConcreteModulus()
        {
            return this.material.Ec;
        }

        [SpecialName]
        public double GetBeta1()
        {
            return this.material.Beta1Factor;
        }

        [SpecialName]
        public double GetUltimateStrain()
        {
            return this.material.UltimateStrain;
        }

        [SpecialName]
        public double GetYieldStrength()
        {
            return this.steel.fy;
        }

        [SpecialName]
        public double GetSteelModulus()
        {
            return this.steel.Es;
        }

        /// <summary>
        /// Builds the detailed report lines from fields set by a calculation and produces the same
        /// lines as resultOutput.
        /// </summary>
        public virtual List<string> BuildResultLines()
        {
            List<string> list = new List<string>();
            switch (this.beamType)
            {
                // Returns early, so an UnderReinforcedBeam report never includes the lever-arm or
                // moment lines.
                case BeamType.UnderReinforcedBeam:
                    list.Add("此构件为非深受弯构件。");
                    return list;

                case BeamType.DeepBeam:
                    list.Add("此深受弯构件的净跨与截面高度的比值为：");
                    if (this.sectionType == SectionType.CrossSection)
                    {
                        list.Add("l<sub>n</sub>/h = " + MathHelpers.RoundTo(this.spanDepthRatio, 1) + ResultText.Decode("comkMuaXtu+8jOi3qOS4reaIqumdouWPlmFzPTAuMWg9") + MathHelpers.RoundTo(this.coverDistance, 1) + ResultText.Decode("/W0="));
                        break;
                    }
                    list.Add("l<sub>n</sub>/h = " + MathHelpers.RoundTo(this.spanDepthRatio, 1) + "，从简化计算手册查得中跨截面 a<sub>s</sub>=0.2h = " + MathHelpers.RoundTo(this.coverDistance, 1) + ResultText.Decode("/W0="));
                    break;

                case BeamType.ShortBeam:
                    list.Add("此深受弯构件的净跨与截面高度的比值等于 2");
                    list.Add("由公式 18.12.8-5 求得 a<sub>s</sub>= " + MathHelpers.RoundTo(this.coverDistance, 1) + ResultText.Decode("/W0="));
                    break;
            }
            // Uses the same threshold of 1 as the lever-arm branch in the calculation, so the
            // printed formula matches the one that was applied.
            if (this.spanDepthRatio < 1.0)
            {
                list.Add("力臂 z = 0.6l<sub>0</sub> = " + MathHelpers.RoundTo(this.leverArm, 1) + ResultText.Decode("/W0="));
            }
            else
            {
                list.Add("系数 κ = 0.8 + 0.04l<sub>0</sub>/h = " + MathHelpers.RoundTo(this.leverArmFactor, 2));
                list.Add("力臂 z = " + MathHelpers.RoundTo(this.leverArm, 1) + ResultText.Decode("/W0="));
            }
            // The empty string produces a blank line between the lever-arm lines and the final
            // moment line.
            list.Add("");
            // The moment value is the same either way; the flag only chooses between the label M
            // and γ0M.
            if (BasicClass.isSafetyFactorEqual1)
            {
                list.Add("该梁正截面受弯承载力 M = " + MathHelpers.FormatDecimalPlaces(this.resistingMoment, false) + ResultText.Decode("+07Ct20="));
                return list;
            }
            list.Add("该梁正截面受弯承载力 γ<sub>0</sub>M = " + MathHelpers.FormatDecimalPlaces(this.resistingMoment, false) + ResultText.Decode("+07Ct20="));
            return list;
        }

        /// <summary>
        /// Override of BasicClass's detailed output. Its branches, rounding and strings are the
        /// same as in BuildResultLines.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            switch (this.beamType)
            {
                case BeamType.UnderReinforcedBeam:
                    list.Add("此构件为非深受弯构件。");
                    return list;

                case BeamType.DeepBeam:
                    list.Add("此深受弯构件的净跨与截面高度的比值为：");
                    if (this.sectionType == SectionType.CrossSection)
                    {
                        list.Add("l<sub>n</sub>/h = " + MathHelpers.RoundTo(this.spanDepthRatio, 1) + ResultText.Decode("comkMuaXtu+8jOi3qOS4reaIqumdouWPlmFzPTAuMWg9") + MathHelpers.RoundTo(this.coverDistance, 1) + ResultText.Decode("/W0="));
                        break;
                    }
                    list.Add("l<sub>n</sub>/h = " + MathHelpers.RoundTo(this.spanDepthRatio, 1) + "，从简化计算手册查得中跨截面 a<sub>s</sub>=0.2h = " + MathHelpers.RoundTo(this.coverDistance, 1) + ResultText.Decode("/W0="));
                    break;

                case BeamType.ShortBeam:
                    list.Add("此深受弯构件的净跨与截面高度的比值等于 2");
                    list.Add("由公式 18.12.8-5 求得 a<sub>s</sub>= " + MathHelpers.RoundTo(this.coverDistance, 1) + ResultText.Decode("/W0="));
                    break;
            }
            if (this.spanDepthRatio < 1.0)
            {
                list.Add("力臂 z = 0.6l<sub>0</sub> = " + MathHelpers.RoundTo(this.leverArm, 1) + ResultText.Decode("/W0="));
            }
            else
            {
                list.Add("系数 κ = 0.8 + 0.04l<sub>0</sub>/h = " + MathHelpers.RoundTo(this.leverArmFactor, 2));
                list.Add("力臂 z = " + MathHelpers.RoundTo(this.leverArm, 1) + ResultText.Decode("/W0="));
            }
            list.Add("");
            if (BasicClass.isSafetyFactorEqual1)
            {
                list.Add("该梁正截面受弯承载力 M = " + MathHelpers.FormatDecimalPlaces(this.resistingMoment, false) + ResultText.Decode("+07Ct20="));
                return list;
            }
            list.Add("该梁正截面受弯承载力 γ<sub>0</sub>M = " + MathHelpers.FormatDecimalPlaces(this.resistingMoment, false) + ResultText.Decode("+07Ct20="));
            return list;
        }

        /// <summary>
        /// Override of BasicClass's short output. It differs from BuildSimpleResultLines only in
        /// the leading text of the moment line.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> list = new List<string>();
            if (this.beamType == BeamType.UnderReinforcedBeam)
            {
                list.Add("按梁的受弯计算");
                return list;
            }
            list.Add("跨中正截面受弯承载力为 " + MathHelpers.FormatDecimalPlaces(this.resistingMoment, false) + ResultText.DecodeCompact("t07Ct20="));
            return list;
        }

        /// <summary>
        /// Writes spanDepthRatio and minReinforcementRatio, which classification needs, and scales
        /// span in place as part of the same step.
        /// </summary>
        public override void parameterCalculate()
        {
            this.span *= 1000.0;
            // Uses the just-scaled span, so the ratio is meaningful only if beamHeight is in the
            // same scaled units; a zero height gives infinity and so the ShortBeam path.
            this.spanDepthRatio = this.span / this.beamHeight;
            // Gets the minimum ratio from fy and ft through the steel and concrete objects, so
            // both must be set before calculating.
            this.minReinforcementRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.DeepBeamLongitudinalBar, this.fy, this.ft);
        }

        /// <summary>
        /// Only chooses the deep-beam cover fraction: CrossSection uses 0.1 of beamHeight, and
        /// SupportSection uses 0.2.
        /// </summary>
        public enum SectionType
        {
            CrossSection,
            SupportSection
        }

        /// <summary>
        /// UnderReinforcedBeam is set when the steel percent is below the minimum and skips all
        /// geometry; the other two come from the span-to-height ratio.
        /// </summary>
        public enum BeamType
        {
            DeepBeam,
            ShortBeam,
            UnderReinforcedBeam
        }
    }
}
