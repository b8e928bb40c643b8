/*
 * Computes the minimum tension-steel ratio and area for one side of a member. The ratio comes from
 * the shared design-formula helper for bending. The area applies that ratio to the gross area
 * minus any compression-flange overhang.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 受拉钢筋最小配筋面积 (GB 50010 8.5.1，受弯构件、偏心受拉及轴心受拉构件一侧的受拉钢筋)
    /// </summary>
    public class CalculationInput2 : BasicClass
    {
        public double FlangeOverhangArea = 0.0;    ////受压翼缘面积(b'f-b)h'f(mm²)，矩形截面取0
        public double A = 150000.0;    ////构件全截面面积(mm²)
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions SteelOptions = new ExtraOptions(2);    ////纵筋
        public double MinimumRatio;    ////ρmin(%)
        public double MinimumArea;    ////As,min(mm²)

        public double ft
        {
            get
            {
                return MathHelpers.RoundTo(ConcreteOptions.ft, 2);
            }
        }

        public double fy
        {
            get
            {
                return SteelOptions.fy;
            }
        }

        public override void calculation()
        {
            // The ratio is in percent; the detailed output labels it max(0.20%, 45ft/fy).
            MinimumRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatio(ActionType.Bending, SteelOptions.fy, ConcreteOptions.ft);
            // Converts the percent to a fraction and multiplies by the effective area. With the
            // defaults A=150000 and no flange, a ratio of 0.20% gives 300 mm².
            MinimumArea = MinimumRatio / 100.0 * (A - FlangeOverhangArea);
        }

        public override List<string> simpleResultOutput()
        {
            return new List<string> { "ρmin=" + MathHelpers.RoundTo(MinimumRatio, 3) + "%", "As,min=" + MathHelpers.FormatDecimalPlaces(MinimumArea, false) + "mm²" };
        }

        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            // 45ft/fy is recomputed here only for display; calculation() takes the ratio from the
            // helper.
            list.Add("45ft/fy=45×" + MathHelpers.RoundTo(ConcreteOptions.ft, 2) + "/" + MathHelpers.RoundTo(SteelOptions.fy, 1) + "=" + MathHelpers.RoundTo(45.0 * ConcreteOptions.ft / SteelOptions.fy, 3) + "%");
            list.Add("ρmin=max(0.20%，45ft/fy)=" + MathHelpers.RoundTo(MinimumRatio, 3) + "%");
            list.Add("A-(b'f-b)h'f=" + MathHelpers.FormatDecimalPlaces(A - FlangeOverhangArea, false) + "mm²");
            list.Add("As,min=ρmin[A-(b'f-b)h'f]=" + MathHelpers.FormatDecimalPlaces(MinimumArea, false) + "mm²");
            return list;
        }
    }
}
