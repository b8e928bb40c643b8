/*
 * Passes the screen-62 beam inputs to InclinedBarShearCalc and runs it. Before that, it applies
 * custom strengths: fc, ft and Ec for a user-defined concrete grade, and a positive custom fy for
 * the stirrups or bent bars. The constructor seeds the screen fields from the base defaults.
 */
namespace Algorithm
{
    /// <summary>
    /// 界面 62：即 InclinedBarShearCalc（配箍筋和弯起钢筋的梁斜截面受剪承载力）
    /// </summary>
    public class CalculationInput8 : InclinedBarShearCalc
    {
        public double b;    ////b
        public double h;    ////h
        public double hw;    ////hw
        public CalculationKind Kind = CalculationKind.Standard;
        public double a;    ////集中荷载作用点至支座的距离a
        public double Cover;    ////as
        public double Asb;    ////Asb
        public double alphaS;    ////αs(度)
        public double Asv;    ////Asv
        public double s;    ////s
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions StirrupOptions = new ExtraOptions(0);    ////箍筋
        public ExtraOptions RebarOptions = new ExtraOptions(2);    ////弯起钢筋

        /// <summary>
        /// Seeds each screen field from the base's current value, so an untouched screen reproduces
        /// the base defaults.
        /// </summary>
        public CalculationInput8()
        {
            b = SectionWidth;
            h = SectionHeight;
            hw = WebHeight;
            a = ShearSpan;
            Cover = CoverThickness;
            Asb = BentBarArea;
            alphaS = BentBarAngle;
            Asv = StirrupArea;
            s = StirrupSpacing;
        }

        public double fc => Material.fc;

        public double ft => Material.ft;

        public double ConcreteModulus => Material.Ec;

        public double fyv => Stirrup.fy;

        public double fy => Rebar.fy;

        public override void calculation()
        {
            SectionWidth = b;
            SectionHeight = h;
            WebHeight = hw;
            // Cast by value, so CalculationKind's order must match MemberKind2.
            MemberKind = (MemberKind2)Kind;
            ShearSpan = a;
            CoverThickness = Cover;
            BentBarArea = Asb;
            BentBarAngle = alphaS;
            StirrupArea = Asv;
            StirrupSpacing = s;
            // The custom values are applied only for a user-defined grade and overwrite the option
            // object's own fc, ft and Ec.
            if (ConcreteOptions.type == ConcreteGrade.UserDefine)
            {
                ConcreteOptions.fc = ConcreteOptions.CustomFc62;
                ConcreteOptions.ft = ConcreteOptions.CustomFt62;
                ConcreteOptions.Ec = ConcreteOptions.CustomEc62;
                ConcreteOptions.bpe();
            }
            // A zero or negative custom fy leaves the grade's fy in place.
            if (StirrupOptions.CustomFy62 > 0)
                StirrupOptions.fy = StirrupOptions.CustomFy62;
            if (RebarOptions.CustomFy62 > 0)
                RebarOptions.fy = RebarOptions.CustomFy62;
            // All three options are handed over on every run. Unlike the screen-64 and 65 classes,
            // they are never null by default.
            Material = ConcreteOptions;
            Stirrup = StirrupOptions;
            Rebar = RebarOptions;
            base.calculation();
        }
    }

    /// <summary>
    /// 界面 62 的自定义混凝土 fc、ft、Ec
    /// </summary>
    public partial class SecondaryOptions
    {
        /// <summary>
        /// Read only when the concrete grade is UserDefine.
        /// </summary>
        public double CustomFc62;
        public double CustomFt62;
        public double CustomEc62;
    }

    /// <summary>
    /// 界面 62 的自定义钢筋强度 fy（自定义牌号时）
    /// </summary>
    public partial class ExtraOptions
    {
        public double CustomFy62;
    }
}
