namespace Algorithm
{
    /// <summary>
    /// 纯扭构件配筋设计界面：即 TorsionDesign，bcor=b-2as，hcor=h-2as
    /// </summary>
    public class CalcInput4 : TorsionDesign
    {
        public double Tu = 20.0;    ////T(kN·m)
        public double b = 300.0;
        public double jf = 500.0;    ////h
        public double pp = 0.0;    ////b'f
        public double pq = 0.0;    ////h'f
        public double ke = 30.0;    ////as
        public SecondaryOptions hh = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions iz = new ExtraOptions(0);    ////箍筋
        public ExtraOptions hi = new ExtraOptions(2);    ////纵筋

        public double fc
        {
            get
            {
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
            if (hh.type == ConcreteGrade.UserDefine)
            {
                hh.CubeStrength = hh.@in;
                hh.Alpha1Factor = ConcreteDesignFormulas.GetAlpha1FactorAlt(hh.@in);
                hh.Beta1Factor = ConcreteDesignFormulas.GetBeta1Factor(hh.@in);
            }
            ConcreteData = hh;
            Stirrup = iz;
            Steel = hi;
            AppliedTorsion = Tu;
            ShortSide = b;
            OverallDepth = jf;
            FlangeWidth = pp;
            FlangeDepth = pq;
            Cover = ke;
            CoreWidth = b - 2.0 * ke;
            CoreHeight = jf - 2.0 * ke;
            base.calculation();
        }
    }

    public partial class SecondaryOptions
    {
        public double @in;    ////自定义fcu,k
    }
}
