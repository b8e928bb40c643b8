/*
 * Checks the flexural capacity of a doubly reinforced T-section and writes out the steps.
 * calculation loads its inputs through ApplyInputs, derives h0, ξb and the minimum steel area,
 * then sets the T-section kind by comparing fyAs with the flange-plus-compression-steel force. It
 * solves the compression depth x over width b'f or b and picks one outcome. Below minimum steel it
 * uses the cracking formula; with x under 2as' it takes moments about the compression steel;
 * otherwise it treats the section as yielding, capping x at ξbh0 when over-reinforced. The output
 * methods choose their lines from FailureMode and FirstKind.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 双筋T形截面受弯承载力复核（界面45，GB 50010 6.2.10、6.2.11、6.2.14、8.5.1）：输入和材料同双筋矩形截面复核（界面43），另加翼缘b'f、h'f
    /// </summary>
    public class CalcInput3 : CalculationInput19
    {
        public double FlangeWidth = 600;    ////b'f
        public double FlangeThickness = 100;    ////h'f
        public bool FirstKind;    ////第一类T形截面(x≤h'f)
        public double EffectiveDepth;    ////h0
        public double BalancedRatio;    ////ξb
        public double MinimumRatio;    ////ρmin(%)
        public double MinimumSteelArea;    ////ρmin·b·h
        public double FlangeCapacity;    ////α1fcb'fh'f+fy'As'(N)
        public double FlangeForce;    ////α1fc(b'f-b)h'f(N)，第一类为0

        public CalcInput3()
        {
            // Replaces two inherited input defaults with T-section values; every other input keeps
            // the value the base class gives it.
            As = 2945;
            AsPrime = 226;
        }

        public override void calculation()
        {
            // Comes first because every value below is read from inherited properties after this
            // call.
            ApplyInputs();
            double fy = SteelYieldStrength, fy2 = SecondarySteelYield, fc = ConcreteCompressiveStrength;
            EffectiveDepth = SectionDepth - CoverDistance;
            // ξb = β1/(1+fy/(εcu·Es)). For example, β1=0.8, fy=360, εcu=0.0033 and Es=200000 give
            // 0.8/(1+0.545)≈0.518.
            BalancedRatio = beta1 / (1.0 + fy / (UltimateConcreteStrain * SteelModulus));
            MinimumRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.Bending, fy, ConcreteTensileStrength);
            // MinimumRatio is in percent, hence the /100. For example, 0.2% with b=250 and h=500
            // gives 250 mm².
            MinimumSteelArea = MinimumRatio / 100.0 * SectionWidth * SectionDepth;
            FlangeCapacity = alpha1 * fc * FlangeWidth * FlangeThickness + fy2 * CompressionSteelArea;
            // Equality counts as the first kind, so x is then solved over b'f and can equal h'f
            // exactly.
            FirstKind = fy * TotalSteelArea <= FlangeCapacity;
            double width = FirstKind ? FlangeWidth : SectionWidth;
            // For the second kind, the overhang force α1fc(b'f-b)h'f is taken out as its own term,
            // and x is then solved over the web width b.
            FlangeForce = FirstKind ? 0.0 : alpha1 * fc * (FlangeWidth - SectionWidth) * FlangeThickness;
            // x can come out negative when fy'As' plus FlangeForce exceeds fyAs. It then falls
            // below 2as' and takes the second branch whenever As' is greater than 0.
            StressBlockDepth = (fy * TotalSteelArea - fy2 * CompressionSteelArea - FlangeForce) / (alpha1 * fc * width);
            NeutralAxisDepth = StressBlockDepth;
            SteelMoment = fy2 * CompressionSteelArea * (EffectiveDepth - CompressionCover) / 1e+06;
            // Minimum steel is tested first, so a section below ρmin·b·h is reported as
            // under-reinforced whatever x is.
            if (TotalSteelArea < MinimumSteelArea)
            {
                FailureMode = FailureMode2.UnderReinforcedBeam;
                // αA = 2(Es/Ec)·As/(bh). The cracking term is in N·mm, so dividing by 1e6 gives
                // kN·m.
                double alphaA = 2.0 * SteelModulus / ConcreteModulus * TotalSteelArea / SectionWidth / SectionDepth;
                MomentCapacity = 0.292 * (1.0 + 2.5 * alphaA) * ConcreteTensileStrength * SectionWidth * SectionDepth * SectionDepth / 1e+06 / SafetyFactor;
            }
            else if (NeutralAxisDepth < 2.0 * CompressionCover && CompressionSteelArea > 0.0)
            {
                FailureMode = FailureMode2.ProperlyReinforcedBeamUnyielding;
                // Taking moments about the compression steel drops the concrete term, leaving fyAs
                // acting over h0-as'.
                MomentCapacity = fy * TotalSteelArea * (EffectiveDepth - CompressionCover) / 1e+06 / SafetyFactor;
            }
            else
            {
                FailureMode = FailureMode2.ProperlyReinforcedBeamYielding;
                if (NeutralAxisDepth > BalancedRatio * EffectiveDepth)
                {
                    FailureMode = FailureMode2.OverReinforcedBeam;
                    // x is clamped before ConcreteMoment is computed, so the capacity uses ξbh0.
                    // StressBlockDepth keeps the unclamped x for the printed text.
                    NeutralAxisDepth = BalancedRatio * EffectiveDepth;
                }
                // For the first kind FlangeForce is 0, so the second term vanishes and the result
                // is that of a b'f-wide rectangle.
                ConcreteMoment = (alpha1 * fc * width * NeutralAxisDepth * (EffectiveDepth - NeutralAxisDepth / 2.0) + FlangeForce * (EffectiveDepth - FlangeThickness / 2.0)) / 1e+06;
                MomentCapacity = (ConcreteMoment + SteelMoment) / SafetyFactor;
            }
        }

        public override List<string> simpleResultOutput()
        {
            string kind = FirstKind ? "第一类T形截面" : "第二类T形截面";
            if (FailureMode == FailureMode2.UnderReinforcedBeam)
                kind = "As＜ρminbh，少筋";
            else if (FailureMode == FailureMode2.OverReinforcedBeam)
                kind += "，超筋";
            return new List<string> { kind, "Mu=" + MathHelpers.FormatDecimalPlaces(MomentCapacity, false) + "kN·m" };
        }

        public override List<string> resultOutput()
        {
            // Empty when the safety factor is 1, so the printed formulas then omit γo.
            string gammaSuffix = isSafetyFactorEqual1 ? "" : "/γo";
            string mu = MathHelpers.FormatDecimalPlaces(MomentCapacity, false) + "kN·m";
            List<string> list = new List<string>();
            list.Add("h0=" + MathHelpers.RoundTo(EffectiveDepth, 0) + "mm，ξb=" + MathHelpers.RoundTo(BalancedRatio, 3));
            list.Add("ρmin=" + MathHelpers.RoundTo(MinimumRatio, 2) + "%，ρminbh=" + MathHelpers.FormatDecimalPlaces(MinimumSteelArea, false) + "mm²");
            if (FailureMode == FailureMode2.UnderReinforcedBeam)
            {
                list.Add("∵As＜ρminbh，少筋");
                list.Add("∴Mu=0.292×(1+2.5αA)×ft×b×h²" + gammaSuffix + "=" + mu);
                return list;
            }
            // Both forces are stored in N and printed in kN after dividing by 1000.
            list.Add("fyAs=" + MathHelpers.FormatDecimalPlaces(SteelYieldStrength * TotalSteelArea / 1000.0, false) + "kN，α1fcb'fh'f+fy'As'=" + MathHelpers.FormatDecimalPlaces(FlangeCapacity / 1000.0, false) + "kN");
            if (FirstKind)
            {
                list.Add("∵fyAs≤α1fcb'fh'f+fy'As'，属第一类T形截面，按b'f×h的矩形截面计算");
                list.Add("x=(fyAs-fy'As')/(α1fcb'f)=" + MathHelpers.FormatDecimalPlaces(StressBlockDepth, false) + "mm");
            }
            else
            {
                list.Add("∵fyAs＞α1fcb'fh'f+fy'As'，属第二类T形截面");
                list.Add("x=[fyAs-fy'As'-α1fc(b'f-b)h'f]/(α1fcb)=" + MathHelpers.FormatDecimalPlaces(StressBlockDepth, false) + "mm");
            }
            if (FailureMode == FailureMode2.ProperlyReinforcedBeamUnyielding)
            {
                list.Add("∵x＜2as'，∴Mu=fyAs(h0-as')" + gammaSuffix + "=" + mu);
                return list;
            }
            if (FailureMode == FailureMode2.OverReinforcedBeam)
                list.Add("∵x＞ξbh0，超筋，取x=ξbh0=" + MathHelpers.FormatDecimalPlaces(NeutralAxisDepth, false) + "mm");
            if (FirstKind)
                list.Add("Mu=[α1fcb'fx(h0-x/2)+fy'As'(h0-as')]" + gammaSuffix + "=" + mu);
            else
                list.Add("Mu=[α1fcbx(h0-x/2)+α1fc(b'f-b)h'f(h0-h'f/2)+fy'As'(h0-as')]" + gammaSuffix + "=" + mu);
            return list;
        }
    }
}
