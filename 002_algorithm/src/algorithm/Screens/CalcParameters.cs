namespace Algorithm
{
    /// <summary>
    /// 界面34：轴心受压构件（截面形状可选），即 BondedSection
    /// </summary>
    public class CalcParameters : BondedSection
    {
        public CalcKind hj = CalcKind._1;
        public double a;    ////b
        public double b;    ////h
        public double d;    ////d
        public double i;    ////i
        public double A;    ////A
        public double hq;    ////l0(m)
        public double hk;    ////As'
        public SecondaryOptions hh = new SecondaryOptions(3);
        public ExtraOptions hi = new ExtraOptions(2);

        public CalcParameters()
        {
            a = Width;
            b = Depth;
            d = Diameter;
            i = RadiusOfGyration;
            A = Area;
            hq = EffectiveLength;
            hk = SteelArea;
        }

        public double fc
        {
            get
            {
                return Concrete.fc;
            }
        }

        public double ft
        {
            get
            {
                return Concrete.ft;
            }
        }

        public override void calculation()
        {
            Shape = (SectionShape)hj;
            Width = a;
            Depth = b;
            Diameter = d;
            RadiusOfGyration = i;
            Area = A;
            EffectiveLength = hq;
            SteelArea = hk;
            Concrete = hh;
            Steel = hi;
            base.calculation();
        }
    }
}
