namespace Algorithm
{
    /// <summary>
    /// 界面33：轴心受压构件（截面形状可选），即 BondedSection
    /// </summary>
    public class CalculationInput : BondedSection
    {
        public CalcKind Kind = CalcKind.TierConversionSketchPlate;
        public double DimensionA;    ////b
        public double DimensionB;    ////h
        public double RollDimension;    ////d
        public double RoundDimensionA;    ////i
        public double RoundDimensionB;    ////A
        public double ParameterA;    ////l0(m)
        public double ParameterB;    ////As'
        public SecondaryOptions Secondary = new SecondaryOptions(3);
        public ExtraOptions Extra = new ExtraOptions(2);

        public CalculationInput()
        {
            DimensionA = Width;
            DimensionB = Depth;
            RollDimension = Diameter;
            RoundDimensionA = RadiusOfGyration;
            RoundDimensionB = Area;
            ParameterA = EffectiveLength;
            ParameterB = SteelArea;
        }

        public double SecondaryValue
        {
            get
            {
                return Concrete.fc;
            }
        }

        public double ExtraValue
        {
            get
            {
                return Steel.fy;
            }
        }

        public override void calculation()
        {
            Shape = (SectionShape)Kind;
            Width = DimensionA;
            Depth = DimensionB;
            Diameter = RollDimension;
            RadiusOfGyration = RoundDimensionA;
            Area = RoundDimensionB;
            EffectiveLength = ParameterA;
            SteelArea = ParameterB;
            if (!double.IsNaN(Secondary.Value))
                Secondary.fc = Secondary.Value;
            if (!double.IsNaN(Extra.Value))
                Extra.fy = Extra.Value;
            Concrete = Secondary;
            Steel = Extra;
            base.calculation();
        }
    }

    /// <summary>
    /// 自定义的 fc（界面33）；未填时为 NaN
    /// </summary>
    public partial class SecondaryOptions
    {
        public double Value = double.NaN;
    }

    /// <summary>
    /// 自定义的 fy（界面33、74）；未填时为 NaN
    /// </summary>
    public partial class ExtraOptions
    {
        public double Value = double.NaN;
    }
}
