/*
 * Feeds the pure torsion screen's inputs into TorsionDesign. For a user-defined grade, calculation
 * first sets the cube strength and derives α1 and β1 from CustomFcuk72. It then assigns the option
 * objects as the concrete, stirrup and longitudinal steel and copies T, b, h, b'f, h'f and as.
 * Finally it derives the core size and runs the base calculation.
 */
namespace Algorithm
{
    /// <summary>
    /// 纯扭构件配筋设计界面：即 TorsionDesign，bcor=b-2as，hcor=h-2as
    /// </summary>
    public class CalcInput4 : TorsionDesign
    {
        public double T = 20.0;    ////T(kN·m)
        public double b = 300.0;
        public double h = 500.0;    ////h
        public double bfPrime = 0.0;    ////b'f
        public double hfPrime = 0.0;    ////h'f
        public double a_s = 30.0;    ////as
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions StirrupOptions = new ExtraOptions(0);    ////箍筋
        public ExtraOptions RebarOptions = new ExtraOptions(2);    ////纵筋

        public double fc
        {
            get
            {
                // Reads ConcreteData, which only calculation replaces with ConcreteOptions, so
                // before the first calculation it shows the base class's concrete.
                return ConcreteData.fc;
            }
        }

        public double ft
        {
            get
            {
                return ConcreteData.ft;
            }
        }

        public double fcuk
        {
            get
            {
                return ConcreteData.CubeStrength;
            }
        }

        public double fy
        {
            get
            {
                return Steel.fy;
            }
        }

        public override void calculation()
        {
            if (ConcreteOptions.type == ConcreteGrade.UserDefine)
            {
                // A custom grade changes only the cube strength, α1 and β1; fc and ft keep
                // whatever values the option already holds.
                ConcreteOptions.CubeStrength = ConcreteOptions.CustomFcuk72;
                ConcreteOptions.Alpha1Factor = ConcreteDesignFormulas.GetAlpha1FactorAlt(ConcreteOptions.CustomFcuk72);
                ConcreteOptions.Beta1Factor = ConcreteDesignFormulas.GetBeta1Factor(ConcreteOptions.CustomFcuk72);
            }
            ConcreteData = ConcreteOptions;
            Stirrup = StirrupOptions;
            Steel = RebarOptions;
            AppliedTorsion = T;
            ShortSide = b;
            OverallDepth = h;
            FlangeWidth = bfPrime;
            FlangeDepth = hfPrime;
            Cover = a_s;
            // Cover is subtracted on both sides. For example, b=300, h=500 and as=30 give a 240 ×
            // 440 core.
            CoreWidth = b - 2.0 * a_s;
            CoreHeight = h - 2.0 * a_s;
            base.calculation();
        }
    }

    public partial class SecondaryOptions
    {
        public double CustomFcuk72;    ////自定义fcu,k
    }
}
