namespace Algorithm
{
    /// <summary>
    /// 双筋矩形截面受弯承载力复核（界面59）：即 ReinforcedBeamSection，界面的字段名在此交给它
    /// </summary>
    public class CalculationInput14 : ReinforcedBeamSection
    {
        public double dl;    ////b
        public double dli;    ////h
        public double db;    ////as
        public double dbi;    ////as'
        public double dbm;    ////As
        public double dbw;    ////As'
        public SecondaryOptions cx;    ////混凝土
        public ExtraOptions cy;    ////受拉钢筋
        public ExtraOptions cz;    ////受压钢筋

        public CalculationInput14()
        {
            dl = SectionWidth;
            dli = SectionDepth;
            db = CoverDistance;
            dbi = CompressionCover;
            dbm = TotalSteelArea;
            dbw = CompressionSteelArea;
        }

        public double fc { get { return Concrete.fc; } }
        public double ft { get { return Concrete.ft; } }
        public double fy1 { get { return MainSteel.fy; } }
        public double Es1 { get { return MainSteel.Es; } }
        public double fy2 { get { return SecondarySteel.fy; } }

        public override void calculation()
        {
            SectionWidth = dl;
            SectionDepth = dli;
            CoverDistance = db;
            CompressionCover = dbi;
            TotalSteelArea = dbm;
            CompressionSteelArea = dbw;
            Concrete = cx ?? Concrete;
            MainSteel = cy ?? MainSteel;
            SecondarySteel = cz ?? SecondarySteel;
            base.calculation();
        }
    }

    public partial class SecondaryOptions
    {
        /// <summary>
        /// 界面59：自定义 fc 后重算 α1、β1、εcu
        /// </summary>
        public void Recalculate()
        {
            this.RecalculateFromStrength();
        }
    }
}
