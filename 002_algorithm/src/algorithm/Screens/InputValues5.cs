/*
 * Connects the doubly reinforced flexural design screen to DoublyReinforcedBeam. The screen edits
 * its own public fields, and calculation copies them onto the inherited inputs before it runs the
 * base calculation. The constructor fills those fields from the base object's values, so an
 * untouched screen reproduces the base defaults. A material option replaces the base material only
 * when it is set, and a steel option first takes its positive custom fy and Es. The partial
 * classes add custom-value fields for this screen to SecondaryOptions and ExtraOptions.
 */
namespace Algorithm
{
    /// <summary>
    /// 双筋矩形截面受弯配筋设计（界面44）：即 DoublyReinforcedBeam，界面的字段名在此交给它
    /// </summary>
    public class InputValues5 : DoublyReinforcedBeam
    {
        public double M;    ////M(kN·m)
        public double SectionWidth;    ////b
        public double SectionDepth;    ////h
        public double a_s;    ////as
        public double a_sPrime;    ////as'
        public SecondaryOptions ConcreteOptions;    ////混凝土
        public ExtraOptions TensionSteelOptions;    ////受拉钢筋
        public ExtraOptions CompressionSteelOptions;    ////受压钢筋

        public InputValues5()
        {
            // The base constructor has already run at this point, so these copies pick up its
            // default values.
            M = DesignMoment;
            SectionWidth = b;
            SectionDepth = OverallDepth;
            a_s = TensionCover;
            a_sPrime = CompressionCover;
        }

        public double fc { get { return Concrete.fc; } }
        public double ft { get { return Concrete.ft; } }
        public double Ec { get { return Concrete.Ec; } }
        public double fy1 { get { return Steel1.fy; } }
        public double Es1 { get { return Steel1.Es; } }
        public double fy2 { get { return Steel2.fy; } }

        //自定义钢筋：界面填入的 CustomFy44、CustomEs44 即 fy、Es
        static SteelMaterial ApplyCustomSteel(ExtraOptions steel)
        {
            // Only a positive custom value replaces fy or Es, so 0 keeps the material's own value.
            // The option object itself is modified and is then returned as the SteelMaterial.
            if (steel.CustomFy44 > 0)
                steel.fy = steel.CustomFy44;
            if (steel.CustomEs44 > 0)
                steel.Es = steel.CustomEs44;
            return steel;
        }

        public override void calculation()
        {
            // The screen fields are written back here so that edits reach the inherited inputs
            // before base.calculation() runs.
            DesignMoment = M;
            b = SectionWidth;
            OverallDepth = SectionDepth;
            TensionCover = a_s;
            CompressionCover = a_sPrime;
            // A null option keeps whatever material the base object already holds.
            Concrete = ConcreteOptions ?? Concrete;
            Steel1 = TensionSteelOptions == null ? Steel1 : ApplyCustomSteel(TensionSteelOptions);
            Steel2 = CompressionSteelOptions == null ? Steel2 : ApplyCustomSteel(CompressionSteelOptions);
            base.calculation();
        }
    }

    public partial class SecondaryOptions
    {
        public double CustomFc44;    ////界面44自定义 fc
        public double CustomFt44;    ////ft
        public double CustomEc44;    ////Ec

        /// <summary>
        /// 界面44：自定义的 fc、ft、Ec 交给混凝土，并重算 α1、β1、εcu
        /// </summary>
        public void ApplyCustomStrengths44()
        {
            // Unlike ApplyCustomSteel, these copy the custom values even when they are 0, and then
            // call bpe.
            this.fc = CustomFc44;
            this.ft = CustomFt44;
            this.Ec = CustomEc44;
            this.bpe();
        }
    }

    public partial class ExtraOptions
    {
        public double CustomFy44;    ////界面44自定义 fy
        public double CustomEs44;    ////Es
    }
}
