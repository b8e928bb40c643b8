/*
 * Passes the screen-35 inputs for a spiral-reinforced circular column to CircularColumnDesign and
 * runs it. The constructor seeds the fields from the base defaults, and the options are handed
 * over as they are, with no custom-strength overrides.
 */
namespace Algorithm
{
    /// <summary>
    /// 界面35：配螺旋式间接钢筋的圆形截面柱，即 CircularColumnDesign
    /// </summary>
    public class InputValues : CircularColumnDesign
    {
        public double d;    ////d
        public double l0;    ////l0(m)
        public double AsPrime;    ////As'
        public double dcor;    ////dcor
        public double s;    ////s
        public double Ass1;    ////Ass1
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);
        public ExtraOptions RebarOptions = new ExtraOptions(2);
        public ExtraOptions StirrupOptions = new ExtraOptions(2);

        public InputValues()
        {
            d = Diameter;
            l0 = EffectiveLength;
            AsPrime = LongitudinalSteelArea;
            dcor = CoreDiameter;
            s = StirrupSpacing;
            Ass1 = StirrupLegArea;
        }

        /// <summary>
        /// Copies every screen field back before base.calculation() so the base reads the current
        /// inputs.
        /// </summary>
        public override void calculation()
        {
            Diameter = d;
            EffectiveLength = l0;
            LongitudinalSteelArea = AsPrime;
            CoreDiameter = dcor;
            StirrupSpacing = s;
            StirrupLegArea = Ass1;
            Concrete = ConcreteOptions;
            Rebar = RebarOptions;
            Stirrup = StirrupOptions;
            base.calculation();
        }
    }
}
