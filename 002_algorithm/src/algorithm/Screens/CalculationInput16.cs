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
            Standard = CalculationMode.Mode1,
            Custom = CalculationMode.Mode2
        }

        /// <summary>
        /// 柱类型，按界面下拉框的次序：排架柱(M2)、自定义e0与η、自定义η(M2)、其他偏压柱(M1、M2)
        /// </summary>
        public enum RateType
        {
            ByRate = ColumnKind.BentStructureColumn,
            ByArea = ColumnKind.UserDefine1,
            ByCoefficient = ColumnKind.UserDefine2,
            ByTime = ColumnKind.Others
        }

        public bool ne;    ////考虑二阶效应
        public OperationType os = OperationType.Standard;
        public double oe;    ////As'
        public double hq;    ////l0(m)
        public RateType mx = RateType.ByTime;
        public double oj;    ////M2
        public double nw;    ////e0
        public double ok;    ////η
        public double oi;    ////M1
        public double lx;    ////N
        public double b;
        public double jf;    ////h
        public double nu;    ////as
        public double nv;    ////as'
        public SecondaryOptions hh = new SecondaryOptions(3);
        public ExtraOptions ns = new ExtraOptions(2);
        public ExtraOptions nt = new ExtraOptions(2);

        public CalculationInput16()
        {
            ne = ConsiderSlenderness;
            oe = Force2;
            hq = EffectiveLength;
            oj = LargerEndMoment;
            nw = MomentEccentricity;
            ok = LoadAmplifier;
            oi = SmallerEndMoment;
            lx = AxialForce;
            b = SectionWidth;
            jf = SectionDepth;
            nu = CoverDistance;
            nv = SteelCover;
        }

        public double ft
        {
            get
            {
                return ConcreteMaterial.ft;
            }
        }

        public override void calculation()
        {
            ConsiderSlenderness = ne;
            DesignMode = (CalculationMode)os;
            Force2 = oe;
            EffectiveLength = hq;
            Kind = (ColumnKind)mx;
            LargerEndMoment = oj;
            MomentEccentricity = nw;
            LoadAmplifier = ok;
            SmallerEndMoment = oi;
            AxialForce = lx;
            SectionWidth = b;
            SectionDepth = jf;
            CoverDistance = nu;
            SteelCover = nv;
            ConcreteMaterial = hh;
            PrimarySteel = ns;
            SecondarySteel = nt;
            base.calculation();
        }
    }
}
