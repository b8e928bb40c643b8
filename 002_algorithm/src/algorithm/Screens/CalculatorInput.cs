namespace Algorithm
{
    /// <summary>
    /// 界面58：同界面35，配螺旋式间接钢筋的圆形截面柱，即 CircularColumnDesign
    /// </summary>
    public class CalculatorInput : CircularColumnDesign
    {
        public double d;    ////d
        public double l0;    ////l0(m)
        public double CompressionSteelArea;    ////As'
        public double dcor;    ////dcor
        public double s;    ////s
        public double Ass1;    ////Ass1
        public SecondaryOptions Condition = new SecondaryOptions(3);
        public ExtraOptions FrontOption = new ExtraOptions(2);
        public ExtraOptions RearOption = new ExtraOptions(2);

        public CalculatorInput()
        {
            d = Diameter;
            l0 = EffectiveLength;
            CompressionSteelArea = LongitudinalSteelArea;
            dcor = CoreDiameter;
            s = StirrupSpacing;
            Ass1 = StirrupLegArea;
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
            Diameter = d;
            EffectiveLength = l0;
            LongitudinalSteelArea = CompressionSteelArea;
            CoreDiameter = dcor;
            StirrupSpacing = s;
            StirrupLegArea = Ass1;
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
