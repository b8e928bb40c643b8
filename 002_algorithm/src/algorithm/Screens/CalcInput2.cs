/*
 * Maps the eccentric column screen's fields onto EccentricColumnDesign3 and back. The constructor
 * seeds each screen field from its base property. calculation writes the fields into the base,
 * converts ColumnType to ColumnKind by value and applies any custom steel fy and Es. It then
 * assigns the option objects as the materials and calls the base calculation. The read-only fc,
 * ft, fy and Es read the base materials, so they reflect the options only after a calculation.
 */
namespace Algorithm
{
    /// <summary>
    /// 界面54：偏心受压柱对称配筋，即 EccentricColumnDesign3
    /// </summary>
    public class CalcInput2 : EccentricColumnDesign3
    {
        /// <summary>
        /// 柱类型，按界面下拉框的次序：排架柱(M2)、自定义e0与η、自定义η(M2)、其他偏压柱(M1、M2)
        /// </summary>
        public enum FormulaKind
        {
            /// <summary>
            /// Each member reuses a ColumnKind value, so the cast in calculation maps IH to
            /// BentStructureColumn, and so on, without a lookup table.
            /// </summary>
            IH = ColumnKind.BentStructureColumn,
            IL = ColumnKind.UserDefine1,
            HL = ColumnKind.UserDefine2,
            IHL = ColumnKind.Others
        }

        public double l0;    ////l0(m)
        public bool ConsiderSecondOrder;    ////考虑二阶效应
        /// <summary>
        /// Starts at IHL, which is ColumnKind.Others, because the constructor does not copy Kind
        /// from the base.
        /// </summary>
        public FormulaKind ColumnType = FormulaKind.IHL;
        public double e0;    ////e0
        public double eta;    ////η
        public double M2;    ////M2
        public double M1;    ////M1
        public double N;    ////N
        public double b;    ////b
        public double h;    ////h
        public double Cover;    ////as=as'
        public double SubsidiaryBeamAllocation;    ////本算法不用
        public double OrdinaryBeamStar;    ////本算法不用
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);
        public ExtraOptions SteelOptions = new ExtraOptions(2);

        public CalcInput2()
        {
            l0 = EffectiveLength;
            ConsiderSecondOrder = ConsiderSlenderness;
            e0 = MomentEccentricity;
            eta = MagnificationFactor;
            M2 = LargerEndMoment;
            M1 = SmallerEndMoment;
            N = AxialLoad;
            b = SectionWidth;
            h = SectionDepth;
            Cover = CoverDepth;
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

        public double fy
        {
            get
            {
                return Steel.fy;
            }
        }

        public double Es
        {
            get
            {
                return Steel.Es;
            }
        }

        public override void calculation()
        {
            EffectiveLength = l0;
            ConsiderSlenderness = ConsiderSecondOrder;
            Kind = (ColumnKind)ColumnType;
            MomentEccentricity = e0;
            MagnificationFactor = eta;
            LargerEndMoment = M2;
            SmallerEndMoment = M1;
            AxialLoad = N;
            SectionWidth = b;
            SectionDepth = h;
            CoverDepth = Cover;
            ExtraOptions steel = SteelOptions;
            // NaN marks an empty entry, and any other value, including 0, replaces the grade's fy.
            // IsNaN is used because NaN never compares equal to itself.
            if (!double.IsNaN(steel.CustomFy54))
                steel.fy = steel.CustomFy54;
            if (!double.IsNaN(steel.CustomEs54))
                steel.Es = steel.CustomEs54;
            // calculation does not call ApplyCustomStrengths54, so CustomFc54 and CustomFt54
            // affect the result only if that method has already run.
            Concrete = ConcreteOptions;
            Steel = steel;
            base.calculation();
        }
    }

    /// <summary>
    /// 自定义的 fc、ft（界面54），ApplyCustomStrengths54() 交给 fc、ft 并重算 α1、β1、εcu
    /// </summary>
    public partial class SecondaryOptions
    {
        public double CustomFc54;
        public double CustomFt54;

        public void ApplyCustomStrengths54()
        {
            // fc and ft are assigned before UpdateFromConcreteStrength so that the recomputed α1,
            // β1 and εcu use the custom values.
            this.fc = this.CustomFc54;
            this.ft = this.CustomFt54;
            this.UpdateFromConcreteStrength();
        }
    }

    /// <summary>
    /// 自定义的 fy、Es（界面54）；未填时为 NaN
    /// </summary>
    public partial class ExtraOptions
    {
        /// <summary>
        /// While these stay NaN, calculation keeps the grade's own fy and Es.
        /// </summary>
        public double CustomFy54 = double.NaN;
        public double CustomEs54 = double.NaN;
    }
}
