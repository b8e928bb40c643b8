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

        public double a1 = 200.0;    ////板厚h
        public double a2 = 500.0;    ////柱截面边长a(垂直于板边)
        public double a3 = 500.0;    ////柱截面边长b(平行于板边)
        public double a4 = 550.0;    ////集中反力设计值Fl(kN)
        public PriceType a5 = PriceType.InteriorColumn;
        public double a6 = 20.0;    ////as
        public double a7 = 1000.0;    ////与冲切破坏锥体斜截面相交的全部箍筋截面面积Asvu
        public double a9 = 0.0;    ////与冲切破坏锥体斜截面相交的全部弯起钢筋截面面积Asbu
        public double a10 = 45.0;    ////弯起钢筋与板底面的夹角α(°)
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions hv = new ExtraOptions(0);    ////箍筋
        public ExtraOptions jud = new ExtraOptions(2);    ////弯起钢筋
        public double SectionLimit;    ////1.2ftηumh0(kN)
        public double ReinforcedCapacity;    ////配置抗冲切钢筋的受冲切承载力(kN)
        public bool YieldCapped;

        public double am
        {
            get
            {
                return MathHelpers.RoundTo(ConcreteOptions.ft, 2);
            }
        }

        public double aoc
        {
            get
            {
                return hv.fy;
            }
        }

        public double aob
        {
            get
            {
                return jud.fy;
            }
        }

        public override void calculation()
        {
            if (hv.ah7 != 0.0)
                hv.fy = hv.ah7;
            if (jud.ah7 != 0.0)
                jud.fy = jud.ah7;
            jf = a1;
            lj = a2;
            lk = a3;
            ll = a4;
            li = (CalcMethod)a5;
            ke = a6;
            hh = ConcreteOptions;
            PunchingGeometry();
            YieldCapped = hv.fy > 360.0;
            double fyv = YieldCapped ? 360.0 : hv.fy;
            double concrete = Eta * Perimeter * EffectiveDepth * hh.ft;
            SectionLimit = 1.2 * concrete / 1000.0 / BasicClass.SafetyFactor;
            ReinforcedCapacity = (0.5 * concrete + 0.8 * fyv * a7 + 0.8 * jud.fy * a9 * Math.Sin(a10 / 180.0 * Math.PI)) / 1000.0 / BasicClass.SafetyFactor;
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
            list.Add(ll <= Capacity ? "∵Fl≤Flu，受冲切承载力满足要求" : (ll > SectionLimit ? "∵Fl＞1.2ftηumh0，截面尺寸不满足要求，请加大板厚" : "∵Fl＞Flu，受冲切承载力不满足要求，请增加抗冲切钢筋"));
            return list;
        }
    }

    public partial class SecondaryOptions
    {
        public double m20;    ////自定义ft

        public void AutoCalculate()
        {
            this.ft = m20;
            this.bpe();
        }
    }

    public partial class ExtraOptions
    {
        public double ah7;    ////自定义fy(fyv)
    }
}
