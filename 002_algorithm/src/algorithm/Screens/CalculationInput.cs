/*
 * Maps an axial-compression screen onto BondedSection, with a different default section kind and
 * optional custom fc and fy. A non-NaN custom value overwrites the option object's strength before
 * the options are installed and the base calculation runs.
 */
namespace Algorithm
{
    /// <summary>
    /// 界面33：轴心受压构件（截面形状可选），即 BondedSection
    /// </summary>
    public class CalculationInput : BondedSection
    {
        /// <summary>
        /// Converted to SectionShape by value in calculation(), so this default picks the matching
        /// shape.
        /// </summary>
        public CalcKind Kind = CalcKind.TierConversionSketchPlate;
        public double SectionWidth;    ////b
        public double SectionDepth;    ////h
        public double d;    ////d
        public double i;    ////i
        public double A;    ////A
        public double l0;    ////l0(m)
        public double AsPrime;    ////As'
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);
        public ExtraOptions SteelOptions = new ExtraOptions(2);

        public CalculationInput()
        {
            SectionWidth = Width;
            SectionDepth = Depth;
            d = Diameter;
            i = RadiusOfGyration;
            A = Area;
            l0 = EffectiveLength;
            AsPrime = SteelArea;
        }

        /// <summary>
        /// Both getters read the installed Concrete and Steel, which equal the screen options only
        /// after calculation().
        /// </summary>
        public double fc
        {
            get
            {
                return Concrete.fc;
            }
        }

        public double SteelYieldStrength
        {
            get
            {
                return Steel.fy;
            }
        }

        public override void calculation()
        {
            Shape = (SectionShape)Kind;
            Width = SectionWidth;
            Depth = SectionDepth;
            Diameter = d;
            RadiusOfGyration = i;
            Area = A;
            EffectiveLength = l0;
            SteelArea = AsPrime;
            // The override is written into ConcreteOptions itself, so fc keeps the custom value on
            // later runs even after the custom field returns to NaN.
            if (!double.IsNaN(ConcreteOptions.CustomFc33))
                ConcreteOptions.fc = ConcreteOptions.CustomFc33;
            if (!double.IsNaN(SteelOptions.CustomFy))
                SteelOptions.fy = SteelOptions.CustomFy;
            Concrete = ConcreteOptions;
            Steel = SteelOptions;
            base.calculation();
        }
    }

    /// <summary>
    /// 自定义的 fc（界面33）；未填时为 NaN
    /// </summary>
    public partial class SecondaryOptions
    {
        public double CustomFc33 = double.NaN;
    }

    /// <summary>
    /// 自定义的 fy（界面33、74）；未填时为 NaN
    /// </summary>
    public partial class ExtraOptions
    {
        public double CustomFy = double.NaN;
    }
}
