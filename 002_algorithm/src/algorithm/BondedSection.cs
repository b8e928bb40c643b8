/*
 * Computes the axial compressive design capacity of a column section and formats the steps as
 * text. calculation converts the effective length from metres to millimetres and takes slenderness
 * and gross area by shape: the diameter for circles, the radius of gyration and the given area for
 * user-defined sections, and the smaller side otherwise. It gets φ from ConcreteDesignFormulas,
 * caps steel strength at 400 N/mm² and deducts As' from A when the ratio exceeds 3%. The output
 * methods only read the fields calculation sets, so it must run first.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 轴心受压构件正截面受压承载力 N≤0.9φ(fcA+fy'As') (GB 50010 6.2.15)
    /// </summary>
    public class BondedSection : BasicClass
    {
        public SectionShape Shape = SectionShape.Rectangle;
        public ConcreteMaterial Concrete = new ConcreteMaterial();
        public SteelMaterial Steel = new SteelMaterial();
        public double Width = 300.0;    ////b
        public double Depth = 500.0;    ////h
        public double Diameter = 500.0;    ////d
        public double RadiusOfGyration = 100.0;    ////i，自定义截面
        public double Area = 150000.0;    ////A，自定义截面
        public double EffectiveLength = 3.0;    ////l0(m)
        public double SteelArea = 1256.0;    ////As'
        public double SlendernessRatio;    ////l0/b, l0/d, l0/i
        public double StabilityFactor;    ////φ
        public double GrossArea;
        public double DesignCapacity;    ////Nu(kN)
        public bool IsYieldCapped;

        public double fy
        {
            get
            {
                // The cap follows IsYieldCapped, which only calculation sets. Before the first
                // calculation the flag is false and Steel.fy is returned uncapped.
                return IsYieldCapped ? 400.0 : Steel.fy;
            }
        }

        public override void calculation()
        {
            double length = EffectiveLength * 1000.0;
            switch (Shape)
            {
                case SectionShape.Circle:
                    SlendernessRatio = length / Diameter;
                    GrossArea = MathHelpers.PI * Diameter * Diameter / 4.0;
                    break;
                case SectionShape.UserDefine:
                    SlendernessRatio = length / RadiusOfGyration;
                    GrossArea = Area;
                    break;
                default:
                    // Covers Rectangle and any other shape value. For example, l0=3 m with b=300
                    // and h=500 gives 3000/300=10.
                    SlendernessRatio = length / System.Math.Min(Width, Depth);
                    GrossArea = Width * Depth;
                    break;
            }
            StabilityFactor = ConcreteDesignFormulas.GetStabilityFactorByShape(SlendernessRatio, Shape);
            IsYieldCapped = Steel.fy > 400.0;
            // With As'=1256 and A=150000, ρ'≈0.84%, so A stays whole. Only a ratio above 0.03 uses
            // A-As'.
            double area = SteelArea / GrossArea > 0.03 ? GrossArea - SteelArea : GrossArea;
            // N/mm² times mm² gives N, so dividing by 1000 gives kN, which is then divided by
            // BasicClass.SafetyFactor.
            DesignCapacity = 0.9 * StabilityFactor * (Concrete.fc * area + fy * SteelArea) / 1000.0 / BasicClass.SafetyFactor;
        }

        public override List<string> simpleResultOutput()
        {
            return new List<string> { "Nu=" + MathHelpers.FormatDecimalPlaces(DesignCapacity, false) + "kN" };
        }

        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            // The label follows the same shape choice as calculation, so Rectangle and any other
            // value print l0/b.
            string ratio = Shape == SectionShape.Circle ? "l0/d=" : Shape == SectionShape.UserDefine ? "l0/i=" : "l0/b=";
            list.Add(ratio + MathHelpers.FormatDecimalPlaces(SlendernessRatio, false) + "，φ=" + MathHelpers.RoundTo(StabilityFactor, 3));
            if (IsYieldCapped)
                list.Add("取fy'=400N/mm²");
            list.Add("A=" + MathHelpers.FormatDecimalPlaces(GrossArea, false) + "mm²，ρ'=" + MathHelpers.RoundTo(SteelArea / GrossArea * 100.0, 2) + "%");
            // Recomputes the same 3% test from the stored fields, so the note appears when
            // calculation used A-As', provided the fields have not changed since.
            if (SteelArea / GrossArea > 0.03)
                list.Add("∵ρ'＞3%，∴A取A-As'");
            if (BasicClass.isSafetyFactorEqual1)
                list.Add("Nu=0.9φ(fcA+fy'As')=" + MathHelpers.FormatDecimalPlaces(DesignCapacity, false) + "kN");
            else
                list.Add("Nu=0.9φ(fcA+fy'As')/γo=" + MathHelpers.FormatDecimalPlaces(DesignCapacity, false) + "kN");
            return list;
        }
    }
}
