/*
 * Checks the shear section limit of a flexural member and decides whether stirrups can be placed
 * by detailing alone. It computes βc from the cube strength. It then computes Vmax = 0.25 or 0.20
 * βcfcbh0, depending on hw/b, and 0.7ftbh0, both in kN and divided by γ0. Finally it classifies V
 * into one of three states, which the Conclusion text and both output lists reflect. A custom fc
 * and ft, when set, replace the chosen grade's values first.
 */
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

        public double V = 200;    ////V(kN)
        public double b = 250;    ////b
        public double h0 = 465;    ////h0
        public bool WebRatioAtMost4 = true;    ////hw/b≤4
        public SecondaryOptions ConcreteOptions;
        /// <summary>
        /// Used as is when ConcreteOptions is null; otherwise it is replaced by the options object.
        /// </summary>
        public ConcreteMaterial Material = new ConcreteMaterial();
        public SectionState State;
        public double StrengthFactor;    ////βc
        public double SectionLimit;    ////0.25(0.2)βcfcbh0(kN)
        public double ConcreteShear;    ////0.7ftbh0(kN)

        public double fc => Material.fc;

        public double ft => Material.ft;

        /// <summary>
        /// 0.25 when hw/b ≤ 4 and 0.20 otherwise. The flag is entered directly, not computed from
        /// dimensions.
        /// </summary>
        public double LimitFactor => WebRatioAtMost4 ? 0.25 : 0.2;

        public override void calculation()
        {
            if (ConcreteOptions != null)
            {
                // A non-zero custom fc switches both fc and ft to the custom pair, so CustomFt84
                // should be filled in too.
                if (ConcreteOptions.CustomFc84 != 0)
                {
                    ConcreteOptions.fc = ConcreteOptions.CustomFc84;
                    ConcreteOptions.ft = ConcreteOptions.CustomFt84;
                    ConcreteOptions.UpdateFromConcreteStrength();
                }
                Material = ConcreteOptions;
            }
            StrengthFactor = ConcreteDesignFormulas.GetConcreteStrengthFactor(Material.CubeStrength);
            // b and h0 in mm with fc in N/mm² give N, and /1000 gives kN. With the defaults 250
            // and 465, this is 29.06·βc·fc kN at a factor of 0.25.
            SectionLimit = LimitFactor * StrengthFactor * Material.fc * b * h0 / 1000.0 / SafetyFactor;
            // With the defaults, 0.7·250·465/1000 = 81.375·ft kN.
            ConcreteShear = 0.7 * Material.ft * b * h0 / 1000.0 / SafetyFactor;
            // The section limit is tested first, so a V above both values reports OverLimit. A V
            // exactly equal to 0.7ftbh0 counts as Detailing.
            if (V > SectionLimit)
                State = SectionState.OverLimit;
            else if (V <= ConcreteShear)
                State = SectionState.Detailing;
            else
                State = SectionState.Calculated;
        }

        /// <summary>
        /// Maps the three states to their conclusion text. It is shared by both outputs so they
        /// always agree.
        /// </summary>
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
            list.Add((WebRatioAtMost4 ? "hw/b≤4，" : "hw/b＞4，") + "Vmax=" + LimitFactor + "βcfcbh0" + g + "=" + MathHelpers.FormatDecimalPlaces(SectionLimit, false) + "kN");
            list.Add("0.7ftbh0" + g + "=" + MathHelpers.FormatDecimalPlaces(ConcreteShear, false) + "kN");
            list.Add(Conclusion);
            return list;
        }
    }

    public partial class SecondaryOptions
    {
        public double CustomFc84;    ////自定义 fc
        public double CustomFt84;    ////自定义 ft
    }
}
