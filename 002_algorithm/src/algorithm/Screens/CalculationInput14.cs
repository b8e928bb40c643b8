/*
 * Maps a double-reinforced beam review screen onto ReinforcedBeamSection. The constructor mirrors
 * base values into screen fields, and calculation() writes them back before the base calculation.
 * The option fields start null, so the base materials are kept unless the screen sets them.
 */
namespace Algorithm
{
    /// <summary>
    /// 双筋矩形截面受弯承载力复核（界面59）：即 ReinforcedBeamSection，界面的字段名在此交给它
    /// </summary>
    public class CalculationInput14 : ReinforcedBeamSection
    {
        public double b;    ////b
        public double h;    ////h
        public double a_s;    ////as
        public double a_sPrime;    ////as'
        public double As;    ////As
        public double AsPrime;    ////As'
        /// <summary>
        /// No initializer, so these stay null until assigned; calculation() then keeps the existing
        /// base material.
        /// </summary>
        public SecondaryOptions ConcreteOptions;    ////混凝土
        public ExtraOptions TensionSteelOptions;    ////受拉钢筋
        public ExtraOptions CompressionSteelOptions;    ////受压钢筋

        public CalculationInput14()
        {
            b = SectionWidth;
            h = SectionDepth;
            a_s = CoverDistance;
            a_sPrime = CompressionCover;
            As = TotalSteelArea;
            AsPrime = CompressionSteelArea;
        }

        /// <summary>
        /// Read from the installed materials, which are the screen options only once calculation()
        /// has assigned them.
        /// </summary>
        public double fc { get { return Concrete.fc; } }
        public double ft { get { return Concrete.ft; } }
        public double fy1 { get { return MainSteel.fy; } }
        public double Es1 { get { return MainSteel.Es; } }
        public double fy2 { get { return SecondarySteel.fy; } }

        public override void calculation()
        {
            SectionWidth = b;
            SectionDepth = h;
            CoverDistance = a_s;
            CompressionCover = a_sPrime;
            TotalSteelArea = As;
            CompressionSteelArea = AsPrime;
            Concrete = ConcreteOptions ?? Concrete;
            MainSteel = TensionSteelOptions ?? MainSteel;
            SecondarySteel = CompressionSteelOptions ?? SecondarySteel;
            base.calculation();
        }
    }

    public partial class SecondaryOptions
    {
        /// <summary>
        /// 界面59：自定义 fc 后重算 α1、β1、εcu
        /// </summary>
        public void Recalculate()
        {
            // Delegates to RecalculateFromStrength with no other step.
            this.RecalculateFromStrength();
        }
    }
}
