/*
 * Adapts a shear design screen's public fields to SectionDesign's properties. The constructor
 * copies the base values into the screen fields, and calculation copies them back. Along the way
 * it casts SeismicGrade to RebarLayer and MemberKind to ShearLoadType by underlying value. It then
 * applies any custom material values, assigns the option objects as the materials and runs the
 * base calculation.
 */
namespace Algorithm
{
    /// <summary>
    /// 界面 63：即 SectionDesign（梁斜截面受剪箍筋设计，含抗震等级）
    /// </summary>
    public class CalcInput : SectionDesign
    {
        public enum ToggleMode
        {
            /// <summary>
            /// 一般受弯构件
            /// </summary>
            Default,
            /// <summary>
            /// 集中荷载作用为主的独立梁
            /// </summary>
            Custom
        }

        public double V;    ////V(kN)
        public CalcMode SeismicGrade;    ////抗震等级
        public double b;    ////b
        public double h;    ////h
        public double h0;    ////h0，不大于0时取h-as
        /// <summary>
        /// Not seeded from the base in the constructor, so it starts at Default. The cast in
        /// calculation relies on Default=0 and Custom=1 matching ShearLoadType's values.
        /// </summary>
        public ToggleMode MemberKind = ToggleMode.Default;
        public double a;    ////剪跨a
        public double Cover;    ////as
        public double Asb;    ////弯起钢筋面积Asb
        /// <summary>
        /// According to the option documentation, index 3 is C30; for the steels, index 0 is HPB300
        /// and index 2 is HRB400.
        /// </summary>
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions StirrupOptions = new ExtraOptions(0);    ////箍筋
        public ExtraOptions RebarOptions = new ExtraOptions(2);    ////纵筋(弯起钢筋)

        public CalcInput()
        {
            V = DesignShear;
            SeismicGrade = (CalcMode)SeismicLevel;
            b = Width;
            h = OverallDepth;
            h0 = InputEffectiveDepth;
            a = ShearSpan;
            Cover = CoverDistance;
            Asb = BentBarArea;
        }

        /// <summary>
        /// These read the base materials, not the option fields, so they reflect the options only
        /// after calculation has assigned them.
        /// </summary>
        public double fc => Concrete.fc;

        public double ft => Concrete.ft;

        public double Ec => Concrete.Ec;

        public double StirrupFy => StirrupSteel.fy;

        public double RebarFy => LongitudinalSteel.fy;

        public override void calculation()
        {
            DesignShear = V;
            SeismicLevel = (RebarLayer)SeismicGrade;
            Width = b;
            OverallDepth = h;
            InputEffectiveDepth = h0;
            LoadType = (ShearLoadType)MemberKind;
            ShearSpan = a;
            CoverDistance = Cover;
            BentBarArea = Asb;
            // Custom fc, ft and Ec apply only for the UserDefine grade. bpe must follow the fc
            // assignment because it recomputes α1, β1 and εcu from fc.
            if (ConcreteOptions.type == ConcreteGrade.UserDefine)
            {
                ConcreteOptions.fc = ConcreteOptions.CustomFc63;
                ConcreteOptions.ft = ConcreteOptions.CustomFt63;
                ConcreteOptions.Ec = ConcreteOptions.CustomEc63;
                ConcreteOptions.bpe();
            }
            // A custom fy is used only when it is positive; 0 or a negative value leaves the
            // grade's fy unchanged.
            if (StirrupOptions.CustomFy63 > 0)
                StirrupOptions.fy = StirrupOptions.CustomFy63;
            if (RebarOptions.CustomFy63 > 0)
                RebarOptions.fy = RebarOptions.CustomFy63;
            // The option objects themselves become the base materials, so later edits to an option
            // also change the material the base reads.
            Concrete = ConcreteOptions;
            StirrupSteel = StirrupOptions;
            LongitudinalSteel = RebarOptions;
            // Runs last, after every input and material has been copied into the base.
            base.calculation();
        }
    }

    /// <summary>
    /// 界面 63 的自定义混凝土 fc、ft、Ec
    /// </summary>
    public partial class SecondaryOptions
    {
        public double CustomFc63;
        public double CustomFt63;
        public double CustomEc63;
    }

    /// <summary>
    /// 界面 63 的自定义钢筋强度 fy（自定义牌号时）
    /// </summary>
    public partial class ExtraOptions
    {
        public double CustomFy63;
    }
}
