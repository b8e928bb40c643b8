/*
 * Passes the screen-58 inputs for a spiral-reinforced circular column to CircularColumnDesign and
 * runs it. A custom fy that is filled in replaces the grade's fy on the longitudinal bars or the
 * spiral. The constructor seeds the screen fields from the base defaults.
 */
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
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);
        public ExtraOptions RebarOptions = new ExtraOptions(2);
        public ExtraOptions StirrupOptions = new ExtraOptions(2);

        public CalculatorInput()
        {
            d = Diameter;
            l0 = EffectiveLength;
            CompressionSteelArea = LongitudinalSteelArea;
            dcor = CoreDiameter;
            s = StirrupSpacing;
            Ass1 = StirrupLegArea;
        }

        /// <summary>
        /// Exposes the base's current fc, fy and fyv under screen names. They reflect whatever
        /// materials are currently assigned.
        /// </summary>
        public double DefaultFc
        {
            get
            {
                return fc;
            }
        }

        public double DefaultFy
        {
            get
            {
                return fy;
            }
        }

        public double DefaultFyv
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
            // NaN means "not entered". Any other value, including 0, replaces fy on the option
            // object and stays after the run.
            if (!double.IsNaN(RebarOptions.CustomFy58))
                RebarOptions.fy = RebarOptions.CustomFy58;
            if (!double.IsNaN(StirrupOptions.CustomFy58))
                StirrupOptions.fy = StirrupOptions.CustomFy58;
            // All three options are assigned on every run and are never null by default.
            Concrete = ConcreteOptions;
            Rebar = RebarOptions;
            Stirrup = StirrupOptions;
            base.calculation();
        }
    }

    /// <summary>
    /// 自定义的 fc（界面58），ApplyCustomFc58() 交给 fc 并重算 α1、β1、εcu
    /// </summary>
    public partial class SecondaryOptions
    {
        public double CustomFc58;

        /// <summary>
        /// Sets fc first so UpdateFromConcreteStrength works from the custom value.
        /// </summary>
        public void ApplyCustomFc58()
        {
            this.fc = this.CustomFc58;
            this.UpdateFromConcreteStrength();
        }
    }

    /// <summary>
    /// 自定义的 fy（界面58）；未填时为 NaN
    /// </summary>
    public partial class ExtraOptions
    {
        /// <summary>
        /// NaN rather than 0 marks the field as empty, so an entered 0 still counts as a value.
        /// </summary>
        public double CustomFy58 = double.NaN;
    }
}
