/*
 * Computes the punching-shear capacity of a slab-column joint without shear reinforcement.
 * PunchingGeometry derives h0, the critical perimeter and the η factors from the column position.
 * calculation() adds the depth factor βh and the capacity in kN, and the two output methods report
 * the capacity and compare it with Fl. PunchingGeometry and PunchingOutput are protected, so a
 * subclass can reuse the geometry and its report lines.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 不配置抗冲切钢筋的板柱节点受冲切承载力 (GB 50010 6.5.1)：Fl≤0.7βhftηumh0
    /// </summary>
    public class CalculationInput10 : BasicClass
    {
        public enum CalcMethod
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

        public double h = 200.0;    ////板厚h
        public double a = 500.0;    ////柱截面边长a(垂直于板边)
        public double b = 500.0;    ////柱截面边长b(平行于板边)
        public double Fl = 400.0;    ////集中反力设计值Fl(kN)
        public CalcMethod ColumnPosition = CalcMethod.InteriorColumn;
        public double Cover = 20.0;    ////as
        public SecondaryOptions Concrete = new SecondaryOptions(3);    ////混凝土
        public double EffectiveDepth;    ////h0
        public double Perimeter;    ////um
        public double ShapeFactor;    ////βs
        public double PositionFactor;    ////αs
        public double Eta1;    ////η1
        public double Eta2;    ////η2
        public double Eta;    ////η
        public double DepthFactor;    ////βh
        public double Capacity;    ////受冲切承载力(kN)

        /// <summary>
        /// Rounded for display only; the capacity uses the unrounded Concrete.ft.
        /// </summary>
        public double ft
        {
            get
            {
                return MathHelpers.RoundTo(Concrete.ft, 2);
            }
        }

        /// <summary>
        /// h0、距柱边h0/2处的最不利周长um、βs、αs 与 η
        /// </summary>
        protected void PunchingGeometry()
        {
            // h0 is stored and also kept in a local for the formulas below; with the defaults
            // h=200 and as=20, h0=180.
            double h0 = EffectiveDepth = h - Cover;
            // βs is the long-to-short side ratio, but never below 2. For a=b=500 the ratio is 1,
            // which gives βs=2 and η1=0.4+1.2/2=1.0.
            ShapeFactor = Math.Max(Math.Max(a, b) / Math.Min(a, b), 2.0);
            if (ColumnPosition == CalcMethod.InteriorColumn)
            {
                // Interior column with the defaults: um=2(500+500)+4×180=2720 and αs=40. That
                // gives η2=0.5+40×180/(4×2720)≈1.162, so η=min(1.0, 1.162)=1.0.
                Perimeter = 2.0 * (a + b) + 4.0 * h0;
                PositionFactor = 40.0;
            }
            else if (ColumnPosition == CalcMethod.EdgeColumn)
            {
                Perimeter = 2.0 * a + b + 2.0 * h0;
                PositionFactor = 30.0;
            }
            else
            {
                Perimeter = a + b + h0;
                PositionFactor = 20.0;
            }
            Eta1 = 0.4 + 1.2 / ShapeFactor;
            Eta2 = 0.5 + PositionFactor * h0 / (4.0 * Perimeter);
            Eta = Math.Min(Eta1, Eta2);
        }

        public override void calculation()
        {
            PunchingGeometry();
            // βh is interpolated on the slab thickness h between the points (800, 1.0) and (2000,
            // 0.9).
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 800, 2000 });
            table.SetYValuesParams(new double[] { 1.0, 0.9 });
            DepthFactor = table.Interpolate(h);
            // The /1000 turns N into kN, with ft in N/mm² and lengths in mm, and the SafetyFactor
            // divisor is the γ0 shown in the output. With the defaults this is
            // 0.7×βh×ft×1.0×2720×180/1000/γ0.
            Capacity = 0.7 * DepthFactor * Concrete.ft * Eta * Perimeter * EffectiveDepth / 1000.0 / BasicClass.SafetyFactor;
        }

        public override List<string> simpleResultOutput()
        {
            return new List<string> { "Flu=" + MathHelpers.FormatDecimalPlaces(Capacity, false) + "kN", Fl <= Capacity ? "Fl≤Flu，满足要求" : "Fl＞Flu，不满足要求" };
        }

        /// <summary>
        /// h0、um 与 η 的计算过程
        /// </summary>
        protected List<string> PunchingOutput()
        {
            // Indexed by the enum value, so the three labels must stay in CalcMethod order.
            string[] perimeter = { "um=2(a+b)+4h0=", "um=2a+b+2h0=", "um=a+b+h0=" };
            List<string> list = new List<string>();
            list.Add("h0=h-as=" + MathHelpers.RoundTo(EffectiveDepth, 1) + "mm");
            list.Add(perimeter[(int)ColumnPosition] + MathHelpers.FormatDecimalPlaces(Perimeter, false) + "mm");
            list.Add("βs=" + MathHelpers.RoundTo(ShapeFactor, 2) + "，η1=0.4+1.2/βs=" + MathHelpers.RoundTo(Eta1, 3));
            list.Add("αs=" + PositionFactor + "，η2=0.5+αsh0/(4um)=" + MathHelpers.RoundTo(Eta2, 3));
            list.Add("η=min(η1，η2)=" + MathHelpers.RoundTo(Eta, 3));
            return list;
        }

        public override List<string> resultOutput()
        {
            List<string> list = PunchingOutput();
            list.Add("βh=" + MathHelpers.RoundTo(DepthFactor, 3));
            // The /γ0 label appears only when the safety factor is not 1, matching the division in
            // calculation().
            list.Add("Flu=0.7βhftηumh0" + (BasicClass.isSafetyFactorEqual1 ? "" : "/γ0") + "=" + MathHelpers.FormatDecimalPlaces(Capacity, false) + "kN");
            list.Add(Fl <= Capacity ? "∵Fl≤Flu，受冲切承载力满足要求" : "∵Fl＞Flu，受冲切承载力不满足要求");
            return list;
        }
    }
}
