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

        public ConcreteMaterial hh = new ConcreteMaterial();    ////混凝土
        public SteelMaterial hi = new SteelMaterial();    ////纵筋(弯起钢筋)
        public SteelMaterial iz = new SteelMaterial(0);    ////箍筋
        public ShearLoadType je = ShearLoadType.GeneralFlexuralMember;
        public double q = 1000.0;    ////剪跨a
        public double r = 250.0;    ////b
        public double jf = 500.0;    ////h
        public double kn = 465.0;    ////h0，不大于0时取h-as
        public double ke = 35.0;    ////as
        public double ko = 0.0;    ////弯起钢筋面积Asb，αs=45°
        public double kj = 100.0;    ////V(kN)
        public RebarLayer kr = RebarLayer.Null;    ////抗震等级
        public ReinforcementMode jl;
        public double ks;    ////计算Asv/s
        public double jd;    ////ρsv,min(%)
        public double kk;    ////取用Asv/s
        public double EffectiveDepth;
        public double StrengthFactor;    ////βc
        public double SectionLimit;    ////0.25βcfcbh0(kN)；抗震时0.20βcfcbh0/γRE
        public double ShearSpanRatio;    ////λ
        public double ShearCoefficient;    ////αcv
        public double ConcreteShear;    ////αcv·ft·b·h0(kN)；抗震时0.6αcv·ft·b·h0
        public bool YieldCapped;

        public double fyv
        {
            get
            {
                return YieldCapped ? 360.0 : iz.fy;
            }
        }

        public override void calculation()
        {
            EffectiveDepth = kn > 0 ? kn : jf - ke;
            YieldCapped = iz.fy > 360.0;
            double shear = kj * 1000.0 * BasicClass.SafetyFactor;
            StrengthFactor = ConcreteDesignFormulas.GetConcreteStrengthFactor(hh.CubeStrength);
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 4, 6 });
            table.SetYValuesParams(new double[] { 0.25 * StrengthFactor * hh.fc * r * EffectiveDepth, 0.2 * StrengthFactor * hh.fc * r * EffectiveDepth });
            SectionLimit = table.Interpolate(EffectiveDepth / r) / 1000.0;
            if (kr != RebarLayer.Null)
                SectionLimit = 0.2 * StrengthFactor * hh.fc * r * EffectiveDepth / 0.85 / 1000.0;    ////11.3.3，γRE=0.85
            ShearCoefficient = 0.7;
            if (je == ShearLoadType.ConcentratedLoadAction)
            {
                ShearSpanRatio = MathHelpers.Clamp(q / EffectiveDepth, 1.5, 3.0);
                ShearCoefficient = 1.75 / (ShearSpanRatio + 1.0);
            }
            ConcreteShear = (kr != RebarLayer.Null ? 0.6 : 1.0) * ShearCoefficient * hh.TensileStrength * r * EffectiveDepth / 1000.0;
            jd = ConcreteDesignFormulas.GetMinStirrupRatioAlt(kr, fyv, hh.TensileStrength);
            if (shear > SectionLimit * 1000.0)
            {
                jl = ReinforcementMode.SectionOverLimit;
                return;
            }
            ks = (shear - ConcreteShear * 1000.0 - 0.8 * hi.fy * ko * Math.Sin(Math.PI / 4.0)) / (fyv * EffectiveDepth);
            if (kr != RebarLayer.Null)
                ks = (0.85 * shear - ConcreteShear * 1000.0) / (fyv * EffectiveDepth);    ////11.3.4，无弯起钢筋项
            if (ks < jd / 100.0 * r)
            {
                jl = ReinforcementMode.MinimumReinforcement;
                kk = jd / 100.0 * r;
            }
            else
            {
                jl = ReinforcementMode.CalculatedReinforcement;
                kk = ks;
            }
        }

        public override List<string> simpleResultOutput()
        {
            if (jl == ReinforcementMode.SectionOverLimit)
                return new List<string> { "截面尺寸不满足要求，请加大截面" };
            return new List<string> { "Asv/s=" + MathHelpers.FormatDecimalPlaces(kk, false) + "mm" };
        }

        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            if (YieldCapped)
                list.Add("取fyv=360Mpa");
            list.Add("h0=" + MathHelpers.RoundTo(EffectiveDepth, 1) + "mm，hw/b=" + MathHelpers.RoundTo(EffectiveDepth / r, 2) + "，βc=" + MathHelpers.RoundTo(StrengthFactor, 3));
            if (kr != RebarLayer.Null)
                list.Add("抗震：γRE=0.85，Vmax=0.20βcfcbh0/γRE，Asv/s=(γREV-0.6αcvftbh0)/(fyvh0)");
            list.Add("截面限值Vmax=" + MathHelpers.FormatDecimalPlaces(SectionLimit, false) + "kN");
            if (jl == ReinforcementMode.SectionOverLimit)
            {
                list.Add("∵V＞Vmax，截面尺寸不满足要求，请加大截面");
                return list;
            }
            if (je == ShearLoadType.ConcentratedLoadAction)
                list.Add("λ=a/h0=" + MathHelpers.RoundTo(ShearSpanRatio, 2) + "，αcv=1.75/(λ+1)=" + MathHelpers.RoundTo(ShearCoefficient, 3));
            else
                list.Add("αcv=0.7");
            list.Add((kr != RebarLayer.Null ? "0.6αcvftbh0=" : "αcvftbh0=") + MathHelpers.FormatDecimalPlaces(ConcreteShear, false) + "kN");
            list.Add("得Asv/s=" + MathHelpers.FormatDecimalPlaces(ks, false) + "mm");
            list.Add("ρsv,min=" + MathHelpers.RoundTo(jd, 3) + "%");
            if (jl == ReinforcementMode.MinimumReinforcement)
                list.Add("∴按最小配箍率取Asv/s=ρsv,min×b=" + MathHelpers.FormatDecimalPlaces(kk, false) + "mm");
            else
                list.Add("∴取Asv/s=" + MathHelpers.FormatDecimalPlaces(kk, false) + "mm");
            return list;
        }
    }
}
