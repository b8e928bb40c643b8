namespace Algorithm
{
    /// <summary>
    /// 界面35：配螺旋式间接钢筋的圆形截面柱，即 CircularColumnDesign
    /// </summary>
    public class InputValues : CircularColumnDesign
    {
        public double d;    ////d
        public double ib;    ////l0(m)
        public double hk;    ////As'
        public double hl;    ////dcor
        public double ic;    ////s
        public double h;    ////Ass1
        public SecondaryOptions hh = new SecondaryOptions(3);
        public ExtraOptions hi = new ExtraOptions(2);
        public ExtraOptions ia = new ExtraOptions(2);

        public InputValues()
        {
            d = Diameter;
            ib = EffectiveLength;
            hk = LongitudinalSteelArea;
            hl = CoreDiameter;
            ic = StirrupSpacing;
            h = StirrupLegArea;
        }

        public override void calculation()
        {
            Diameter = d;
            EffectiveLength = ib;
            LongitudinalSteelArea = hk;
            CoreDiameter = hl;
            StirrupSpacing = ic;
            StirrupLegArea = h;
            Concrete = hh;
            Rebar = hi;
            Stirrup = ia;
            base.calculation();
        }
    }
}
