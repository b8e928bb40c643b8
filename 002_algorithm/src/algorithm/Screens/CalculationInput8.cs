namespace Algorithm
{
    /// <summary>
    /// 界面 62：即 InclinedBarShearCalc（配箍筋和弯起钢筋的梁斜截面受剪承载力）
    /// </summary>
    public class CalculationInput8 : InclinedBarShearCalc
    {
        public double ACDgroup_VOLUME;    ////b
        public double CDgroup_PROToDEN;    ////h
        public double ACgroup_NetCAP;    ////hw
        public CalculationKind Kind = CalculationKind.Standard;
        public double C_WIDE;    ////集中荷载作用点至支座的距离a
        public double CD_MAX_RISELEVEL;    ////as
        public double H_MIDDEN;    ////Asb
        public double CD_MAX_INFLUTRATE;    ////αs(度)
        public double C_TworPledge;    ////Asv
        public double CD_MAX_SPEED;    ////s
        public SecondaryOptions KrOptions = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions FirstKsOptions = new ExtraOptions(0);    ////箍筋
        public ExtraOptions SecondKsOptions = new ExtraOptions(2);    ////弯起钢筋

        public CalculationInput8()
        {
            ACDgroup_VOLUME = SectionWidth;
            CDgroup_PROToDEN = SectionHeight;
            ACgroup_NetCAP = WebHeight;
            C_WIDE = ShearSpan;
            CD_MAX_RISELEVEL = CoverThickness;
            H_MIDDEN = BentBarArea;
            CD_MAX_INFLUTRATE = BentBarAngle;
            C_TworPledge = StirrupArea;
            CD_MAX_SPEED = StirrupSpacing;
        }

        public double KR_HORIZONTAL_ON => Material.fc;

        public double KR_INNER => Material.ft;

        public double KR_VERTICAL_DOWN => Material.Ec;

        public double KS_TCTern75J_COLD => Stirrup.fy;

        public double KS_TCTern65F_COLDX => Rebar.fy;

        public override void calculation()
        {
            SectionWidth = ACDgroup_VOLUME;
            SectionHeight = CDgroup_PROToDEN;
            WebHeight = ACgroup_NetCAP;
            MemberKind = (MemberKind2)Kind;
            ShearSpan = C_WIDE;
            CoverThickness = CD_MAX_RISELEVEL;
            BentBarArea = H_MIDDEN;
            BentBarAngle = CD_MAX_INFLUTRATE;
            StirrupArea = C_TworPledge;
            StirrupSpacing = CD_MAX_SPEED;
            if (KrOptions.type == ConcreteGrade.UserDefine)
            {
                KrOptions.fc = KrOptions.HorizontalOn;
                KrOptions.ft = KrOptions.Inner;
                KrOptions.Ec = KrOptions.VerticalDown;
                KrOptions.bpe();
            }
            if (FirstKsOptions.Coefficient > 0)
                FirstKsOptions.fy = FirstKsOptions.Coefficient;
            if (SecondKsOptions.Coefficient > 0)
                SecondKsOptions.fy = SecondKsOptions.Coefficient;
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
        public double HorizontalOn;
        public double Inner;
        public double VerticalDown;
    }

    /// <summary>
    /// 界面 62 的自定义钢筋强度 fy（自定义牌号时）
    /// </summary>
    public partial class ExtraOptions
    {
        public double Coefficient;
    }
}
