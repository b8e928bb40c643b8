namespace Algorithm
{
    /// <summary>
    /// 界面58：同界面35，配螺旋式间接钢筋的圆形截面柱，即 CircularColumnDesign
    /// </summary>
    public class CalculatorInput : CircularColumnDesign
    {
        public double VehicleLength;    ////d
        public double AxleSpacing;    ////l0(m)
        public double FirstCoefficient;    ////As'
        public double SecondCoefficient;    ////dcor
        public double RatedAxleLoad;    ////s
        public double NearestAxleLoad;    ////Ass1
        public SecondaryOptions Condition = new SecondaryOptions(3);
        public ExtraOptions FrontOption = new ExtraOptions(2);
        public ExtraOptions RearOption = new ExtraOptions(2);

        public CalculatorInput()
        {
            VehicleLength = Diameter;
            AxleSpacing = EffectiveLength;
            FirstCoefficient = LongitudinalSteelArea;
            SecondCoefficient = CoreDiameter;
            RatedAxleLoad = StirrupSpacing;
            NearestAxleLoad = StirrupLegArea;
        }

        public double CustomValue
        {
            get
            {
                return fc;
            }
        }

        public double FrontCustomValue
        {
            get
            {
                return fy;
            }
        }

        public double RearCustomValue
        {
            get
            {
                return fyv;
            }
        }

        public override void calculation()
        {
            Diameter = VehicleLength;
            EffectiveLength = AxleSpacing;
            LongitudinalSteelArea = FirstCoefficient;
            CoreDiameter = SecondCoefficient;
            StirrupSpacing = RatedAxleLoad;
            StirrupLegArea = NearestAxleLoad;
            if (!double.IsNaN(FrontOption.CustomValue))
                FrontOption.fy = FrontOption.CustomValue;
            if (!double.IsNaN(RearOption.CustomValue))
                RearOption.fy = RearOption.CustomValue;
            Concrete = Condition;
            Rebar = FrontOption;
            Stirrup = RearOption;
            base.calculation();
        }
    }

    /// <summary>
    /// 自定义的 fc（界面58），ApplyCustomValue() 交给 fc 并重算 α1、β1、εcu
    /// </summary>
    public partial class SecondaryOptions
    {
        public double CustomValue;

        public void ApplyCustomValue()
        {
            this.fc = this.CustomValue;
            this.UpdateFromConcreteStrength();
        }
    }

    /// <summary>
    /// 自定义的 fy（界面58）；未填时为 NaN
    /// </summary>
    public partial class ExtraOptions
    {
        public double CustomValue = double.NaN;
    }
}
