namespace Algorithm
{
    /// <summary>
    /// 界面 64：偏心受压构件斜截面受剪承载力，即 CrackWidthCalculator (GB 50010 6.3.12)
    /// </summary>
    public class CalculationInput5 : CrackWidthCalculator
    {
        public enum SelectionType
        {
            FrameColumn, FrameColumnInLayer, UniformLoad, ConcentratedLoad, UserDefine
        }

        public SelectionType calcArea = SelectionType.FrameColumn;
        public double P = 100;    ////N(kN)
        public double L = 300;    ////b
        public double b = 500;    ////h
        public double calarea_l3 = 50;    ////M(kN·m)，框架柱
        public double rate_zp = 20;    ////V(kN)，框架柱
        public double Calcul_xb = 3;    ////Hn(m)
        public double from_yxFP = 1000;    ////a(mm)
        public double optional_h = 1.5;    ////λ(自定义)
        public double F_min = 30;    ////as
        public double Bd = 314;    ////Asv
        public double huoc = 200;    ////s
        public SecondaryOptions Increase_Data;
        public ExtraOptions TwistData;

        public double fc => Material.fc;

        public double ft => Material.ft;

        public double fyv => Steel.fy;

        public override void calculation()
        {
            LoadKind = (CrackLoadKind)calcArea;
            AxialForce = P;
            SectionWidth = L;
            TotalHeight = b;
            BendingMoment = calarea_l3;
            ShearForce = rate_zp;
            ClearSpan = Calcul_xb;
            ShearSpan = from_yxFP;
            CurvatureFactor = optional_h;
            CoverDistance = F_min;
            StirrupArea = Bd;
            StirrupSpacing = huoc;
            if (Increase_Data != null)
                Material = Increase_Data;
            if (TwistData != null)
                Steel = TwistData;
            base.calculation();
        }
    }

    public partial class SecondaryOptions
    {
        /// <summary>
        /// 自定义 fc、ft 后重算 α1、β1、εcu
        /// </summary>
        public void SetYoungs_EX()
        {
            this.UpdateFromConcreteStrength();
        }
    }
}
