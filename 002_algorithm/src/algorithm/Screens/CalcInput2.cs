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
            IH = ColumnKind.BentStructureColumn,
            IL = ColumnKind.UserDefine1,
            HL = ColumnKind.UserDefine2,
            IHL = ColumnKind.Others
        }

        public double LoadValue;    ////l0(m)
        public bool IsNo1Mold;    ////考虑二阶效应
        public FormulaKind I_FormSelfDefinition = FormulaKind.IHL;
        public double LoadStarBottom;    ////e0
        public double LoadStarTop;    ////η
        public double LoadStarMiddle;    ////M2
        public double LoadStarLast;    ////M1
        public double GratingColumnSpan;    ////N
        public double BeamNumOnGratingColumn;    ////b
        public double MainBeamSpan;    ////h
        public double NumberOfMainBeam;    ////as=as'
        public double SubsidiaryBeamAllocation;    ////本算法不用
        public double OrdinaryBeamStar;    ////本算法不用
        public SecondaryOptions eGratingSpan = new SecondaryOptions(3);
        public ExtraOptions eHeavyDutyModelBeamSpan = new ExtraOptions(2);

        public CalcInput2()
        {
            LoadValue = EffectiveLength;
            IsNo1Mold = ConsiderSlenderness;
            LoadStarBottom = MomentEccentricity;
            LoadStarTop = MagnificationFactor;
            LoadStarMiddle = LargerEndMoment;
            LoadStarLast = SmallerEndMoment;
            GratingColumnSpan = AxialLoad;
            BeamNumOnGratingColumn = SectionWidth;
            MainBeamSpan = SectionDepth;
            NumberOfMainBeam = CoverDepth;
        }

        public double FixedValueLength
        {
            get
            {
                return Concrete.fc;
            }
        }

        public double FixedValueWidth
        {
            get
            {
                return Concrete.ft;
            }
        }

        public double HeavyDutyModelHotRollLengthSpan
        {
            get
            {
                return Steel.fy;
            }
        }

        public double HeavyDutyModelBeamSpanSelfDesignated
        {
            get
            {
                return Steel.Es;
            }
        }

        public override void calculation()
        {
            EffectiveLength = LoadValue;
            ConsiderSlenderness = IsNo1Mold;
            Kind = (ColumnKind)I_FormSelfDefinition;
            MomentEccentricity = LoadStarBottom;
            MagnificationFactor = LoadStarTop;
            LargerEndMoment = LoadStarMiddle;
            SmallerEndMoment = LoadStarLast;
            AxialLoad = GratingColumnSpan;
            SectionWidth = BeamNumOnGratingColumn;
            SectionDepth = MainBeamSpan;
            CoverDepth = NumberOfMainBeam;
            ExtraOptions steel = eHeavyDutyModelBeamSpan;
            if (!double.IsNaN(steel.HeavyDutyModelHotRollLengthSpan))
                steel.fy = steel.HeavyDutyModelHotRollLengthSpan;
            if (!double.IsNaN(steel.HeavyDutyModelBeamSpanSelfDesignated))
                steel.Es = steel.HeavyDutyModelBeamSpanSelfDesignated;
            Concrete = eGratingSpan;
            Steel = steel;
            base.calculation();
        }
    }

    /// <summary>
    /// 自定义的 fc、ft（界面54），isFixedValue() 交给 fc、ft 并重算 α1、β1、εcu
    /// </summary>
    public partial class SecondaryOptions
    {
        public double FixedValueLength;
        public double FixedValueWidth;

        public void isFixedValue()
        {
            this.fc = this.FixedValueLength;
            this.ft = this.FixedValueWidth;
            this.UpdateFromConcreteStrength();
        }
    }

    /// <summary>
    /// 自定义的 fy、Es（界面54）；未填时为 NaN
    /// </summary>
    public partial class ExtraOptions
    {
        public double HeavyDutyModelHotRollLengthSpan = double.NaN;
        public double HeavyDutyModelBeamSpanSelfDesignated = double.NaN;
    }
}
