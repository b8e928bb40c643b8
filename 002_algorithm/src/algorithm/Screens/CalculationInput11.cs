/*
 * Extends the unreinforced punching check to joints with stirrups or bent-up bars. calculation()
 * applies custom steel strengths, copies its own inputs onto the inherited fields and reuses
 * PunchingGeometry. It takes the capacity as the smaller of the section limit and the reinforced
 * resistance. The inherited simpleResultOutput then works from the copied Fl and this Capacity.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 配置箍筋或弯起钢筋的板柱节点受冲切承载力 (GB 50010 6.5.3)：
    /// Fl≤1.2ftηumh0；Fl≤0.5ftηumh0+0.8fyvAsvu+0.8fyAsbusinα
    /// </summary>
    public class CalculationInput11 : CalculationInput10
    {
        /// <summary>
        /// Converted to CalcMethod by value, so the members must stay in the same order as that
        /// enum.
        /// </summary>
        public enum PriceType
        {
            /// <summary>
            /// 中柱
            /// </summary>
            InteriorColumn,
            /// <summary>
            /// 边柱
            /// </summary>
            EdgeColumn,
            /// <summary>
            /// 角柱
            /// </summary>
            CornerColumn
        }

        /// <summary>
        /// a1 to a6 are copied in order into h, a, b, Fl, ColumnPosition and Cover, which
        /// PunchingGeometry and PunchingOutput read.
        /// </summary>
        public double a1 = 200.0;    ////板厚h
        public double a2 = 500.0;    ////柱截面边长a(垂直于板边)
        public double a3 = 500.0;    ////柱截面边长b(平行于板边)
        public double a4 = 550.0;    ////集中反力设计值Fl(kN)
        public PriceType a5 = PriceType.InteriorColumn;
        public double a6 = 20.0;    ////as
        public double Asvu = 1000.0;    ////与冲切破坏锥体斜截面相交的全部箍筋截面面积Asvu
        public double Asbu = 0.0;    ////与冲切破坏锥体斜截面相交的全部弯起钢筋截面面积Asbu
        public double alpha = 45.0;    ////弯起钢筋与板底面的夹角α(°)
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions StirrupOptions = new ExtraOptions(0);    ////箍筋
        public ExtraOptions RebarOptions = new ExtraOptions(2);    ////弯起钢筋
        public double SectionLimit;    ////1.2ftηumh0(kN)
        public double ReinforcedCapacity;    ////配置抗冲切钢筋的受冲切承载力(kN)
        public bool YieldCapped;

        public double ConcreteFt
        {
            get
            {
                return MathHelpers.RoundTo(ConcreteOptions.ft, 2);
            }
        }

        public double StirrupFy
        {
            get
            {
                return StirrupOptions.fy;
            }
        }

        public double RebarFy
        {
            get
            {
                return RebarOptions.fy;
            }
        }

        public override void calculation()
        {
            // A nonzero custom value overwrites fy on the option object itself, so it persists on
            // later runs.
            if (StirrupOptions.CustomFy82 != 0.0)
                StirrupOptions.fy = StirrupOptions.CustomFy82;
            if (RebarOptions.CustomFy82 != 0.0)
                RebarOptions.fy = RebarOptions.CustomFy82;
            h = a1;
            a = a2;
            b = a3;
            Fl = a4;
            ColumnPosition = (CalcMethod)a5;
            Cover = a6;
            Concrete = ConcreteOptions;
            PunchingGeometry();
            // A stirrup strength above 360 is used as 360; the flag also adds the "fyv=360" line
            // to the detailed output.
            YieldCapped = StirrupOptions.fy > 360.0;
            double fyv = YieldCapped ? 360.0 : StirrupOptions.fy;
            // Shared term η·um·h0·ft in N. With the defaults and η=1.0 it is
            // 2720×180×ft=489600·ft, so the section limit is 1.2×489600·ft/1000≈587.5·ft kN before
            // γ0.
            double concrete = Eta * Perimeter * EffectiveDepth * Concrete.ft;
            SectionLimit = 1.2 * concrete / 1000.0 / BasicClass.SafetyFactor;
            // α is converted from degrees before taking the sine, and the default Asbu=0 drops the
            // bent-bar term. Stirrups use the capped fyv; bent bars use their uncapped fy.
            ReinforcedCapacity = (0.5 * concrete + 0.8 * fyv * Asvu + 0.8 * RebarOptions.fy * Asbu * Math.Sin(alpha / 180.0 * Math.PI)) / 1000.0 / BasicClass.SafetyFactor;
            // The smaller value governs, so extra steel cannot raise the capacity above the
            // section limit.
            Capacity = Math.Min(SectionLimit, ReinforcedCapacity);
        }

        public override List<string> resultOutput()
        {
            string divisor = BasicClass.isSafetyFactorEqual1 ? "" : "/γ0";
            List<string> list = new List<string>();
            if (YieldCapped)
                list.Add("取fyv=360Mpa");
            list.AddRange(PunchingOutput());
            list.Add("截面限值1.2ftηumh0" + divisor + "=" + MathHelpers.FormatDecimalPlaces(SectionLimit, false) + "kN");
            list.Add("0.5ftηumh0+0.8fyvAsvu+0.8fyAsbusinα" + divisor + "=" + MathHelpers.FormatDecimalPlaces(ReinforcedCapacity, false) + "kN");
            list.Add("Flu=" + MathHelpers.FormatDecimalPlaces(Capacity, false) + "kN");
            // When Fl exceeds the capacity, the message asks for a thicker slab if Fl also exceeds
            // the section limit, and otherwise for more punching reinforcement.
            list.Add(Fl <= Capacity ? "∵Fl≤Flu，受冲切承载力满足要求" : (Fl > SectionLimit ? "∵Fl＞1.2ftηumh0，截面尺寸不满足要求，请加大板厚" : "∵Fl＞Flu，受冲切承载力不满足要求，请增加抗冲切钢筋"));
            return list;
        }
    }

    public partial class SecondaryOptions
    {
        public double CustomFt82;    ////自定义ft

        /// <summary>
        /// ft is replaced before bpe() is called.
        /// </summary>
        public void ApplyCustomFt82()
        {
            this.ft = CustomFt82;
            this.bpe();
        }
    }

    public partial class ExtraOptions
    {
        public double CustomFy82;    ////自定义fy(fyv)
    }
}
