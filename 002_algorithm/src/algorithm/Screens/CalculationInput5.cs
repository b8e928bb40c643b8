/*
 * Passes the screen-64 inputs, with their preset defaults, to CrackWidthCalculator and runs its
 * calculation. Material and stirrup options are handed over only when they are set.
 */
namespace Algorithm
{
    /// <summary>
    /// 界面 64：偏心受压构件斜截面受剪承载力，即 CrackWidthCalculator (GB 50010 6.3.12)
    /// </summary>
    public class CalculationInput5 : CrackWidthCalculator
    {
        /// <summary>
        /// Cast by value to CrackLoadKind, so the member order must match that enum.
        /// </summary>
        public enum SelectionType
        {
            FrameColumn, FrameColumnInLayer, UniformLoad, ConcentratedLoad, UserDefine
        }

        public SelectionType ShearSpanCase = SelectionType.FrameColumn;
        public double N = 100;    ////N(kN)
        public double b = 300;    ////b
        public double h = 500;    ////h
        public double M = 50;    ////M(kN·m)，框架柱
        public double V = 20;    ////V(kN)，框架柱
        public double Hn = 3;    ////Hn(m)
        public double a = 1000;    ////a(mm)
        public double lambda = 1.5;    ////λ(自定义)
        public double Cover = 30;    ////as
        public double Asv = 314;    ////Asv
        public double s = 200;    ////s
        public SecondaryOptions ConcreteOptions;
        public ExtraOptions StirrupOptions;

        public double fc => Material.fc;

        public double ft => Material.ft;

        public double fyv => Steel.fy;

        public override void calculation()
        {
            LoadKind = (CrackLoadKind)ShearSpanCase;
            AxialForce = N;
            SectionWidth = b;
            TotalHeight = h;
            BendingMoment = M;
            ShearForce = V;
            ClearSpan = Hn;
            ShearSpan = a;
            ShearSpanRatio = lambda;
            CoverDistance = Cover;
            StirrupArea = Asv;
            StirrupSpacing = s;
            // A null option keeps the base's current material instead of clearing it.
            if (ConcreteOptions != null)
                Material = ConcreteOptions;
            if (StirrupOptions != null)
                Steel = StirrupOptions;
            base.calculation();
        }
    }

    public partial class SecondaryOptions
    {
        /// <summary>
        /// 自定义 fc、ft 后重算 α1、β1、εcu
        /// </summary>
        public void ApplyCustomStrengths64()
        {
            // Does not copy any custom value in, so fc and ft must already be set on the object
            // before this is called.
            this.UpdateFromConcreteStrength();
        }
    }
}
