namespace Algorithm
{
    /// <summary>
    /// 界面56：矩形截面双向偏心受压柱，即 RectangularColumnDesign
    /// </summary>
    public class CalculationData : RectangularColumnDesign
    {
        /// <summary>
        /// 柱类型，按界面下拉框的次序：排架柱(M2)、自定义e0与η、自定义η(M2)、其他偏压柱(M1、M2)
        /// </summary>
        public enum PCB
        {
            Single = ColumnKind.BentStructureColumn,
            Double = ColumnKind.UserDefine1,
            U_Single = ColumnKind.UserDefine2,
            U_Double = ColumnKind.Others
        }

        public bool isCalVoid;    ////考虑二阶效应
        public double power;    ////l0(m)
        public PCB pcb = PCB.U_Double;
        public double Pu;    ////e0x
        public double Qu;    ////ηx
        public double Fu;    ////M2x
        public double Fru;    ////M1x
        public double P2Cost;    ////e0y
        public double Q1Cost;    ////ηy
        public double LCost;    ////M2y
        public double HCost;    ////M1y
        public double singleCost;    ////N
        public double Co;    ////b
        public double OtherCost;    ////h
        public double ManagementCost;    ////X向as
        public double OtherYearCost;    ////Y向as
        public SecondaryOptions userFunction = new SecondaryOptions(3);
        public ExtraOptions userYuShui = new ExtraOptions(2);

        public CalculationData()
        {
            isCalVoid = UseSlenderness;
            power = EffectiveLength;
            Pu = MomentEccentricityX;
            Qu = MagnifierX;
            Fu = LargerEndMomentX;
            Fru = SmallerEndMomentX;
            P2Cost = MomentEccentricityY;
            Q1Cost = MagnifierY;
            LCost = LargerEndMomentY;
            HCost = SmallerEndMomentY;
            singleCost = AxialLoad;
            Co = Width;
            OtherCost = Depth;
            ManagementCost = CoverDepth;
            OtherYearCost = CoverWidth;
        }

        public double userFunctionA
        {
            get
            {
                return Concrete.fc;
            }
        }

        public double userFunctionB
        {
            get
            {
                return Concrete.ft;
            }
        }

        public double userYuShuiHot
        {
            get
            {
                return Steel.fy;
            }
        }

        public double userYuShuiUpLimit
        {
            get
            {
                return Steel.Es;
            }
        }

        public override void calculation()
        {
            UseSlenderness = isCalVoid;
            EffectiveLength = power;
            SectionKind = (ColumnKind)pcb;
            MomentEccentricityX = Pu;
            MagnifierX = Qu;
            LargerEndMomentX = Fu;
            SmallerEndMomentX = Fru;
            MomentEccentricityY = P2Cost;
            MagnifierY = Q1Cost;
            LargerEndMomentY = LCost;
            SmallerEndMomentY = HCost;
            AxialLoad = singleCost;
            Width = Co;
            Depth = OtherCost;
            CoverDepth = ManagementCost;
            CoverWidth = OtherYearCost;
            if (!double.IsNaN(userYuShui.hot))
                userYuShui.fy = userYuShui.hot;
            if (!double.IsNaN(userYuShui.upLimit))
                userYuShui.Es = userYuShui.upLimit;
            Concrete = userFunction;
            Steel = userYuShui;
            base.calculation();
        }
    }

    /// <summary>
    /// 自定义的 fc、ft（界面56），autoChange() 交给 fc、ft 并重算 α1、β1、εcu
    /// </summary>
    public partial class SecondaryOptions
    {
        public double valueA;
        public double valueB;

        public void autoChange()
        {
            this.fc = this.valueA;
            this.ft = this.valueB;
            this.UpdateFromConcreteStrength();
        }
    }

    /// <summary>
    /// 自定义的 fy、Es（界面56）；未填时为 NaN
    /// </summary>
    public partial class ExtraOptions
    {
        public double hot = double.NaN;
        public double upLimit = double.NaN;
    }
}
