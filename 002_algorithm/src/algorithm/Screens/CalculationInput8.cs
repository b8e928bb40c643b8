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
        public SecondaryOptions KrOptions = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions FirstKsOptions = new ExtraOptions(0);    ////箍筋
        public ExtraOptions SecondKsOptions = new ExtraOptions(2);    ////弯起钢筋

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

        public double KR_HORIZONTAL_ON => Material.fc;

        public double KR_INNER => Material.ft;

        public double KR_VERTICAL_DOWN => Material.Ec;

        public double KS_TCTern75J_COLD => Stirrup.fy;

        public double KS_TCTern65F_COLDX => Rebar.fy;

        public override void calculation()
        {
            SectionWidth = b;
            SectionHeight = h;
            WebHeight = hw;
            MemberKind = (MemberKind2)Kind;
            ShearSpan = a;
            CoverThickness = Cover;
            BentBarArea = Asb;
            BentBarAngle = alphaS;
            StirrupArea = Asv;
            StirrupSpacing = s;
            if (KrOptions.type == ConcreteGrade.UserDefine)
            {
                KrOptions.fc = KrOptions.CustomFc62;
                KrOptions.ft = KrOptions.CustomFt62;
                KrOptions.Ec = KrOptions.CustomEc62;
                KrOptions.bpe();
            }
            if (FirstKsOptions.CustomFy62 > 0)
                FirstKsOptions.fy = FirstKsOptions.CustomFy62;
            if (SecondKsOptions.CustomFy62 > 0)
                SecondKsOptions.fy = SecondKsOptions.CustomFy62;
            Material = KrOptions;
            Stirrup = FirstKsOptions;
            Rebar = SecondKsOptions;
            base.calculation();
        }
    }

    /// <summary>
    /// 界面 62 的自定义混凝土 fc、ft、Ec
    /// </summary>
    public partial class SecondaryOptions
    {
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
