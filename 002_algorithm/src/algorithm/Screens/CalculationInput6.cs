/*
 * Passes the screen-65 inputs, with preset defaults, to SteelStressCalculator and runs it. A
 * non-zero custom fyv replaces the stirrup grade's fy before the options are handed over. A
 * partial SecondaryOptions adds custom fc and ft and a method that applies them.
 */
namespace Algorithm
{
    /// <summary>
    /// 界面 65：偏心受压构件斜截面受剪箍筋计算，即 SteelStressCalculator (GB 50010 6.3.12)
    /// </summary>
    public class CalculationInput6 : SteelStressCalculator
    {
        /// <summary>
        /// Cast by value to SteelLoadKind, so the member order must match that enum.
        /// </summary>
        public enum MethodKind
        {
            FrameColumn, FrameColumnInLayer, UniformLoad, ConcentratedLoad, UserDefine
        }

        public MethodKind Method = MethodKind.FrameColumn;
        public double N = 100;    ////N(kN)
        public double V = 20;    ////V(kN)
        public double b = 300;    ////b
        public double h = 500;    ////h
        public double M = 50;    ////M(kN·m)，框架柱
        public double Hn = 3;    ////Hn(m)
        public double a = 1000;    ////a(mm)
        public double lambda = 1.5;    ////λ(自定义)
        public double Cover = 30;    ////as
        public SecondaryOptions ConcreteOptions;
        public ExtraOptions StirrupOptions;

        public double fc => Material.fc;

        public double ft => Material.ft;

        public double fyv => Steel.fy;

        public override void calculation()
        {
            LoadKind = (SteelLoadKind)Method;
            AxialForce = N;
            AppliedForce = V;
            SectionWidth = b;
            TotalHeight = h;
            BendingMoment = M;
            ClearSpan = Hn;
            ShearSpan = a;
            ShearSpanRatio = lambda;
            CoverDistance = Cover;
            if (ConcreteOptions != null)
                Material = ConcreteOptions;
            if (StirrupOptions != null)
            {
                // Any non-zero custom value, including a negative one, overwrites fy on the option
                // object, and the override stays after the run.
                if (StirrupOptions.CustomFyv65 != 0)
                    StirrupOptions.fy = StirrupOptions.CustomFyv65;
                Steel = StirrupOptions;
            }
            base.calculation();
        }
    }

    public partial class SecondaryOptions
    {
        public double CustomFc65;    ////自定义 fc
        public double CustomFt65;    ////自定义 ft

        /// <summary>
        /// fc and ft must be set before UpdateFromConcreteStrength so it works from the custom
        /// values.
        /// </summary>
        public void ApplyCustomStrengths65()
        {
            this.fc = this.CustomFc65;
            this.ft = this.CustomFt65;
            this.UpdateFromConcreteStrength();
        }
    }

    public partial class ExtraOptions
    {
        public double CustomFyv65;    ////自定义 fyv
    }
}
