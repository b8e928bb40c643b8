/*
 * Computes the tension steel area As of a singly reinforced rectangular section from a design
 * moment, using CalculationInput20's inputs. calculation first runs the inherited ApplyInputs and
 * parameterCalculate, and then reads values such as EffectiveDepth, alpha1, ConcreteStrength and
 * NeutralAxisRatio. It converts M to N·mm and goes αs → ξ → x → As. It then classifies the section
 * and stores the larger of As and the minimum area. The two output methods only format the fields
 * that calculation left, so they must be called after it.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 单筋矩形截面受弯配筋设计（界面42，GB 50010 6.2.10）：已知M求As；截面、材料及h0、ξb、ρmin同单筋梁复核
    /// </summary>
    public class InputValues6 : CalculationInput20
    {
        public double M = 200;    ////M(kN·m)
        public double Moment;    ////γoM(N·mm)
        public double MomentCoefficient;    ////αs
        public double RelativeDepth;    ////ξ
        public double CalculatedArea;    ////α1fcbx/fy
        public double MinimumSteelArea;    ////ρmin·b·h

        public override void calculation()
        {
            ApplyInputs();
            parameterCalculate();
            // Converts kN·m to N·mm and applies the safety factor. For example, M = 200 becomes
            // 2.0e8 × SafetyFactor.
            Moment = M * 1000000.0 * SafetyFactor;
            MomentCoefficient = Moment / (alpha1 * ConcreteStrength * b * EffectiveDepth * EffectiveDepth);
            // Max(0, …) keeps the square root real: when αs exceeds 0.5, ξ comes out as 1. For αs
            // = 0.2: 1 − 0.4 = 0.6, √0.6 = 0.7746, so ξ = 0.2254.
            RelativeDepth = 1 - Math.Sqrt(Math.Max(0.0, 1 - 2 * MomentCoefficient));
            x = RelativeDepth * EffectiveDepth;
            CalculatedArea = alpha1 * ConcreteStrength * b * x / YieldStrength;
            // MinSteelRatio is a percentage and is applied to the full depth h, not to h0. For
            // example, 0.2% with b = 250 and h = 500 gives 250 mm².
            MinimumSteelArea = MinSteelRatio / 100.0 * b * OverallDepth;
            // Over-reinforcement is tested first, so an over-reinforced section is never reported
            // as needing minimum steel.
            if (RelativeDepth > NeutralAxisRatio)
                ReinforcementKind = ReinforcementState.OverReinforcedBeam;
            else if (CalculatedArea < MinimumSteelArea)
                ReinforcementKind = ReinforcementState.UnderReinforcedBeam;
            else
                ReinforcementKind = ReinforcementState.ProperlyReinforcedBeam;
            // This line runs in every state, including over-reinforced, so SteelArea is always at
            // least the minimum area.
            SteelArea = Math.Max(CalculatedArea, MinimumSteelArea);
        }

        public override List<string> simpleResultOutput()
        {
            // For an over-reinforced section only the warning is returned, and the stored
            // SteelArea is not shown.
            if (ReinforcementKind == ReinforcementState.OverReinforcedBeam)
                return new List<string> { "超筋，截面尺寸不满足要求，请加大截面" };
            return new List<string> { "As=" + MathHelpers.FormatDecimalPlaces(SteelArea, false) + "mm²" };
        }

        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            // The factored-moment line appears only when isSafetyFactorEqual1 is false.
            if (!isSafetyFactorEqual1)
                list.Add("γoM=" + MathHelpers.FormatDecimalPlaces(Moment / 1000000.0, false) + "kN·m");
            list.Add("h0=" + MathHelpers.RoundTo(EffectiveDepth, 0) + "mm，ξb=" + MathHelpers.RoundTo(NeutralAxisRatio, 3));
            list.Add("αs=M/(α1fcbh0²)=" + MathHelpers.RoundTo(MomentCoefficient, 3));
            list.Add("ξ=1-√(1-2αs)=" + MathHelpers.RoundTo(RelativeDepth, 3));
            // Returns before the x and As lines, because those values mean nothing when the
            // section is too small.
            if (ReinforcementKind == ReinforcementState.OverReinforcedBeam)
            {
                list.Add("∵ξ＞ξb，超筋，截面尺寸不满足要求，请加大截面");
                return list;
            }
            list.Add("x=ξh0=" + MathHelpers.FormatDecimalPlaces(x, false) + "mm");
            list.Add("As=α1fcbx/fy=" + MathHelpers.FormatDecimalPlaces(CalculatedArea, false) + "mm²");
            list.Add("ρmin=" + MathHelpers.RoundTo(MinSteelRatio, 2) + "%，ρminbh=" + MathHelpers.FormatDecimalPlaces(MinimumSteelArea, false) + "mm²");
            if (ReinforcementKind == ReinforcementState.UnderReinforcedBeam)
                list.Add("∵As＜ρminbh，按最小配筋率配筋");
            list.Add("∴As=" + MathHelpers.FormatDecimalPlaces(SteelArea, false) + "mm²");
            return list;
        }
    }
}
