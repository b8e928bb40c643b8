namespace Algorithm
{
    /// <summary>
    /// 界面 65：偏心受压构件斜截面受剪箍筋计算，即 SteelStressCalculator (GB 50010 6.3.12)
    /// </summary>
    public class CalculationInput6 : SteelStressCalculator
    {
        public enum MethodKind
        {
            FrameColumn, FrameColumnInLayer, UniformLoad, ConcentratedLoad, UserDefine
        }

        public MethodKind Method = MethodKind.FrameColumn;
        public double CenterHeight = 100;    ////N(kN)
        public double ToothWidth = 20;    ////V(kN)
        public double MotorOutput = 300;    ////b
        public double WorkFactor = 500;    ////h
        public double AlThreshold = 50;    ////M(kN·m)，框架柱
        public double MaxTorque = 3;    ////Hn(m)
        public double JournalSpacing = 1000;    ////a(mm)
        public double SplitSpacing = 1.5;    ////λ(自定义)
        public double InitialSpeed = 30;    ////as
        public SecondaryOptions Secondary;
        public ExtraOptions Extra;

        public double Bv => Material.fc;

        public double Bh => Material.ft;

        public double MotorSpeed => Steel.fy;

        public override void calculation()
        {
            LoadKind = (SteelLoadKind)Method;
            AxialForce = CenterHeight;
            AppliedForce = ToothWidth;
            SectionWidth = MotorOutput;
            TotalHeight = WorkFactor;
            BendingMoment = AlThreshold;
            ClearSpan = MaxTorque;
            ShearSpan = JournalSpacing;
            CurvatureFactor = SplitSpacing;
            CoverDistance = InitialSpeed;
            if (Secondary != null)
                Material = Secondary;
            if (Extra != null)
            {
                if (Extra.MotorSpeed != 0)
                    Extra.fy = Extra.MotorSpeed;
                Steel = Extra;
            }
            base.calculation();
        }
    }

    public partial class SecondaryOptions
    {
        public double Bv;    ////自定义 fc
        public double Bh;    ////自定义 ft

        public void Apply()
        {
            this.fc = this.Bv;
            this.ft = this.Bh;
            this.UpdateFromConcreteStrength();
        }
    }

    public partial class ExtraOptions
    {
        public double MotorSpeed;    ////自定义 fyv
    }
}
