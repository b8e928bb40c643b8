/*
 * Checks the local bearing section with indirect reinforcement. It computes βc from the concrete
 * cube strength and βl = √(Ab/Al), then the capacity 1.35βcβlfcAl in kN divided by γ0. Both
 * outputs compare Fl with that capacity.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 配置间接钢筋的局部受压区截面尺寸验算 (GB 50010 6.6.1)：Fl≤1.35βcβlfcAln，βl=√(Ab/Al)
    /// </summary>
    public class CalculationInput9 : BasicClass
    {
        public double Fl = 1000.0;    ////局部压力设计值Fl(kN)
        public double Al = 40000.0;    ////局部受压面积Al(=Aln，mm²)
        public double Ab = 360000.0;    ////局部受压的计算底面积Ab(mm²)
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);    ////混凝土
        public double StrengthFactor;    ////βc
        public double AreaFactor;    ////βl
        public double Capacity;    ////1.35βcβlfcAln(kN)

        /// <summary>
        /// Rounded to two decimals for display only. The calculation uses the unrounded
        /// ConcreteOptions.fc.
        /// </summary>
        public double fc
        {
            get
            {
                return MathHelpers.RoundTo(ConcreteOptions.fc, 2);
            }
        }

        public override void calculation()
        {
            StrengthFactor = ConcreteDesignFormulas.GetConcreteStrengthFactor(ConcreteOptions.CubeStrength);
            // With the defaults, √(360000/40000) = √9 = 3.
            AreaFactor = Math.Sqrt(Ab / Al);
            // Al in mm² times fc in N/mm² gives N, and /1000 gives kN. With the defaults, βc = 1
            // and γ0 = 1, the capacity is 162·fc kN.
            Capacity = 1.35 * StrengthFactor * AreaFactor * ConcreteOptions.fc * Al / 1000.0 / BasicClass.SafetyFactor;
        }

        public override List<string> simpleResultOutput()
        {
            // Fl equal to the capacity counts as passing.
            return new List<string> { "Flu=" + MathHelpers.FormatDecimalPlaces(Capacity, false) + "kN", Fl <= Capacity ? "Fl≤Flu，满足要求" : "Fl＞Flu，不满足要求，请加大局部受压面积" };
        }

        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            list.Add("βc=" + MathHelpers.RoundTo(StrengthFactor, 3) + "，βl=√(Ab/Al)=" + MathHelpers.RoundTo(AreaFactor, 3));
            list.Add("Flu=1.35βcβlfcAln" + (BasicClass.isSafetyFactorEqual1 ? "" : "/γ0") + "=" + MathHelpers.FormatDecimalPlaces(Capacity, false) + "kN");
            list.Add(Fl <= Capacity ? "∵Fl≤Flu，局部受压区截面尺寸满足要求" : "∵Fl＞Flu，局部受压区截面尺寸不满足要求，请加大局部受压面积");
            return list;
        }
    }

    public partial class SecondaryOptions
    {
        public double CustomFc61;    ////自定义fc

        /// <summary>
        /// Sets fc before calling bpe(), so bpe() runs on the custom value.
        /// </summary>
        public void ApplyCustomFc61()
        {
            this.fc = CustomFc61;
            this.bpe();
        }
    }
}
