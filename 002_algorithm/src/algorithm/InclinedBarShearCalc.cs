/*
 * Computes the shear capacity of a reinforced concrete section from its concrete, stirrup and
 * bent-bar terms, then caps it by a section-size limit. calculation first calls
 * parameterCalculate, which derives EffectiveDepth and the bent-bar angle in radians and may lower
 * the stirrup yield strength to 360. It then picks the concrete coefficient by MemberKind, sums
 * the three terms, reads the section limit from a two-point InterpolationTable and keeps the
 * smaller value divided by SafetyFactor. resultOutput and simpleResultOutput only format fields
 * that calculation leaves behind, so they must run after it.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 截面承载力 抗剪 偏压 依据：GB50010_2002
    /// </summary>
    public class InclinedBarShearCalc : BasicClass
    {
        /// <summary>
        /// Steel whose fy (RebarYield) drives the bent-bar term of InclinedBarCapacity.
        /// </summary>
        public SteelMaterial Rebar = new SteelMaterial();

        /// <summary>
        /// Stirrup steel whose fy feeds the stirrup term; parameterCalculate overwrites it with 360
        /// when it exceeds 360, so the cap stays on this object for later runs.
        /// </summary>
        public SteelMaterial Stirrup = new SteelMaterial(0);

        /// <summary>
        /// Divided by EffectiveDepth to get ShearFactor, and only when MemberKind is
        /// ConcentratedLoadAction.
        /// </summary>
        public double ShearSpan = 1000;

        /// <summary>
        /// 截面宽度
        /// </summary>
        public double SectionWidth = 300;

        /// <summary>
        /// 截面高度
        /// </summary>
        public double SectionHeight = 500;

        /// <summary>
        /// Used only as WebHeight / SectionWidth, the ratio at which SectionLimit is read; the
        /// defaults give 470 / 300 = 1.567.
        /// </summary>
        public double WebHeight = 470;

        /// <summary>
        /// 受拉钢筋（至远边）合力点至截面远边的距离 = as
        /// </summary>
        public double CoverThickness = 30;

        /// <summary>
        /// SectionHeight minus CoverThickness, set by parameterCalculate; the defaults give 500 -
        /// 30 = 470.
        /// </summary>
        public double EffectiveDepth;

        /// <summary>
        /// 剪跨比
        /// </summary>
        public double ShearFactor;

        /// <summary>
        /// 0.7 for GeneralFlexuralMember, otherwise 1.75 / (ShearFactor + 1), which runs from 0.7
        /// at 1.5 down to 0.4375 at 3.
        /// </summary>
        public double ShearCoefficient;

        /// <summary>
        /// Strength factor from ConcreteDesignFormulas for the cube strength; it scales both
        /// section-limit bounds.
        /// </summary>
        public double ConcreteFactor;

        /// <summary>
        /// Final result: the smaller of SectionLimit and InclinedBarCapacity, divided by
        /// SafetyFactor.
        /// </summary>
        public double ShearCapacity;

        /// <summary>
        /// 截面受剪承载力
        /// </summary>
        public double InclinedBarCapacity;

        /// <summary>
        /// 截面限制条件对应的受剪承载力
        /// </summary>
        public double SectionLimit;

        /// <summary>
        /// 弯起钢筋的截面面积
        /// </summary>
        public double BentBarArea = 308;

        /// <summary>
        /// 弯起钢筋与构件纵轴线的夹角（度）
        /// </summary>
        public double BentBarAngle = 45;

        /// <summary>
        /// Radian form of BentBarAngle for Math.Sin; 45 degrees gives 0.7854 and a sine of 0.7071.
        /// </summary>
        private double BentBarRadians;

        /// <summary>
        /// 配置在同一截面内箍筋各肢的全部截面面积
        /// </summary>
        public double StirrupArea = 314;

        /// <summary>
        /// 同一截面内箍筋的间距
        /// </summary>
        public double StirrupSpacing = 200;

        /// <summary>
        /// 箍筋抗拉强度设计值超过 360 时按 360 取用，则 = true
        /// </summary>
        public bool YieldCapped = false;

        /// <summary>
        /// Chooses the concrete coefficient rule in calculation and which coefficient lines
        /// resultOutput prints.
        /// </summary>
        public InclinedBarShearCalc.MemberKind2 MemberKind;

        public enum MemberKind2
        {
            /// <summary>
            /// 一般弯曲构件
            /// </summary>
            GeneralFlexuralMember,
            /// <summary>
            /// 受集中荷载作用
            /// </summary>
            ConcentratedLoadAction
        }

        /// <summary>
        /// Concrete supplying fc, ft and the cube strength used in both the capacity and the limit.
        /// </summary>
        public ConcreteMaterial Material = new ConcreteMaterial();

        /// <summary>
        /// A single summary line holding ShearCapacity as formatted by MathHelpers.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> strings = new List<string>();
            strings.Add(string.Concat(ResultText.doz(""), MathHelpers.FormatDecimalPlaces(this.ShearCapacity, false), ResultText.doz("jk4=")));
            return strings;
        }
        public override void calculation()
        {
            // Must run first so that EffectiveDepth and BentBarRadians are current, since every
            // term below uses them.
            this.parameterCalculate();
            //该处按照梁斜截面受剪对比来判断Vcs
            if (MemberKind == MemberKind2.GeneralFlexuralMember)
            {
                // In this branch ShearFactor is not recomputed and keeps whatever value it held
                // before.
                this.ShearCoefficient = 0.7;
            }
            else
            {
                //斜截面计算常数从 1.5&3 选择
                this.ShearFactor = this.ShearSpan / this.EffectiveDepth;
                // Clamp to [1.5, 3]. With the defaults, 1000 / 470 = 2.128 stays and gives 1.75 /
                // 3.128 = 0.5595. A span of 500 gives 1.064, which is raised to 1.5 and gives 0.7.
                if (this.ShearFactor < 1.5)
                    this.ShearFactor = 1.5;
                else if (this.ShearFactor > 3)
                    this.ShearFactor = 3;
                this.ShearCoefficient = (1.75 / (this.ShearFactor + 1));
            }

            // Sum of the concrete term coefficient·ft·b·h0, the stirrup term fyv·Asv·h0/s and the
            // bent-bar term 0.8·fy·Asb·sin(angle); with the defaults the last two are fyv × 737.9
            // and fy × 174.2.
            this.InclinedBarCapacity = ShearCoefficient * TensileStrength * this.SectionWidth * this.EffectiveDepth 
                + this.StirrupYield * this.StirrupArea * this.EffectiveDepth / this.StirrupSpacing 
                + 0.8 * this.RebarYield * this.BentBarArea * System.Math.Sin(this.BentBarRadians);
            // Scaled by 1000 like SectionLimit below, so the two are compared on the same scale.
            this.InclinedBarCapacity /= 1000;

            this.ConcreteFactor = ConcreteDesignFormulas.GetConcreteStrengthFactor(this.CubeCompressiveStrength);
            // Web height over width, the ratio that selects the limit between the 0.25 and 0.2
            // bounds.
            double depthRatio = WebHeight / SectionWidth;
            double upperLimit = 0.25 * ConcreteFactor * ConcreteStrength * SectionWidth * EffectiveDepth;
            double lowerLimit = 0.2 * ConcreteFactor * ConcreteStrength * SectionWidth * EffectiveDepth;
            // Two points: ratio 4 maps to the 0.25 bound and ratio 6 to the 0.2 bound, and
            // SectionLimit is the table value at depthRatio.
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 4, 6 });
            table.SetYValuesParams(new double[] { upperLimit, lowerLimit });
            SectionLimit = table.Interpolate(depthRatio) / 1000;
            // Takes the smaller capacity, so the section limit governs whenever the reinforcement
            // sum exceeds it.
            this.ShearCapacity = this.SectionLimit < this.InclinedBarCapacity ? this.SectionLimit : this.InclinedBarCapacity;

            // SafetyFactor is inherited from BasicClass; a value of 1 leaves the capacity
            // unchanged.
            this.ShearCapacity /= SafetyFactor;
        }

        public override void parameterCalculate()
        {
            //有效高度
            EffectiveDepth = SectionHeight - CoverThickness;
            this.BentBarRadians = this.BentBarAngle / 180 * System.Math.PI;
            // Stirrup strength above 360 is capped at 360; YieldCapped is set so that resultOutput
            // adds its note, and it is not cleared here when a later value is lower.
            if (StirrupYield > 360)
            {
                YieldCapped = true;
                Stirrup.fy = 360;
            }
        }

        /// <summary>
        /// Forwarding properties that read Material, Rebar and Stirrup on every access.
        /// </summary>
        public double ConcreteStrength => Material.fc;

        public double Ec => Material.Ec;

        public double alpha1 => Material.Alpha1Factor;

        public double beta1 => Material.Beta1Factor;

        public double UltimateStrain => Material.UltimateStrain;

        /// <summary>
        ///  钢筋屈服强度
        /// </summary>
        public double RebarYield => Rebar.fy;

        public double CubeCompressiveStrength => Material.CubeStrength;

        public double StirrupYield => Stirrup.fy;

        public double TensileStrength => Material.TensileStrength;

        public double RebarElasticModulus => Rebar.Es;

        /// <summary>
        /// Report lines: the cap note when YieldCapped is set, then EffectiveDepth, the coefficient
        /// lines for the chosen MemberKind, InclinedBarCapacity, the depth ratio, ConcreteFactor,
        /// SectionLimit and ShearCapacity; the empty strings are blank separators.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> strings = new List<string>();
            if (YieldCapped)
                strings.Add(ResultText.dpa("II+WZnl2PTM2ME1wYQ=="));
            strings.Add(string.Concat(ResultText.dpa(""), MathHelpers.RoundTo(EffectiveDepth, 1), ResultText.dpa("qG0=")));
            strings.Add("");
            // The general case prints two fixed text lines; the concentrated-load case adds
            // ShearFactor to 2 places and ShearCoefficient to 3.
            if (MemberKind == MemberKind2.GeneralFlexuralMember)
            {
                strings.Add(ResultText.dpa(""));
                strings.Add(ResultText.dpa(""));
            }
            else
            {
                strings.Add(ResultText.dpa(""));
                strings.Add(string.Concat(ResultText.dpa(""), MathHelpers.RoundTo(ShearFactor, 2)));
                strings.Add(string.Concat(ResultText.dpa(""), MathHelpers.RoundTo(ShearCoefficient, 3)));
            }
            strings.Add(ResultText.dpa(""));
            strings.Add(string.Concat(ResultText.dpa("+A=="), MathHelpers.FormatDecimalPlaces(InclinedBarCapacity, false), ResultText.dpa("rk4=")));
            strings.Add("");
            strings.Add(string.Concat(ResultText.dpa(""), MathHelpers.RoundTo(WebHeight / SectionWidth, 2)));
            strings.Add(string.Concat(ResultText.dpa(""), MathHelpers.RoundTo(ConcreteFactor, 3)));
            strings.Add(ResultText.dpa(""));
            strings.Add(string.Concat(ResultText.dpa("+A=="), MathHelpers.FormatDecimalPlaces(SectionLimit, false), ResultText.dpa("rk4=")));
            strings.Add("");
            // Under either setting of isSafetyFactorEqual1, the last line shows ShearCapacity.
            if (isSafetyFactorEqual1)
                strings.Add(string.Concat(ResultText.dpa(""), MathHelpers.FormatDecimalPlaces(ShearCapacity, false), ResultText.dpa("rk4=")));
            else
                strings.Add(string.Concat(ResultText.dpa(""), MathHelpers.FormatDecimalPlaces(ShearCapacity, false), ResultText.dpa("rk4=")));
            return strings;
        }
    }
}
