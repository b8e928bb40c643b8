/*
 * Designs the stirrup area per spacing Asv/s of a beam under shear. calculation derives h0 and
 * caps the stirrup strength at 360. It converts V to N with the safety factor and finds βc, the
 * section limit and the concrete share αcv·ft·b·h0. If V exceeds the limit it stops. Otherwise it
 * computes the required Asv/s and takes the larger of that and ρsv,min·b. A seismic level switches
 * the limit, the concrete share and the required area to their seismic forms. SectionLimit and
 * ConcreteShear are kept in kN while shear is in N, so each comparison multiplies by 1000. The
 * output methods only format the stored results.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 梁斜截面受剪箍筋设计 (GB 50010 6.3.1, 6.3.4, 6.3.5, 9.2.9；抗震 11.3.3, 11.3.4, 11.3.9)
    /// </summary>
    public class SectionDesign : BasicClass
    {
        public enum ShearLoadType
        {
            /// <summary>
            /// 一般受弯构件
            /// </summary>
            GeneralFlexuralMember,
            /// <summary>
            /// 集中荷载作用为主的独立梁
            /// </summary>
            ConcentratedLoadAction
        }

        public enum ReinforcementMode
        {
            MinimumReinforcement,
            CalculatedReinforcement,
            SectionOverLimit
        }

        public ConcreteMaterial Concrete = new ConcreteMaterial();    ////混凝土
        public SteelMaterial LongitudinalSteel = new SteelMaterial();    ////纵筋(弯起钢筋)
        public SteelMaterial StirrupSteel = new SteelMaterial(0);    ////箍筋
        public ShearLoadType LoadType = ShearLoadType.GeneralFlexuralMember;
        public double ShearSpan = 1000.0;    ////剪跨a
        public double Width = 250.0;    ////b
        public double OverallDepth = 500.0;    ////h
        /// <summary>
        /// The default 465 equals OverallDepth − CoverDistance (500 − 35), so with default inputs
        /// both routes give the same h0.
        /// </summary>
        public double InputEffectiveDepth = 465.0;    ////h0，不大于0时取h-as
        public double CoverDistance = 35.0;    ////as
        public double BentBarArea = 0.0;    ////弯起钢筋面积Asb，αs=45°
        public double DesignShear = 100.0;    ////V(kN)
        public RebarLayer SeismicLevel = RebarLayer.Null;    ////抗震等级
        public ReinforcementMode ResultMode;
        public double RequiredStirrupArea;    ////计算Asv/s
        public double MinStirrupRatio;    ////ρsv,min(%)
        public double ProvidedStirrupArea;    ////取用Asv/s
        public double EffectiveDepth;
        public double StrengthFactor;    ////βc
        public double SectionLimit;    ////0.25βcfcbh0(kN)；抗震时0.20βcfcbh0/γRE
        public double ShearSpanRatio;    ////λ
        public double ShearCoefficient;    ////αcv
        public double ConcreteShear;    ////αcv·ft·b·h0(kN)；抗震时0.6αcv·ft·b·h0
        public bool YieldCapped;

        /// <summary>
        /// This stirrup strength is used in every formula: a stirrup fy above 360 counts as 360, so
        /// 400 becomes 360. YieldCapped is set in calculation, so this property reflects the
        /// stirrup only after a run. The bent-bar term still uses the uncapped
        /// LongitudinalSteel.fy.
        /// </summary>
        public double fyv
        {
            get
            {
                return YieldCapped ? 360.0 : StirrupSteel.fy;
            }
        }

        public override void calculation()
        {
            EffectiveDepth = InputEffectiveDepth > 0 ? InputEffectiveDepth : OverallDepth - CoverDistance;
            YieldCapped = StirrupSteel.fy > 360.0;
            // Converts kN to N and applies the safety factor. For example, 100 kN becomes 100000 ×
            // SafetyFactor N.
            double shear = DesignShear * 1000.0 * BasicClass.SafetyFactor;
            StrengthFactor = ConcreteDesignFormulas.GetConcreteStrengthFactor(Concrete.CubeStrength);
            // The table pairs hw/b = 4 with 0.25βcfcbh0 and hw/b = 6 with 0.20βcfcbh0, both in N,
            // and is evaluated at h0/b, with h0 standing for hw. The defaults give 465/250 = 1.86.
            // Dividing by 1000 stores the limit in kN.
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 4, 6 });
            table.SetYValuesParams(new double[] { 0.25 * StrengthFactor * Concrete.fc * Width * EffectiveDepth, 0.2 * StrengthFactor * Concrete.fc * Width * EffectiveDepth });
            SectionLimit = table.Interpolate(EffectiveDepth / Width) / 1000.0;
            // With any seismic level, the table result is replaced outright by 0.20βcfcbh0/0.85,
            // whatever hw/b is.
            if (SeismicLevel != RebarLayer.Null)
                SectionLimit = 0.2 * StrengthFactor * Concrete.fc * Width * EffectiveDepth / 0.85 / 1000.0;    ////11.3.3，γRE=0.85
            // ShearSpanRatio is set only in the concentrated-load branch and is printed only in
            // that case.
            ShearCoefficient = 0.7;
            if (LoadType == ShearLoadType.ConcentratedLoadAction)
            {
                // λ = a/h0 is clamped to 1.5–3. The defaults give 1000/465 = 2.15, so αcv =
                // 1.75/3.15 = 0.556. λ below 1.5 gives αcv = 0.7, and λ above 3 gives 0.4375.
                ShearSpanRatio = MathHelpers.Clamp(ShearSpan / EffectiveDepth, 1.5, 3.0);
                ShearCoefficient = 1.75 / (ShearSpanRatio + 1.0);
            }
            ConcreteShear = (SeismicLevel != RebarLayer.Null ? 0.6 : 1.0) * ShearCoefficient * Concrete.TensileStrength * Width * EffectiveDepth / 1000.0;
            MinStirrupRatio = ConcreteDesignFormulas.GetMinStirrupRatioAlt(SeismicLevel, fyv, Concrete.TensileStrength);
            // This returns before RequiredStirrupArea and ProvidedStirrupArea are written, so they
            // keep the values of any earlier run. The outputs do not print them in this state.
            if (shear > SectionLimit * 1000.0)
            {
                ResultMode = ReinforcementMode.SectionOverLimit;
                return;
            }
            // The bent-bar share is 0.8·fy·Asb·sin45°, with sin(π/4) = 0.7071. When concrete alone
            // carries V, the result is negative and falls to the minimum below.
            RequiredStirrupArea = (shear - ConcreteShear * 1000.0 - 0.8 * LongitudinalSteel.fy * BentBarArea * Math.Sin(Math.PI / 4.0)) / (fyv * EffectiveDepth);
            // This replaces the previous line's result entirely, so BentBarArea has no effect
            // under a seismic level, and only V is multiplied by 0.85.
            if (SeismicLevel != RebarLayer.Null)
                RequiredStirrupArea = (0.85 * shear - ConcreteShear * 1000.0) / (fyv * EffectiveDepth);    ////11.3.4，无弯起钢筋项
            // The minimum is a percentage times b, in mm. For example, 0.1% × 250 = 0.25 mm.
            if (RequiredStirrupArea < MinStirrupRatio / 100.0 * Width)
            {
                ResultMode = ReinforcementMode.MinimumReinforcement;
                ProvidedStirrupArea = MinStirrupRatio / 100.0 * Width;
            }
            else
            {
                ResultMode = ReinforcementMode.CalculatedReinforcement;
                ProvidedStirrupArea = RequiredStirrupArea;
            }
        }

        public override List<string> simpleResultOutput()
        {
            if (ResultMode == ReinforcementMode.SectionOverLimit)
                return new List<string> { "截面尺寸不满足要求，请加大截面" };
            return new List<string> { "Asv/s=" + MathHelpers.FormatDecimalPlaces(ProvidedStirrupArea, false) + "mm" };
        }

        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            if (YieldCapped)
                list.Add("取fyv=360Mpa");
            list.Add("h0=" + MathHelpers.RoundTo(EffectiveDepth, 1) + "mm，hw/b=" + MathHelpers.RoundTo(EffectiveDepth / Width, 2) + "，βc=" + MathHelpers.RoundTo(StrengthFactor, 3));
            if (SeismicLevel != RebarLayer.Null)
                list.Add("抗震：γRE=0.85，Vmax=0.20βcfcbh0/γRE，Asv/s=(γREV-0.6αcvftbh0)/(fyvh0)");
            list.Add("截面限值Vmax=" + MathHelpers.FormatDecimalPlaces(SectionLimit, false) + "kN");
            if (ResultMode == ReinforcementMode.SectionOverLimit)
            {
                list.Add("∵V＞Vmax，截面尺寸不满足要求，请加大截面");
                return list;
            }
            if (LoadType == ShearLoadType.ConcentratedLoadAction)
                list.Add("λ=a/h0=" + MathHelpers.RoundTo(ShearSpanRatio, 2) + "，αcv=1.75/(λ+1)=" + MathHelpers.RoundTo(ShearCoefficient, 3));
            else
                list.Add("αcv=0.7");
            list.Add((SeismicLevel != RebarLayer.Null ? "0.6αcvftbh0=" : "αcvftbh0=") + MathHelpers.FormatDecimalPlaces(ConcreteShear, false) + "kN");
            // Prints the raw computed value, which can be negative. The following lines show the
            // value actually taken.
            list.Add("得Asv/s=" + MathHelpers.FormatDecimalPlaces(RequiredStirrupArea, false) + "mm");
            list.Add("ρsv,min=" + MathHelpers.RoundTo(MinStirrupRatio, 3) + "%");
            if (ResultMode == ReinforcementMode.MinimumReinforcement)
                list.Add("∴按最小配箍率取Asv/s=ρsv,min×b=" + MathHelpers.FormatDecimalPlaces(ProvidedStirrupArea, false) + "mm");
            else
                list.Add("∴取Asv/s=" + MathHelpers.FormatDecimalPlaces(ProvidedStirrupArea, false) + "mm");
            return list;
        }
    }
}
