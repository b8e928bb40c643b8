/*
 * Checks the shear capacity of a slab without stirrups over a 1000 mm strip. calculation() derives
 * h0, the depth factor and the capacity, and the outputs compare the capacity with V.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 不配置箍筋和弯起钢筋的一般板类受弯构件斜截面受剪承载力，每米板宽 (GB 50010 6.3.3)：V≤0.7βhftbh0
    /// </summary>
    public class CalculationInput12 : BasicClass
    {
        public double h = 120.0;    ////板厚h
        public double V = 50.0;    ////每米板宽的剪力设计值V(kN)
        public double Cover = 20.0;    ////as
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);    ////混凝土
        public double EffectiveDepth;    ////h0
        public double DepthFactor;    ////βh
        public double Capacity;    ////0.7βhftbh0(kN)

        public double ft
        {
            get
            {
                return MathHelpers.RoundTo(ConcreteOptions.ft, 2);
            }
        }

        public override void calculation()
        {
            EffectiveDepth = h - Cover;
            // βh=(800/h0)^0.25 with h0 limited to the 800–2000 range. The detailed output reports
            // h0 below 800 as taken at 800, so the defaults (h=120, as=20, h0=100) give βh=1.0.
            DepthFactor = Math.Pow(800.0 / MathHelpers.Clamp(EffectiveDepth, 800.0, 2000.0), 0.25);
            // The 1000.0 is the strip width b in mm, and the /1000 converts N to kN. With the
            // defaults, Vu=0.7×1.0×ft×1000×100/1000/γ0=70·ft kN.
            Capacity = 0.7 * DepthFactor * ConcreteOptions.ft * 1000.0 * EffectiveDepth / 1000.0 / BasicClass.SafetyFactor;
        }

        public override List<string> simpleResultOutput()
        {
            return new List<string> { "Vu=" + MathHelpers.FormatDecimalPlaces(Capacity, false) + "kN", V <= Capacity ? "V≤Vu，满足要求" : "V＞Vu，不满足要求" };
        }

        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            list.Add("h0=h-as=" + MathHelpers.RoundTo(EffectiveDepth, 1) + "mm，b=1000mm");
            list.Add("βh=(800/h0)^(1/4)=" + MathHelpers.RoundTo(DepthFactor, 3) + (EffectiveDepth < 800.0 ? "(h0＜800mm，取800mm)" : EffectiveDepth > 2000.0 ? "(h0＞2000mm，取2000mm)" : ""));
            list.Add("Vu=0.7βhftbh0" + (BasicClass.isSafetyFactorEqual1 ? "" : "/γ0") + "=" + MathHelpers.FormatDecimalPlaces(Capacity, false) + "kN");
            list.Add(V <= Capacity ? "∵V≤Vu，受剪承载力满足要求" : "∵V＞Vu，受剪承载力不满足要求，请加大板厚");
            return list;
        }
    }
}
