/*
 * Maps the biaxial-shear stirrup screen onto ColumnSection. The constructor mirrors base values
 * into screen fields. calculation() writes them back, converts the shear-span case, resolves
 * user-defined concrete and stirrup strengths on the option objects, installs those objects as
 * Material and Steel, and then calls the base calculation. The fc, ft, Ec and fyv properties read
 * whatever Material and Steel currently hold, so they show the screen options only after
 * calculation() has run.
 */
namespace Algorithm
{
    /// <summary>
    /// 界面 66：即 ColumnSection（矩形截面框架柱双向受剪箍筋设计）；界面 74 称之为 ea
    /// </summary>
    public class CalculateResult : ColumnSection
    {
        /// <summary>
        /// 计算剪跨比的情况，即 ColumnSection.LoadType2
        /// </summary>
        public enum OptionGroup
        {
            FrameColumn,
            FrameColumnInLayer,
            UniformLoad,
            ConcentratedLoad,
            UserDefine
        }

        public double N;    ////N(kN)
        public double b;    ////b
        public double h;    ////h
        public double MinStirrupRatio;    ////ρsv,min(%)
        /// <summary>
        /// Converted to LoadType2 by numeric value in calculation(), so the member order here must
        /// match that enum.
        /// </summary>
        public OptionGroup ShearSpanCase = OptionGroup.FrameColumn;
        public double Hn;    ////Hn(m)
        public double a;    ////集中荷载作用点至支座的距离a
        public double Vx;    ////Vx(kN)
        public double Mx;    ////Mx(kN·m)
        public double lambdaX;    ////λx
        public double CoverDistanceX;    ////asx
        public double Vy;    ////Vy(kN)
        public double My;    ////My(kN·m)
        public double lambdaY;    ////λy
        public double CoverDistanceY;    ////asy
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions StirrupOptions = new ExtraOptions(0);    ////箍筋

        public CalculateResult()
        {
            N = AxialForce;
            b = SectionWidth;
            h = SectionHeight;
            MinStirrupRatio = LimitRatio;
            Hn = LayerSpacing;
            a = ShearSpan;
            Vx = DesignLoadX;
            Mx = MomentX;
            lambdaX = ShapeFactorX;
            CoverDistanceX = CoverX;
            Vy = DesignLoadY;
            My = MomentY;
            lambdaY = ShapeFactorY;
            CoverDistanceY = CoverY;
        }

        public double fc => Material.fc;

        public double ft => Material.ft;

        public double Ec => Material.Ec;

        public double fyv => Steel.fy;

        public override void calculation()
        {
            AxialForce = N;
            SectionWidth = b;
            SectionHeight = h;
            LimitRatio = MinStirrupRatio;
            LoadType = (LoadType2)ShearSpanCase;
            LayerSpacing = Hn;
            ShearSpan = a;
            DesignLoadX = Vx;
            MomentX = Mx;
            ShapeFactorX = lambdaX;
            CoverX = CoverDistanceX;
            DesignLoadY = Vy;
            MomentY = My;
            ShapeFactorY = lambdaY;
            CoverY = CoverDistanceY;
            // For a user-defined grade, the three custom values replace fc, ft and Ec before bpe()
            // is called. The replacement stays on ConcreteOptions after the run.
            if (ConcreteOptions.type == ConcreteGrade.UserDefine)
            {
                ConcreteOptions.fc = ConcreteOptions.CustomFc66;
                ConcreteOptions.ft = ConcreteOptions.CustomFt66;
                ConcreteOptions.Ec = ConcreteOptions.CustomEc66;
                ConcreteOptions.bpe();
            }
            // Only a positive custom fyv overrides the grade value; the default 0 leaves fy
            // untouched.
            if (StirrupOptions.CustomFyv66 > 0)
                StirrupOptions.fy = StirrupOptions.CustomFyv66;
            // Assigned after the overrides, so the base calculation receives the adjusted
            // strengths.
            Material = ConcreteOptions;
            Steel = StirrupOptions;
            base.calculation();
        }
    }

    /// <summary>
    /// 界面 66 的自定义混凝土 fc、ft、Ec
    /// </summary>
    public partial class SecondaryOptions
    {
        /// <summary>
        /// Read only when the concrete type is UserDefine.
        /// </summary>
        public double CustomFc66;
        public double CustomFt66;
        public double CustomEc66;
    }

    /// <summary>
    /// 界面 66 的自定义箍筋强度 fyv（自定义牌号时）
    /// </summary>
    public partial class ExtraOptions
    {
        /// <summary>
        /// Zero or negative means no custom value is applied.
        /// </summary>
        public double CustomFyv66;
    }
}
