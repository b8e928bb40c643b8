/*
 * Checks the shear capacity of a general flexural member with stirrups only. It feeds the screen
 * values into InclinedBarShearCalc with the bent-bar area set to zero and the general member kind,
 * then runs the base. Afterwards it computes 0.7ftbh0, the stirrup ratio and the minimum ratio
 * from the base's results. Both outputs compare V with the base's ShearCapacity and report a short
 * stirrup ratio only when V exceeds 0.7ftbh0.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 界面 86：仅配箍筋的一般受弯构件斜截面受剪承载力 (GB 50010 6.3.1, 6.3.4, 9.2.9)，即不计弯起钢筋的 InclinedBarShearCalc
    /// </summary>
    public class InputValues3 : InclinedBarShearCalc
    {
        public double V = 200;    ////V(kN)
        public double b = 300;    ////b
        public double h = 500;    ////h
        public double Cover = 30;    ////as
        public double Asv = 314;    ////Asv
        /// <summary>
        /// Holds the stirrup spacing s in mm and is passed to StirrupSpacing.
        /// </summary>
        public double Gravity_Acceleration = 200;    ////s
        public SecondaryOptions ConcreteOptions;
        public ExtraOptions StirrupOptions;
        public double ConcreteShear;    ////0.7ftbh0(kN)
        public double StirrupRatio;    ////ρsv(%)
        public double MinStirrupRatio;    ////ρsv,min(%)

        public double fc => Material.fc;

        public double ft => Material.ft;

        public double fyv => Stirrup.fy;

        /// <summary>
        /// V＞0.7ftbh0 时 ρsv 不小于 ρsv,min
        /// </summary>
        public bool RatioShort => V > ConcreteShear && StirrupRatio < MinStirrupRatio;

        public override void calculation()
        {
            SectionWidth = b;
            SectionHeight = h;
            CoverThickness = Cover;
            // For a rectangular section the web height is taken as h − as. With the defaults this
            // is 500 − 30 = 470.
            WebHeight = h - Cover;
            StirrupArea = Asv;
            StirrupSpacing = Gravity_Acceleration;
            // Zero bent-bar area makes the base capacity come from concrete and stirrups only.
            BentBarArea = 0;
            MemberKind = MemberKind2.GeneralFlexuralMember;
            if (ConcreteOptions != null)
            {
                // A non-zero custom fc switches both fc and ft to the custom pair before the
                // options are handed to the base.
                if (ConcreteOptions.CustomFc86 != 0)
                {
                    ConcreteOptions.fc = ConcreteOptions.CustomFc86;
                    ConcreteOptions.ft = ConcreteOptions.CustomFt86;
                    ConcreteOptions.UpdateFromConcreteStrength();
                }
                Material = ConcreteOptions;
            }
            if (StirrupOptions != null)
            {
                // A non-zero custom fyv overwrites fy on the option object and stays after the
                // run.
                if (StirrupOptions.CustomFyv86 != 0)
                    StirrupOptions.fy = StirrupOptions.CustomFyv86;
                Stirrup = StirrupOptions;
            }
            // Must run first. The lines below read TensileStrength, EffectiveDepth and
            // StirrupYield after the base has run.
            base.calculation();
            // Recomputed here in kN and divided by γ0 for the minimum-ratio and detailing checks.
            ConcreteShear = 0.7 * TensileStrength * SectionWidth * EffectiveDepth / 1000.0 / SafetyFactor;
            // As a percentage. With the defaults, 314/(300·200)·100 = 0.523%.
            StirrupRatio = StirrupArea / (SectionWidth * StirrupSpacing) * 100.0;
            // Uses the base's stirrup strength, which may be capped, and ft. The output labels it
            // 0.24ft/fyv in percent.
            MinStirrupRatio = ConcreteDesignFormulas.GetMinStirrupRatioAlt(RebarLayer.Null, StirrupYield, TensileStrength);
        }

        List<string> Conclusion()
        {
            List<string> list = new List<string>();
            // V equal to Vu counts as passing.
            list.Add(V <= ShearCapacity ? "V≤Vu，受剪承载力满足要求" : "V＞Vu，受剪承载力不满足要求");
            if (RatioShort)
                list.Add("ρsv＜ρsv,min，不满足最小配箍率要求");
            return list;
        }

        public override List<string> simpleResultOutput()
        {
            List<string> list = new List<string> { "Vu=" + MathHelpers.FormatDecimalPlaces(ShearCapacity, false) + "kN" };
            list.AddRange(Conclusion());
            return list;
        }

        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            // The note is printed when the base reports the stirrup strength was capped.
            if (YieldCapped)
                list.Add("取fyv=360Mpa");
            list.Add("h0=" + MathHelpers.RoundTo(EffectiveDepth, 1) + "mm");
            list.Add("Vcs=0.7ftbh0+fyvAsvh0/s=" + MathHelpers.FormatDecimalPlaces(InclinedBarCapacity, false) + "kN");
            list.Add("hw/b=" + MathHelpers.RoundTo(WebHeight / SectionWidth, 2) + "，βc=" + MathHelpers.RoundTo(ConcreteFactor, 3));
            list.Add("截面限值Vmax=" + MathHelpers.FormatDecimalPlaces(SectionLimit, false) + "kN");
            list.Add("Vu=min(Vcs,Vmax)" + (isSafetyFactorEqual1 ? "" : "/γ0") + "=" + MathHelpers.FormatDecimalPlaces(ShearCapacity, false) + "kN");
            // Shows the ratio comparison only when stirrups are designed by calculation; otherwise
            // it prints the detailing note.
            if (V > ConcreteShear)
                list.Add("ρsv=Asv/(bs)=" + MathHelpers.RoundTo(StirrupRatio, 3) + "%，ρsv,min=0.24ft/fyv=" + MathHelpers.RoundTo(MinStirrupRatio, 3) + "%");
            else
                list.Add("V≤0.7ftbh0，箍筋按构造要求配置");
            list.AddRange(Conclusion());
            return list;
        }
    }

    public partial class SecondaryOptions
    {
        public double CustomFc86;    ////自定义 fc
        public double CustomFt86;    ////自定义 ft
    }

    public partial class ExtraOptions
    {
        /// <summary>
        /// Any non-zero value replaces the stirrup grade's fy.
        /// </summary>
        public double CustomFyv86;    ////自定义 fyv
    }
}
