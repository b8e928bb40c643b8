/*
 * Passes the screen's h, As, as and the chosen concrete and steel grades to SinglyReinforcedBeam,
 * then runs its calculation. The constructor fills the fields from the base's current values.
 * calculation() copies them back before the base runs.
 */
namespace Algorithm
{
    /// <summary>
    /// 单筋矩形截面受弯承载力复核（界面41）：即 SinglyReinforcedBeam，界面的字段名在此交给它
    /// </summary>
    public class CalculationInput20 : SinglyReinforcedBeam
    {
        public double h;    ////h
        public double As;    ////As
        public double a_s;    ////as
        public SecondaryOptions ConcreteOptions;    ////混凝土
        public ExtraOptions SteelOptions;    ////纵筋

        /// <summary>
        /// Seeds the screen fields from the base defaults, so an untouched screen runs with those
        /// defaults.
        /// </summary>
        public CalculationInput20()
        {
            h = OverallDepth;
            As = SteelArea;
            a_s = Cover;
        }

        public double fc { get { return Concrete.fc; } }
        public double ft { get { return Concrete.ft; } }
        public double Ec { get { return Concrete.Ec; } }
        public double fy { get { return Steel.fy; } }
        public double Es { get { return Steel.Es; } }

        protected void ApplyInputs()
        {
            OverallDepth = h;
            SteelArea = As;
            Cover = a_s;
            // A null option keeps the material already set on the base rather than clearing it.
            Concrete = ConcreteOptions ?? Concrete;
            Steel = SteelOptions ?? Steel;
        }

        public override void calculation()
        {
            // Must come before base.calculation(), which otherwise reads the previous or default
            // values.
            ApplyInputs();
            base.calculation();
        }
    }
}
