namespace Algorithm
{
    /// <summary>
    /// 双筋矩形截面受弯配筋设计（界面44）：即 DoublyReinforcedBeam，界面的字段名在此交给它
    /// </summary>
    public class InputValues5 : DoublyReinforcedBeam
    {
        public double dDot;    ////M(kN·m)
        public double dWid;    ////b
        public double dHgh;    ////h
        public double dElev;    ////as
        public double dNhbH;    ////as'
        public SecondaryOptions uAdvHTbHAsm;    ////混凝土
        public ExtraOptions uRunHTbHAsm;    ////受拉钢筋
        public ExtraOptions uFltHTbHAsm;    ////受压钢筋

        public InputValues5()
        {
            dDot = DesignMoment;
            dWid = b;
            dHgh = OverallDepth;
            dElev = TensionCover;
            dNhbH = CompressionCover;
        }

        public double dAdvPara1 { get { return Concrete.fc; } }
        public double dAdvPara2 { get { return Concrete.ft; } }
        public double dAdvPara3 { get { return Concrete.Ec; } }
        public double dRunPara1 { get { return Steel1.fy; } }
        public double dRunPara2 { get { return Steel1.Es; } }
        public double dFltPara1 { get { return Steel2.fy; } }

        //自定义钢筋：界面填入的 dPara1、dPara2 即 fy、Es
        static SteelMaterial Custom(ExtraOptions steel)
        {
            if (steel.dPara1 > 0)
                steel.fy = steel.dPara1;
            if (steel.dPara2 > 0)
                steel.Es = steel.dPara2;
            return steel;
        }

        public override void calculation()
        {
            DesignMoment = dDot;
            b = dWid;
            OverallDepth = dHgh;
            TensionCover = dElev;
            CompressionCover = dNhbH;
            Concrete = uAdvHTbHAsm ?? Concrete;
            Steel1 = uRunHTbHAsm == null ? Steel1 : Custom(uRunHTbHAsm);
            Steel2 = uFltHTbHAsm == null ? Steel2 : Custom(uFltHTbHAsm);
            base.calculation();
        }
    }

    public partial class SecondaryOptions
    {
        public double dPara1;    ////界面44自定义 fc
        public double dPara2;    ////ft
        public double dPara3;    ////Ec

        /// <summary>
        /// 界面44：自定义的 fc、ft、Ec 交给混凝土，并重算 α1、β1、εcu
        /// </summary>
        public void UpdatePara()
        {
            this.fc = dPara1;
            this.ft = dPara2;
            this.Ec = dPara3;
            this.bpe();
        }
    }

    public partial class ExtraOptions
    {
        public double dPara1;    ////界面44自定义 fy
        public double dPara2;    ////Es
    }
}
