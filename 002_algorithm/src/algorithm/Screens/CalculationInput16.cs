/*
 * Maps the asymmetric-reinforcement eccentric-column screen onto EccentricColumnDesign2. The
 * constructor mirrors base values into screen fields. calculation() writes them back, converts the
 * reinforcement mode and column type by value, installs the concrete and the tension and
 * compression steel options, and then runs the base calculation.
 */
namespace Algorithm
{
    /// <summary>
    /// 界面52：偏心受压柱非对称配筋，即 EccentricColumnDesign2
    /// </summary>
    public class CalculationInput16 : EccentricColumnDesign2
    {
        /// <summary>
        /// 配筋方式：As'未知、As'已知
        /// </summary>
        public enum OperationType
        {
            /// <summary>
            /// Each member holds a CalculationMode value, so the cast in calculation() maps
            /// directly to it.
            /// </summary>
            Standard = CalculationMode.Mode1,
            Custom = CalculationMode.Mode2
        }

        /// <summary>
        /// 柱类型，按界面下拉框的次序：排架柱(M2)、自定义e0与η、自定义η(M2)、其他偏压柱(M1、M2)
        /// </summary>
        public enum RateType
        {
            /// <summary>
            /// The ColumnKind value each member holds is what reaches the base class; the default
            /// ByTime gives ColumnKind.Others.
            /// </summary>
            ByRate = ColumnKind.BentStructureColumn,
            ByArea = ColumnKind.UserDefine1,
            ByCoefficient = ColumnKind.UserDefine2,
            ByTime = ColumnKind.Others
        }

        public bool ConsiderSecondOrder;    ////考虑二阶效应
        public OperationType ReinforcementMode = OperationType.Standard;
        public double AsPrime;    ////As'
        public double l0;    ////l0(m)
        public RateType ColumnType = RateType.ByTime;
        public double M2;    ////M2
        public double e0;    ////e0
        public double eta;    ////η
        public double M1;    ////M1
        public double N;    ////N
        public double b;
        public double h;    ////h
        public double a_s;    ////as
        public double a_sPrime;    ////as'
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);
        public ExtraOptions TensionSteelOptions = new ExtraOptions(2);
        public ExtraOptions CompressionSteelOptions = new ExtraOptions(2);

        public CalculationInput16()
        {
            ConsiderSecondOrder = ConsiderSlenderness;
            AsPrime = RequiredCompressionSteelArea;
            l0 = EffectiveLength;
            M2 = LargerEndMoment;
            e0 = MomentEccentricity;
            eta = LoadAmplifier;
            M1 = SmallerEndMoment;
            N = AxialForce;
            b = SectionWidth;
            h = SectionDepth;
            a_s = CoverDistance;
            a_sPrime = SteelCover;
        }

        /// <summary>
        /// Reads ConcreteMaterial, which is ConcreteOptions only after calculation() has run.
        /// </summary>
        public double ft
        {
            get
            {
                return ConcreteMaterial.ft;
            }
        }

        public override void calculation()
        {
            ConsiderSlenderness = ConsiderSecondOrder;
            DesignMode = (CalculationMode)ReinforcementMode;
            RequiredCompressionSteelArea = AsPrime;
            EffectiveLength = l0;
            Kind = (ColumnKind)ColumnType;
            LargerEndMoment = M2;
            MomentEccentricity = e0;
            LoadAmplifier = eta;
            SmallerEndMoment = M1;
            AxialForce = N;
            SectionWidth = b;
            SectionDepth = h;
            CoverDistance = a_s;
            SteelCover = a_sPrime;
            // The material objects are assigned after the geometry and loads and before
            // base.calculation(), so the base receives the current screen options.
            ConcreteMaterial = ConcreteOptions;
            PrimarySteel = TensionSteelOptions;
            SecondarySteel = CompressionSteelOptions;
            base.calculation();
        }
    }
}
