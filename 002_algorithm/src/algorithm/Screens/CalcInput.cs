namespace Algorithm
{
    /// <summary>
    /// 界面 63：即 SectionDesign（梁斜截面受剪箍筋设计，含抗震等级）
    /// </summary>
    public class CalcInput : SectionDesign
    {
        public enum ToggleMode
        {
            /// <summary>
            /// 一般受弯构件
            /// </summary>
            Default,
            /// <summary>
            /// 集中荷载作用为主的独立梁
            /// </summary>
            Custom
        }

        public double torque;    ////V(kN)
        public CalcMode movementHoleDrive;    ////抗震等级
        public double D0;    ////b
        public double L0;    ////h
        public double Db;    ////h0，不大于0时取h-as
        public ToggleMode driveMode = ToggleMode.Default;
        public double Sa;    ////剪跨a
        public double distanceA;    ////as
        public double Dh;    ////弯起钢筋面积Asb
        public SecondaryOptions safeType = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions installationLocation = new ExtraOptions(0);    ////箍筋
        public ExtraOptions safeT = new ExtraOptions(2);    ////纵筋(弯起钢筋)

        public CalcInput()
        {
            torque = kj;
            movementHoleDrive = (CalcMode)kr;
            D0 = r;
            L0 = jf;
            Db = kn;
            Sa = q;
            distanceA = ke;
            Dh = ko;
        }

        public double secureOperationalModeCoefficient => hh.fc;

        public double temperature => hh.ft;

        public double stressCoefficient => hh.Ec;

        public double surfaceRoughness => iz.fy;

        public double pressureCorrectionCoefficient => hi.fy;

        public override void calculation()
        {
            kj = torque;
            kr = (RebarLayer)movementHoleDrive;
            r = D0;
            jf = L0;
            kn = Db;
            je = (ShearLoadType)driveMode;
            q = Sa;
            ke = distanceA;
            ko = Dh;
            if (safeType.type == ConcreteGrade.UserDefine)
            {
                safeType.fc = safeType.secureOperationalModeCoefficient;
                safeType.ft = safeType.temperature;
                safeType.Ec = safeType.stressCoefficient;
                safeType.bpe();
            }
            if (installationLocation.customValue > 0)
                installationLocation.fy = installationLocation.customValue;
            if (safeT.customValue > 0)
                safeT.fy = safeT.customValue;
            hh = safeType;
            iz = installationLocation;
            hi = safeT;
            base.calculation();
        }
    }

    /// <summary>
    /// 界面 63 的自定义混凝土 fc、ft、Ec
    /// </summary>
    public partial class SecondaryOptions
    {
        public double secureOperationalModeCoefficient;
        public double temperature;
        public double stressCoefficient;
    }

    /// <summary>
    /// 界面 63 的自定义钢筋强度 fy（自定义牌号时）
    /// </summary>
    public partial class ExtraOptions
    {
        public double customValue;
    }
}
