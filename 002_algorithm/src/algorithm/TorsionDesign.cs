/*
 * Designs stirrups and longitudinal bars for a rectangular or T section under pure torsion.
 * calculation finds Wt from the web plus any flange overhang and gives the web its Wt share of the
 * factored torque. It then computes a section limit and the cracking torque, both brought back to
 * unfactored kN·m so that they compare directly with AppliedTorsion. Next come the minimum ratios,
 * then Ast1/s from the core area, raised to the minimum when needed, and then Astl from ζ and the
 * core perimeter. calculation never stops at the size check: that check is made only in the two
 * output methods, which read the stored fields.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 矩形(T形)截面纯扭构件配筋设计 (GB 50010 6.4.1, 6.4.3-6.4.5, 9.2.5, 9.2.10)
    /// </summary>
    public class TorsionDesign : BasicClass
    {
        public ConcreteMaterial ConcreteData = new ConcreteMaterial();
        public SteelMaterial Steel = new SteelMaterial();    ////纵筋
        public SteelMaterial Stirrup = new SteelMaterial(0);    ////箍筋
        public double ShortSide = 300.0;    ////b
        public double OverallDepth = 500.0;    ////h
        public double CoreWidth = 250.0;    ////bcor
        public double CoreHeight = 450.0;    ////hcor
        public double FlangeWidth = 0.0;    ////b'f，不大于b时按矩形截面
        public double FlangeDepth = 0.0;    ////h'f
        public double Cover = 30.0;
        public double AppliedTorsion = 20.0;    ////T(kN·m)
        public double StirrupFactor = 1.0;    ////ζ
        public double TorsionModulus;    ////Wt
        public double WebTorsion;    ////腹板承担的扭矩Tw(kN·m)
        public double TorsionLimit;    ////截面限值(kN·m)
        public double CrackingTorque;    ////0.7ftWt(kN·m)
        public double TorsionStirrupArea;    ////Ast1/s
        public double LongitudinalSteelArea;    ////Astl
        public double MinimumStirrupRatio;    ////0.28ft/fyv(%)
        public double MinimumSteelRatio;    ////ρtl,min(%)
        public bool YieldCapped;

        public double fyv
        {
            get
            {
                return YieldCapped ? 360.0 : Stirrup.fy;
            }
        }

        public override void calculation()
        {
            double b = ShortSide;
            double h = OverallDepth;
            double ft = ConcreteData.TensileStrength;
            // Any stirrup fy above 360 is used as 360 through fyv, while the longitudinal steel
            // keeps its own fy.
            YieldCapped = Stirrup.fy > 360.0;
            // The web's Wt is b²(3h − b)/6. With the defaults 300 and 500: 90000 × 1200 / 6 =
            // 1.8e7 mm³.
            double web = b * b * (3.0 * h - b) / 6.0;
            bool flange = FlangeWidth > b;
            // The overhang counted is at most 6h'f on top of b. For example, b'f = 600 and h'f =
            // 100 give min(600, 900) − 300 = 300, and 100² × 300 / 2 = 1.5e6, so Wt = 1.95e7.
            TorsionModulus = web + (flange ? FlangeDepth * FlangeDepth * (Math.Min(FlangeWidth, b + 6.0 * FlangeDepth) - b) / 2.0 : 0.0);
            // In N·mm with the safety factor, scaled to the web's share of Wt. For the example
            // above that share is 1.8e7/1.95e7 = 0.923.
            double torsion = AppliedTorsion * 1000000.0 * BasicClass.SafetyFactor * web / TorsionModulus;
            // The safety factor is divided back out, so WebTorsion is shown in unfactored kN·m.
            WebTorsion = torsion / 1000000.0 / BasicClass.SafetyFactor;
            double factor = ConcreteDesignFormulas.GetConcreteStrengthFactor(ConcreteData.CubeStrength);
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 4, 6 });
            table.SetYValuesParams(new double[] { 0.25 * factor * ConcreteData.fc, 0.2 * factor * ConcreteData.fc });
            // hw is h − Cover − h'f. The defaults give (500 − 30)/300 = 1.57. Dividing by
            // SafetyFactor lets the unfactored AppliedTorsion be compared directly with this
            // limit.
            TorsionLimit = table.Interpolate((h - Cover - (flange ? FlangeDepth : 0.0)) / b) * 0.8 * TorsionModulus / 1000000.0 / BasicClass.SafetyFactor;
            CrackingTorque = 0.7 * ft * TorsionModulus / 1000000.0 / BasicClass.SafetyFactor;
            // Stored as a percentage. For example, ft = 1.43 and fyv = 360 give 28 × 1.43 / 360 =
            // 0.111%.
            MinimumStirrupRatio = 28.0 * ft / fyv;
            // 60√2 ≈ 84.85, so ft = 1.43 and fy = 360 give 0.337%.
            MinimumSteelRatio = 60.0 * Math.Sqrt(2.0) * ft / Steel.fy;
            double area = CoreWidth * CoreHeight;
            double perimeter = 2.0 * (CoreWidth + CoreHeight);
            // Uses the factored web torque and the web's own Wt in the 0.35ft term. The result can
            // be negative when the concrete alone suffices.
            TorsionStirrupArea = (torsion - 0.35 * ft * web) / (1.2 * Math.Sqrt(StirrupFactor) * fyv * area);
            // Both the T ≤ Tcr case and a result below the minimum take ρ·b/2. For example, 0.111%
            // × 300 / 2 = 0.167 mm.
            if (AppliedTorsion <= CrackingTorque || TorsionStirrupArea < MinimumStirrupRatio / 100.0 * b / 2.0)
                TorsionStirrupArea = MinimumStirrupRatio / 100.0 * b / 2.0;
            // The default core perimeter is 2 × (250 + 450) = 1400 mm. This area is computed from
            // the Ast1/s after the minimum has been applied.
            LongitudinalSteelArea = StirrupFactor * fyv * TorsionStirrupArea * perimeter / Steel.fy;
            // The minimum is taken over the whole b × h of the web, whatever the flange.
            if (LongitudinalSteelArea < MinimumSteelRatio / 100.0 * b * h)
                LongitudinalSteelArea = MinimumSteelRatio / 100.0 * b * h;
        }

        public override List<string> simpleResultOutput()
        {
            // An oversized section returns only the warning, even though calculation has already
            // filled in the areas.
            if (AppliedTorsion > TorsionLimit)
                return new List<string> { "截面尺寸不满足要求，请加大截面" };
            return new List<string> { "Ast1/s=" + MathHelpers.FormatDecimalPlaces(TorsionStirrupArea, false) + "mm", "Astl=" + MathHelpers.FormatDecimalPlaces(LongitudinalSteelArea, false) + "mm²" };
        }

        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            if (YieldCapped)
                list.Add("取fyv=360Mpa");
            list.Add("Wt=" + MathHelpers.FormatDecimalPlaces(TorsionModulus, false) + "mm³");
            if (FlangeWidth > ShortSide)
                list.Add("腹板承担扭矩Tw=Wtw/Wt×T=" + MathHelpers.FormatDecimalPlaces(WebTorsion, false) + "kN·m，翼缘另按纯扭计算");
            list.Add("截面限值Tmax=" + MathHelpers.FormatDecimalPlaces(TorsionLimit, false) + "kN·m");
            if (AppliedTorsion > TorsionLimit)
            {
                list.Add("∵T＞Tmax，截面尺寸不满足要求，请加大截面");
                return list;
            }
            list.Add("Tcr=0.7ftWt=" + MathHelpers.FormatDecimalPlaces(CrackingTorque, false) + "kN·m");
            if (AppliedTorsion <= CrackingTorque)
                list.Add("∵T≤Tcr，按构造配筋");
            else
                list.Add("取ζ=" + StirrupFactor.ToString("0.0") + "，Acor=" + MathHelpers.FormatDecimalPlaces(CoreWidth * CoreHeight, false) + "mm²");
            list.Add("Ast1/s=" + MathHelpers.FormatDecimalPlaces(TorsionStirrupArea, false) + "mm(ρsv,min=" + MathHelpers.RoundTo(MinimumStirrupRatio, 2) + "%)");
            list.Add("Astl=" + MathHelpers.FormatDecimalPlaces(LongitudinalSteelArea, false) + "mm²(ρtl,min=" + MathHelpers.RoundTo(MinimumSteelRatio, 2) + "%)");
            return list;
        }
    }
}
