/*
 * Maps the biaxial eccentric-compression screen onto RectangularColumnDesign. The constructor
 * mirrors the base values into screen fields. calculation() writes them back, casts the column
 * type, overlays any entered steel fy and Es onto SteelOptions, installs the concrete and steel
 * options, and runs the base calculation. The custom steel values use NaN for "not entered", so
 * any other number, including 0, counts as an entry.
 */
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
            /// <summary>
            /// Each member carries a ColumnKind value, so the cast in calculation() yields that
            /// kind directly whatever the member is called.
            /// </summary>
            Single = ColumnKind.BentStructureColumn,
            Double = ColumnKind.UserDefine1,
            U_Single = ColumnKind.UserDefine2,
            U_Double = ColumnKind.Others
        }

        public bool ConsiderSecondOrder;    ////考虑二阶效应
        public double l0;    ////l0(m)
        /// <summary>
        /// The default U_Double carries ColumnKind.Others.
        /// </summary>
        public PCB ColumnType = PCB.U_Double;
        public double e0x;    ////e0x
        public double etaX;    ////ηx
        public double M2x;    ////M2x
        public double M1x;    ////M1x
        public double e0y;    ////e0y
        public double etaY;    ////ηy
        public double M2y;    ////M2y
        public double M1y;    ////M1y
        public double N;    ////N
        public double b;    ////b
        public double h;    ////h
        public double CoverX;    ////X向as
        public double CoverY;    ////Y向as
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);
        public ExtraOptions SteelOptions = new ExtraOptions(2);

        public CalculationData()
        {
            ConsiderSecondOrder = UseSlenderness;
            l0 = EffectiveLength;
            e0x = MomentEccentricityX;
            etaX = MagnifierX;
            M2x = LargerEndMomentX;
            M1x = SmallerEndMomentX;
            e0y = MomentEccentricityY;
            etaY = MagnifierY;
            M2y = LargerEndMomentY;
            M1y = SmallerEndMomentY;
            N = AxialLoad;
            b = Width;
            h = Depth;
            // X-direction cover comes from CoverDepth and Y-direction cover from CoverWidth;
            // calculation() writes them back the same way round.
            CoverX = CoverDepth;
            CoverY = CoverWidth;
        }

        /// <summary>
        /// The Default* properties read the base Concrete and Steel objects, so before
        /// calculation() they reflect the base defaults rather than the screen options.
        /// </summary>
        public double DefaultFc
        {
            get
            {
                return Concrete.fc;
            }
        }

        public double DefaultFt
        {
            get
            {
                return Concrete.ft;
            }
        }

        public double DefaultFy
        {
            get
            {
                return Steel.fy;
            }
        }

        public double DefaultEs
        {
            get
            {
                return Steel.Es;
            }
        }

        public override void calculation()
        {
            UseSlenderness = ConsiderSecondOrder;
            EffectiveLength = l0;
            SectionKind = (ColumnKind)ColumnType;
            MomentEccentricityX = e0x;
            MagnifierX = etaX;
            LargerEndMomentX = M2x;
            SmallerEndMomentX = M1x;
            MomentEccentricityY = e0y;
            MagnifierY = etaY;
            LargerEndMomentY = M2y;
            SmallerEndMomentY = M1y;
            AxialLoad = N;
            Width = b;
            Depth = h;
            CoverDepth = CoverX;
            CoverWidth = CoverY;
            // Any non-NaN value, including zero, replaces the grade value. The replacement is
            // written onto SteelOptions itself and stays there for later runs.
            if (!double.IsNaN(SteelOptions.CustomFy56))
                SteelOptions.fy = SteelOptions.CustomFy56;
            if (!double.IsNaN(SteelOptions.CustomEs56))
                SteelOptions.Es = SteelOptions.CustomEs56;
            Concrete = ConcreteOptions;
            Steel = SteelOptions;
            base.calculation();
        }
    }

    /// <summary>
    /// 自定义的 fc、ft（界面56），ApplyCustomStrengths56() 交给 fc、ft 并重算 α1、β1、εcu
    /// </summary>
    public partial class SecondaryOptions
    {
        public double CustomFc56;
        public double CustomFt56;

        /// <summary>
        /// The custom values are written into fc and ft first, and UpdateFromConcreteStrength is
        /// called after that.
        /// </summary>
        public void ApplyCustomStrengths56()
        {
            this.fc = this.CustomFc56;
            this.ft = this.CustomFt56;
            this.UpdateFromConcreteStrength();
        }
    }

    /// <summary>
    /// 自定义的 fy、Es（界面56）；未填时为 NaN
    /// </summary>
    public partial class ExtraOptions
    {
        /// <summary>
        /// NaN marks an empty entry, so a deliberate 0 is still treated as a value.
        /// </summary>
        public double CustomFy56 = double.NaN;
        public double CustomEs56 = double.NaN;
    }
}
