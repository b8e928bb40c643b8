using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 界面 84：受弯构件受剪截面限制条件及可按构造配箍的条件 (GB 50010 6.3.1, 6.3.7)
    /// </summary>
    public class InputValues2 : BasicClass
    {
        public enum SectionState
        {
            /// <summary>
            /// V≤0.7ftbh0，按构造配置箍筋
            /// </summary>
            Detailing,
            /// <summary>
            /// 按计算配置箍筋
            /// </summary>
            Calculated,
            /// <summary>
            /// 截面尺寸不满足要求
            /// </summary>
            OverLimit
        }

        public double value1 = 200;    ////V(kN)
        public double value2 = 250;    ////b
        public double value3 = 465;    ////h0
        public bool isTrue = true;    ////hw/b≤4
        public SecondaryOptions methodNum;
        public ConcreteMaterial Material = new ConcreteMaterial();
        public SectionState State;
        public double StrengthFactor;    ////βc
        public double SectionLimit;    ////0.25(0.2)βcfcbh0(kN)
        public double ConcreteShear;    ////0.7ftbh0(kN)

        public double basicFz => Material.fc;

        public double basicFm => Material.ft;

        public double LimitFactor => isTrue ? 0.25 : 0.2;

        public override void calculation()
        {
            if (methodNum != null)
            {
                if (methodNum.basicFz != 0)
                {
                    methodNum.fc = methodNum.basicFz;
                    methodNum.ft = methodNum.basicFm;
                    methodNum.UpdateFromConcreteStrength();
                }
                Material = methodNum;
            }
            StrengthFactor = ConcreteDesignFormulas.GetConcreteStrengthFactor(Material.CubeStrength);
            SectionLimit = LimitFactor * StrengthFactor * Material.fc * value2 * value3 / 1000.0 / SafetyFactor;
            ConcreteShear = 0.7 * Material.ft * value2 * value3 / 1000.0 / SafetyFactor;
            if (value1 > SectionLimit)
                State = SectionState.OverLimit;
            else if (value1 <= ConcreteShear)
                State = SectionState.Detailing;
            else
                State = SectionState.Calculated;
        }

        string Conclusion
        {
            get
            {
                if (State == SectionState.OverLimit)
                    return "∵V＞Vmax，截面尺寸不满足要求，请加大截面";
                if (State == SectionState.Detailing)
                    return "∵V≤0.7ftbh0，可按构造配置箍筋";
                return "∵V＞0.7ftbh0，截面尺寸满足要求，应按计算配置箍筋";
            }
        }

        public override List<string> simpleResultOutput()
        {
            return new List<string> { "Vmax=" + MathHelpers.FormatDecimalPlaces(SectionLimit, false) + "kN", Conclusion };
        }

        public override List<string> resultOutput()
        {
            string g = isSafetyFactorEqual1 ? "" : "/γ0";
            List<string> list = new List<string>();
            list.Add("βc=" + MathHelpers.RoundTo(StrengthFactor, 3));
            list.Add((isTrue ? "hw/b≤4，" : "hw/b＞4，") + "Vmax=" + LimitFactor + "βcfcbh0" + g + "=" + MathHelpers.FormatDecimalPlaces(SectionLimit, false) + "kN");
            list.Add("0.7ftbh0" + g + "=" + MathHelpers.FormatDecimalPlaces(ConcreteShear, false) + "kN");
            list.Add(Conclusion);
            return list;
        }
    }

    public partial class SecondaryOptions
    {
        public double basicFz;    ////自定义 fc
        public double basicFm;    ////自定义 ft
    }
}
