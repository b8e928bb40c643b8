namespace Algorithm
{
    /// <summary>
    /// 界面 66：即 ColumnSection（矩形截面框架柱双向受剪箍筋设计）；界面 74 称之为 ea
    /// </summary>
    public class CalculateResult : ColumnSection
    {
        /// <summary>
        /// 计算剪跨比的情况，即 ColumnSection.LoadType2
        /// </summary>
        public enum OptionGroup
        {
            FrameColumn,
            FrameColumnInLayer,
            UniformLoad,
            ConcentratedLoad,
            UserDefine
        }

        public double EaWidth;    ////N(kN)
        public double EPHeight;    ////b
        public double EaLength;    ////h
        public double PerEaWeight;    ////ρsv,min(%)
        public OptionGroup mySelectMothed = OptionGroup.FrameColumn;
        public double DispH;    ////Hn(m)
        public double DispL;    ////集中荷载作用点至支座的距离a
        public double MaxxLayerNum;    ////Vx(kN)
        public double BoxW;    ////Mx(kN·m)
        public double BoxL;    ////λx
        public double BoxH;    ////asx
        public double MaxyLayerNum;    ////Vy(kN)
        public double BoxPH;    ////My(kN·m)
        public double BoxPL;    ////λy
        public double MaxLayerHeight;    ////asy
        public SecondaryOptions nowSecondMethod = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions nowThirdMethod = new ExtraOptions(0);    ////箍筋

        public CalculateResult()
        {
            EaWidth = AxialForce;
            EPHeight = SectionWidth;
            EaLength = SectionHeight;
            PerEaWeight = LimitRatio;
            DispH = LayerSpacing;
            DispL = ShearSpan;
            MaxxLayerNum = DesignLoadX;
            BoxW = MomentX;
            BoxL = ShapeFactorX;
            BoxH = CoverX;
            MaxyLayerNum = DesignLoadY;
            BoxPH = MomentY;
            BoxPL = ShapeFactorY;
            MaxLayerHeight = CoverY;
        }

        public double FrontlDir => Material.fc;

        public double FrontlLarge => Material.ft;

        public double backEndDir => Material.Ec;

        public double FolderWeight => Steel.fy;

        public override void calculation()
        {
            AxialForce = EaWidth;
            SectionWidth = EPHeight;
            SectionHeight = EaLength;
            LimitRatio = PerEaWeight;
            LoadType = (LoadType2)mySelectMothed;
            LayerSpacing = DispH;
            ShearSpan = DispL;
            DesignLoadX = MaxxLayerNum;
            MomentX = BoxW;
            ShapeFactorX = BoxL;
            CoverX = BoxH;
            DesignLoadY = MaxyLayerNum;
            MomentY = BoxPH;
            ShapeFactorY = BoxPL;
            CoverY = MaxLayerHeight;
            if (nowSecondMethod.type == ConcreteGrade.UserDefine)
            {
                nowSecondMethod.fc = nowSecondMethod.FrontlDir;
                nowSecondMethod.ft = nowSecondMethod.FrontlLarge;
                nowSecondMethod.Ec = nowSecondMethod.backEndDir;
                nowSecondMethod.bpe();
            }
            if (nowThirdMethod.FolderWeight > 0)
                nowThirdMethod.fy = nowThirdMethod.FolderWeight;
            Material = nowSecondMethod;
            Steel = nowThirdMethod;
            base.calculation();
        }
    }

    /// <summary>
    /// 界面 66 的自定义混凝土 fc、ft、Ec
    /// </summary>
    public partial class SecondaryOptions
    {
        public double FrontlDir;
        public double FrontlLarge;
        public double backEndDir;
    }

    /// <summary>
    /// 界面 66 的自定义箍筋强度 fyv（自定义牌号时）
    /// </summary>
    public partial class ExtraOptions
    {
        public double FolderWeight;
    }
}
