/*
 * Adapts one input screen onto BondedSection. The constructor copies the base class's starting
 * values into screen-named fields. calculation() copies the edited fields back, installs the
 * chosen concrete and steel options, and then runs the inherited calculation.
 */
namespace Algorithm
{
    /// <summary>
    /// 界面34：轴心受压构件（截面形状可选），即 BondedSection
    /// </summary>
    public class CalcParameters : BondedSection
    {
        public CalcKind Kind = CalcKind._1;
        public double SectionWidth;    ////b
        public double SectionDepth;    ////h
        public double d;    ////d
        public double i;    ////i
        public double A;    ////A
        public double l0;    ////l0(m)
        public double AsPrime;    ////As'
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);
        public ExtraOptions SteelOptions = new ExtraOptions(2);

        /// <summary>
        /// Seeds the screen fields from the base values, so the screen opens showing those
        /// defaults.
        /// </summary>
        public CalcParameters()
        {
            SectionWidth = Width;
            SectionDepth = Depth;
            d = Diameter;
            i = RadiusOfGyration;
            A = Area;
            l0 = EffectiveLength;
            AsPrime = SteelArea;
        }

        public double fc
        {
            get
            {
                return Concrete.fc;
            }
        }

        public double ft
        {
            get
            {
                return Concrete.ft;
            }
        }

        public override void calculation()
        {
            // The cast keeps the numeric value of Kind, so CalcKind members must line up with
            // SectionShape members by value.
            Shape = (SectionShape)Kind;
            Width = SectionWidth;
            Depth = SectionDepth;
            Diameter = d;
            RadiusOfGyration = i;
            Area = A;
            EffectiveLength = l0;
            SteelArea = AsPrime;
            Concrete = ConcreteOptions;
            Steel = SteelOptions;
            // Runs last, after every input and both materials have been written back.
            base.calculation();
        }
    }
}
