/*
 * Designs rectangular reinforced concrete sections in bending: DoublyReinforcedBeam sizes tension
 * and compression steel for a given design moment, and SinglyReinforcedBeam finds the moment
 * capacity of a section with a given tension steel area. In each class, the parameter step derives
 * effective depth, the relative balanced neutral-axis depth and minimum steel ratios from the
 * public geometry fields and the Concrete and Steel material objects. The calculation step calls
 * the parameter step, then fills the public result fields. The report methods only read those
 * result fields, so they must run after a calculation. Output is a list of text lines built from
 * ResultText label calls and MathHelpers-formatted numbers.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// Sizes both steel layers for a known moment: it first assumes the concrete works at the
    /// balanced neutral-axis depth, and adds compression steel only for the moment left over.
    /// Inputs are the public fields b, OverallDepth, the two covers, DesignMoment and the three
    /// material objects; Steel1 is the tension layer and Steel2 the compression layer.
    /// </summary>
    public class DoublyReinforcedBeam : BasicClass
    {
        public DoublyReinforcedBeam()
        {
        }

        /// <summary>
        /// Read-only pass-throughs to the material objects, so the formulas below can read fc, fy,
        /// Es and the concrete factors directly.
        /// </summary>
        public double UltimateStrain
        {
            get
            {
                return Concrete.UltimateStrain;
            }
        }

        public double ConcreteStrength
        {
            get
            {
                return Concrete.fc;
            }
        }

        public double YieldStrength1
        {
            get
            {
                return Steel1.fy;
            }
        }

        public double YieldStrength2
        {
            get
            {
                return Steel2.fy;
            }
        }

        /// <summary>
        /// Method forms of the same material values; each one reads the current material object on
        /// every call rather than storing a copy.
        /// </summary>
        public double GetConcreteStrength()
        {
            return Concrete.fc;
        }

        public double GetSteelModulus1()
        {
            return Steel1.Es;
        }

        public double GetYieldStrength1()
        {
            return Steel1.fy;
        }

        public double GetYieldStrength2()
        {
            return Steel2.fy;
        }

        public double GetSteelModulus2()
        {
            return Steel2.Es;
        }

        public double GetStressBlockFactor()
        {
            return Concrete.Alpha1Factor;
        }

        public double GetTensileStrength()
        {
            return Concrete.TensileStrength;
        }

        public double GetConcreteModulus()
        {
            return Concrete.Ec;
        }

        public double GetBeta1()
        {
            return Concrete.Beta1Factor;
        }

        public double GetUltimateStrain()
        {
            return Concrete.UltimateStrain;
        }

        /// <summary>
        /// Runs the same derivation steps as parameterCalculate. DesignMoment is scaled in place,
        /// so every call multiplies it again by 1,000,000 and SafetyFactor.
        /// </summary>
        public virtual void PrepareParameters()
        {
            EffectiveDepth = OverallDepth - TensionCover;
            // Relative balanced neutral-axis depth ξb = β1 / (1 + fy / (εcu·Es)); for example β1 =
            // 0.8, fy = 360, εcu = 0.0033, Es = 200000 gives 0.8 / (1 + 360/660) ≈ 0.518.
            NeutralAxisRatio = beta1 / (1 + YieldStrength1 / (UltimateStrain * SteelModulus1));
            // Both minimum ratios come back as percentages; every comparison against them divides
            // by 100. The tension layer uses the bending case, the compression layer the
            // half-compression case, each with its own steel strength.
            MinTensionSteelRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.Bending, YieldStrength1, TensileStrength);
            MinCompressionSteelRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.HalfCompression, YieldStrength2, TensileStrength);
            // The moment is brought to the same unit scale as the length and stress products in
            // the calculation and factored up by SafetyFactor. The calculation divides only the
            // 1,000,000 back out at its end, so afterwards DesignMoment still carries
            // SafetyFactor.
            DesignMoment = DesignMoment * 1000000.0 * SafetyFactor;
        }

        /// <summary>
        /// Derivation step called at the start of calculation; it gives effective depth, ξb, both
        /// minimum ratios and the scaled design moment. It must run exactly once per calculation
        /// because of the in-place moment scaling.
        /// </summary>
        public override void parameterCalculate()
        {
            EffectiveDepth = OverallDepth - TensionCover;
            NeutralAxisRatio = beta1 / (1 + YieldStrength1 / (UltimateStrain * SteelModulus1));
            MinTensionSteelRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.Bending, YieldStrength1, TensileStrength);
            MinCompressionSteelRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.HalfCompression, YieldStrength2, TensileStrength);
            DesignMoment = DesignMoment * 1000000.0 * SafetyFactor;
        }

        /// <summary>
        /// Gives the same lines as resultOutput. It reads only fields set by a calculation.
        /// </summary>
        public virtual List<string> BuildFullReport()
        {
            List<string> outputList = new List<string>();

            // The factored design moment line and its blank spacer appear only when
            // isSafetyFactorEqual1 is false.
            if (!isSafetyFactorEqual1)
            {
                outputList.Add(ResultText.dqr("") + MathHelpers.RoundTo(DesignMoment, 1).ToString() + ResultText.dqr("BU7Ct20="));
                outputList.Add("");
            }
            outputList.Add(ResultText.dqr("") + MathHelpers.RoundTo(EffectiveDepth, 0).ToString() + ResultText.dqr("A20="));    //h0
            outputList.Add(ResultText.dqr("") + MathHelpers.RoundTo(NeutralAxisRatio, 3).ToString());   //xb
            outputList.Add(ResultText.dqr(""));
            outputList.Add(ResultText.dqr("") + MathHelpers.RoundTo(MinTensionSteelRatio, 2).ToString() + ResultText.dqr("Sw=="));
            outputList.Add("");
            //x
            outputList.Add(ResultText.dqr("") + MathHelpers.RoundTo(x, 1).ToString() + ResultText.dqr("A20="));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(SteelAreaForConcrete, false) + ResultText.dqr(""));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(ConcreteMoment, false) + ResultText.dqr("BU7Ct20="));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(CompressionSteelMoment, false) + ResultText.dqr("BU7Ct20="));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(SteelAreaForCompressionSteel, false) + ResultText.dqr(""));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(RequiredCompressionSteelArea, false) + ResultText.dqr(""));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqr(""));
            // These checks repeat the conditions the calculation used to pick the minimum area, so
            // the extra lines appear exactly when the provided area was raised to the minimum.
            if (RequiredCompressionSteelArea / (b * OverallDepth) < MinCompressionSteelRatio / 100.0)
            {
                outputList.Add(ResultText.dqr("jIi1z4En77ycz4FtaW4nCuKItOWPl+WOi+mSoueti+mdouenr0FzJwo9z4FtaW4nYmg9") + MathHelpers.FormatDecimalPlaces(CompressionSteelArea, false) + ResultText.dqr(""));
            }
            if (RequiredTensionSteelArea / (b * OverallDepth) < MinTensionSteelRatio / 100.0)
            {
                outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(TensionSteelArea, false) + ResultText.dqr(""));
            }
            return outputList;
        }

        /// <summary>
        /// Report in calculation order: factored moment (if any), h0 to 0 decimals, ξb to 3,
        /// minimum tension ratio to 2, x to 1, then each area and moment via FormatDecimalPlaces.
        /// Moments are listed after the calculation has divided them back by 1,000,000.
        /// </summary>
        public override List<string> resultOutput()
        {

            List<string> outputList = new List<string>();

            // Skipped when isSafetyFactorEqual1 is true, so the report then starts at the
            // effective depth line.
            if (!isSafetyFactorEqual1)
            {
                outputList.Add(ResultText.dqr("") + MathHelpers.RoundTo(DesignMoment, 1).ToString() + ResultText.dqr("BU7Ct20="));
                outputList.Add("");
            }
            outputList.Add(ResultText.dqr("") + MathHelpers.RoundTo(EffectiveDepth, 0).ToString() + ResultText.dqr("A20="));    //h0
            outputList.Add(ResultText.dqr("") + MathHelpers.RoundTo(NeutralAxisRatio, 3).ToString());   //xb
            outputList.Add(ResultText.dqr(""));
            outputList.Add(ResultText.dqr("") + MathHelpers.RoundTo(MinTensionSteelRatio, 2).ToString() + ResultText.dqr("Sw=="));
            outputList.Add("");
            //x
            outputList.Add(ResultText.dqr("") + MathHelpers.RoundTo(x, 1).ToString() + ResultText.dqr("A20="));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(SteelAreaForConcrete, false) + ResultText.dqr(""));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(ConcreteMoment, false) + ResultText.dqr("BU7Ct20="));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(CompressionSteelMoment, false) + ResultText.dqr("BU7Ct20="));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(SteelAreaForCompressionSteel, false) + ResultText.dqr(""));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(RequiredCompressionSteelArea, false) + ResultText.dqr(""));
            outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqr(""));
            // The compression check comes first and the tension check second, matching the order
            // of the area lines above.
            if (RequiredCompressionSteelArea / (b * OverallDepth) < MinCompressionSteelRatio / 100.0)
            {
                outputList.Add(ResultText.dqr("jIi1z4En77ycz4FtaW4nCuKItOWPl+WOi+mSoueti+mdouenr0FzJwo9z4FtaW4nYmg9") + MathHelpers.FormatDecimalPlaces(CompressionSteelArea, false) + ResultText.dqr(""));
            }
            if (RequiredTensionSteelArea / (b * OverallDepth) < MinTensionSteelRatio / 100.0)
            {
                outputList.Add(ResultText.dqr("") + MathHelpers.FormatDecimalPlaces(TensionSteelArea, false) + ResultText.dqr(""));
            }
            return outputList;
        }

        /// <summary>
        /// Short two-line summary: the provided tension area, then the provided compression area.
        /// These are the values after the minimum-ratio checks.
        /// </summary>
        public virtual List<string> BuildBasicReport()
        {
            List<string> outputList = new List<string>();

            outputList.Add(ResultText.dqq("") + MathHelpers.FormatDecimalPlaces(TensionSteelArea, false) + ResultText.dqq(""));
            outputList.Add(ResultText.dqq("") + MathHelpers.FormatDecimalPlaces(CompressionSteelArea, false) + ResultText.dqq(""));
            return outputList;
        }

        /// <summary>
        /// Gives the same two lines as BuildBasicReport, built with ResultText.dqq.
        /// </summary>
        public override System.Collections.Generic.List<string> simpleResultOutput()
        {
            List<string> outputList = new List<string>();

            outputList.Add(ResultText.dqq("") + MathHelpers.FormatDecimalPlaces(TensionSteelArea, false) + ResultText.dqq(""));
            outputList.Add(ResultText.dqq("") + MathHelpers.FormatDecimalPlaces(CompressionSteelArea, false) + ResultText.dqq(""));
            return outputList;
        }

        /// <summary>
        /// Further material pass-throughs used in the formulas; alpha1 and beta1 are the
        /// stress-block factors read from Concrete.
        /// </summary>
        public double alpha1
        {
            get
            {
                return Concrete.Alpha1Factor;
            }
        }

        public double ConcreteModulus
        {
            get
            {
                return Concrete.Ec;
            }
        }

        public double beta1
        {
            get
            {
                return Concrete.Beta1Factor;
            }
        }

        public double TensileStrength
        {
            get
            {
                return Concrete.TensileStrength;
            }
        }

        public double SteelModulus1
        {
            get
            {
                return Steel1.Es;
            }
        }

        public double SteelModulus2
        {
            get
            {
                return Steel2.Es;
            }
        }

        /// <summary>
        /// Performs the same steps as calculation and leaves the same results in the public fields.
        /// </summary>
        public virtual void ComputeSection()
        {
            parameterCalculate();
            x = NeutralAxisRatio * EffectiveDepth;
            SteelAreaForConcrete = alpha1 * ConcreteStrength * b * x / YieldStrength1;
            ConcreteMoment = SteelAreaForConcrete * YieldStrength1 * (EffectiveDepth - 0.5 * x);
            CompressionSteelMoment = DesignMoment - ConcreteMoment;
            if (CompressionSteelMoment < 0)
            {
                CompressionSteelMoment = 0;
                x = EffectiveDepth - System.Math.Sqrt(EffectiveDepth * EffectiveDepth - 2 * DesignMoment / (alpha1 * ConcreteStrength * b));    //无需受压钢筋：按单筋截面求x
                SteelAreaForConcrete = alpha1 * ConcreteStrength * b * x / YieldStrength1;
                ConcreteMoment = DesignMoment;
            }
            SteelAreaForCompressionSteel = CompressionSteelMoment / (EffectiveDepth - CompressionCover) / YieldStrength1;
            RequiredCompressionSteelArea = SteelAreaForCompressionSteel * YieldStrength1 / YieldStrength2;
            RequiredTensionSteelArea = SteelAreaForConcrete + SteelAreaForCompressionSteel;
            if (RequiredCompressionSteelArea / (b * OverallDepth) < MinCompressionSteelRatio / 100.0)
            {
                CompressionSteelArea = MinCompressionSteelRatio * b * OverallDepth / 100.0;
            }
            else
            {
                CompressionSteelArea = RequiredCompressionSteelArea;
            }
            if (RequiredTensionSteelArea / (b * OverallDepth) < MinTensionSteelRatio / 100.0)
            {
                TensionSteelArea = MinTensionSteelRatio * b * OverallDepth / 100.0;
            }
            else
            {
                TensionSteelArea = RequiredTensionSteelArea;
            }
            ConcreteMoment = ConcreteMoment / 1000000.0;
            CompressionSteelMoment = CompressionSteelMoment / 1000000.0;
            DesignMoment = DesignMoment / 1000000.0;
        }

        /// <summary>
        /// Design path: take the balanced neutral-axis depth, find how much moment the concrete and
        /// matching tension steel can carry there, and cover any surplus with a compression steel
        /// couple. If there is no surplus, solve the singly reinforced case instead. Each provided
        /// area is then raised to the minimum ratio if needed. At the end, the three moments are
        /// divided by 1,000,000 for reporting.
        /// </summary>
        public override void calculation()
        {
            parameterCalculate();
            // Neutral-axis depth at the balanced limit, x = ξb·h0; with defaults h0 = 300 − 35 =
            // 265, so ξb = 0.518 gives x ≈ 137 mm.
            x = NeutralAxisRatio * EffectiveDepth;
            // Tension steel that balances the concrete compression block, α1·fc·b·x = As1·fy.
            SteelAreaForConcrete = alpha1 * ConcreteStrength * b * x / YieldStrength1;
            // Moment of that force pair about the block centroid, which lies x/2 below the
            // compression face.
            ConcreteMoment = SteelAreaForConcrete * YieldStrength1 * (EffectiveDepth - 0.5 * x);
            // Surplus moment that the compression steel couple must carry; it is negative when the
            // concrete alone is enough.
            CompressionSteelMoment = DesignMoment - ConcreteMoment;
            // In this branch no compression steel is needed; the surplus is cleared and x is
            // recomputed for the actual moment.
            if (CompressionSteelMoment < 0)
            {
                CompressionSteelMoment = 0;
                // Root of M = α1·fc·b·x·(h0 − x/2). For example α1·fc·b = 4290, h0 = 265 and M =
                // 70e6 give x = 265 − √(70225 − 32634) ≈ 71.1. The root is real here, because M is
                // below the balanced moment, which is itself below α1·fc·b·h0²/2.
                x = EffectiveDepth - System.Math.Sqrt(EffectiveDepth * EffectiveDepth - 2 * DesignMoment / (alpha1 * ConcreteStrength * b));    //无需受压钢筋：按单筋截面求x
                SteelAreaForConcrete = alpha1 * ConcreteStrength * b * x / YieldStrength1;
                ConcreteMoment = DesignMoment;
            }
            // The compression couple has lever arm h0 − a′ between the two steel layers. This area
            // is the tension steel that balances it at fy1, and it is zero when the surplus moment
            // was cleared.
            SteelAreaForCompressionSteel = CompressionSteelMoment / (EffectiveDepth - CompressionCover) / YieldStrength1;
            // The force is the same in both layers, so the compression area is scaled by fy1/fy2.
            // If the two strengths are equal, the two areas match.
            RequiredCompressionSteelArea = SteelAreaForCompressionSteel * YieldStrength1 / YieldStrength2;
            // Total tension steel carries both the concrete force and the compression couple
            // force.
            RequiredTensionSteelArea = SteelAreaForConcrete + SteelAreaForCompressionSteel;
            // The minimum check uses the gross area b·h (OverallDepth), not b·h0. The ratios are
            // percentages, hence /100; with b = h = 300 and a 0.2% minimum, the floor is 180.
            if (RequiredCompressionSteelArea / (b * OverallDepth) < MinCompressionSteelRatio / 100.0)
            {
                CompressionSteelArea = MinCompressionSteelRatio * b * OverallDepth / 100.0;
            }
            else
            {
                CompressionSteelArea = RequiredCompressionSteelArea;
            }
            // The tension layer gets the same floor treatment as the compression layer, with its
            // own minimum ratio.
            if (RequiredTensionSteelArea / (b * OverallDepth) < MinTensionSteelRatio / 100.0)
            {
                TensionSteelArea = MinTensionSteelRatio * b * OverallDepth / 100.0;
            }
            else
            {
                TensionSteelArea = RequiredTensionSteelArea;
            }
            // The moments go back to the input unit scale for the reports. DesignMoment keeps its
            // SafetyFactor factor from the parameter step.
            ConcreteMoment = ConcreteMoment / 1000000.0;
            CompressionSteelMoment = CompressionSteelMoment / 1000000.0;
            DesignMoment = DesignMoment / 1000000.0;
        }

        /// <summary>
        /// Results set by the calculation. The Required areas come straight from equilibrium;
        /// TensionSteelArea and CompressionSteelArea are those values after the minimum-ratio
        /// floors.
        /// </summary>
        public double RequiredTensionSteelArea;
        public double RequiredCompressionSteelArea;
        public double TensionSteelArea;
        public double CompressionSteelArea;
        public double SteelAreaForCompressionSteel;
        public double SteelAreaForConcrete;
        /// <summary>
        /// Neutral-axis depth from the compression face: balanced depth when compression steel is
        /// needed, otherwise the root for the singly reinforced case.
        /// </summary>
        public double x;
        public double ConcreteMoment;
        public double CompressionSteelMoment;
        /// <summary>
        /// Input moment before the calculation; afterwards it holds that value times SafetyFactor.
        /// Running the calculation again on the same object therefore factors it again.
        /// </summary>
        public double DesignMoment = 70;
        /// <summary>
        /// Material objects are created per instance and read live through the properties, so
        /// changing them before a calculation changes its result.
        /// </summary>
        public ConcreteMaterial Concrete = new ConcreteMaterial();
        public SteelMaterial Steel1 = new SteelMaterial();
        public SteelMaterial Steel2 = new SteelMaterial();
        /// <summary>
        /// Section width and overall height; OverallDepth is also the height used in the
        /// minimum-ratio checks.
        /// </summary>
        public double b = 300;
        public double OverallDepth = 300;
        public double TensionCover = 35;
        public double CompressionCover = 35;
        /// <summary>
        /// Derived fields; they stay at 0 until the parameter step runs.
        /// </summary>
        public double EffectiveDepth = 0;
        public double NeutralAxisRatio = 0;
        public double MinTensionSteelRatio = 0;
        public double MinCompressionSteelRatio = 0;

    }
    /// <summary>
    /// Checks an existing section with steel area SteelArea. It classifies the section by comparing
    /// its steel ratio with the minimum and balanced ratios, then computes x, steel stress and the
    /// moment capacity for that class. The capacity is divided by SafetyFactor and by 1,000,000.
    /// </summary>
    public class SinglyReinforcedBeam : BasicClass
    {
        public SinglyReinforcedBeam()
        {
        }

        /// <summary>
        /// Material pass-throughs, matching the property forms further down.
        /// </summary>
        public double ConcreteStrength
        {
            get
            {
                return Concrete.fc;
            }
        }

        /// <summary>
        /// Method forms of the material values, each read from Concrete or Steel on every call.
        /// </summary>
        public double GetUltimateStrain()
        {
            return Concrete.UltimateStrain;
        }

        public double GetTensileStrength()
        {
            return Concrete.TensileStrength;
        }

        public double GetYieldStrength()
        {
            return Steel.fy;
        }

        public double GetStressBlockFactor()
        {
            return Concrete.Alpha1Factor;
        }

        public double GetSteelModulus()
        {
            return Steel.Es;
        }

        public double GetBeta1()
        {
            return Concrete.Beta1Factor;
        }

        public double GetConcreteModulus()
        {
            return Concrete.Ec;
        }

        public double GetConcreteStrength()
        {
            return Concrete.fc;
        }

        /// <summary>
        /// Runs the same derivation steps as parameterCalculate. Nothing here changes its inputs,
        /// so repeated calls give the same values.
        /// </summary>
        public virtual void PrepareParameters()
        {
            EffectiveDepth = OverallDepth - Cover;
            NeutralAxisRatio = beta1 / (1 + YieldStrength / (UltimateStrain * SteelModulus));
            BalancedRatio = NeutralAxisRatio * alpha1 * this.ConcreteStrength / YieldStrength * 100;
            MinSteelRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.Bending, YieldStrength, this.TensileStrength);
            ReinforcementRatio = SteelArea / (b * EffectiveDepth) * 100;
        }

        /// <summary>
        /// Derives h0, ξb, the balanced ratio, the minimum ratio and the actual ratio, all ratios
        /// in percent.
        /// </summary>
        public override void parameterCalculate()
        {
            EffectiveDepth = OverallDepth - Cover;
            // Same ξb formula as the doubly reinforced section, using this section's single steel.
            NeutralAxisRatio = beta1 / (1 + YieldStrength / (UltimateStrain * SteelModulus));
            // Balanced steel ratio ρb = ξb·α1·fc/fy × 100; for example ξb = 0.518, α1 = 1, fc =
            // 14.3, fy = 360 gives about 2.06%.
            BalancedRatio = NeutralAxisRatio * alpha1 * this.ConcreteStrength / YieldStrength * 100;
            // Minimum ratio for bending in percent, from the steel yield strength and concrete
            // tensile strength.
            MinSteelRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.Bending, YieldStrength, this.TensileStrength);
            // The actual ratio is taken on b·h0; with defaults, 1256 / (300·565) × 100 ≈ 0.74%.
            ReinforcementRatio = SteelArea / (b * EffectiveDepth) * 100;
        }

        /// <summary>
        /// Performs the same steps as calculation and leaves the same results in the public fields.
        /// </summary>
        public virtual void ComputeSection()
        {
            parameterCalculate();
            if (ReinforcementRatio < MinSteelRatio)
            {
                ReinforcementKind = ReinforcementState.UnderReinforcedBeam;
                double ep = SteelModulus / ConcreteModulus;
                double alphaET = 2 * ep * SteelArea / b / OverallDepth;
                x = 0.5 * OverallDepth;
                DesignMoment = 0.292 * (1 + 2.5 * alphaET) * this.TensileStrength * b * OverallDepth * OverallDepth / 1000000.0 / SafetyFactor;
                SteelStress = YieldStrength;
            }
            else if (ReinforcementRatio <= BalancedRatio)
            {
                ReinforcementKind = ReinforcementState.ProperlyReinforcedBeam;
                x = YieldStrength * SteelArea / (alpha1 * this.ConcreteStrength * b);
                DesignMoment = YieldStrength * SteelArea * (EffectiveDepth - 0.5 * x) / 1000000.0 / SafetyFactor;
                SteelStress = YieldStrength;
            }
            else
            {
                ReinforcementKind = ReinforcementState.OverReinforcedBeam;
                x = beta1 * EffectiveDepth / (1 + alpha1 * this.ConcreteStrength * b * EffectiveDepth * (beta1 - NeutralAxisRatio) / (YieldStrength * SteelArea));
                SteelStress = YieldStrength * (x / EffectiveDepth - beta1) / (NeutralAxisRatio - beta1);
                DesignMoment = SteelStress * SteelArea * (EffectiveDepth - 0.5 * x) / 1000000.0 / SafetyFactor;
            }
        }

        /// <summary>
        /// Exactly one of three branches runs, chosen by the ratio: below the minimum, up to and
        /// including the balanced ratio, or above it. Each branch sets ReinforcementKind, x,
        /// SteelStress and DesignMoment.
        /// </summary>
        public override void calculation()
        {
            parameterCalculate();
            // Below the minimum ratio, the capacity is the cracking moment of the concrete, and
            // the neutral axis is placed at mid-height.
            if (ReinforcementRatio < MinSteelRatio)
            {
                ReinforcementKind = ReinforcementState.UnderReinforcedBeam;
                // ep is the modular ratio Es/Ec; alphaET is twice that ratio times As/(b·h), and
                // it raises the cracking moment through the factor 1 + 2.5·alphaET.
                double ep = SteelModulus / ConcreteModulus;
                double alphaET = 2 * ep * SteelArea / b / OverallDepth;
                x = 0.5 * OverallDepth;
                // Cracking moment 0.292·(1 + 2.5·alphaET)·ft·b·h², converted by 1/1,000,000 and
                // reduced by SafetyFactor.
                DesignMoment = 0.292 * (1 + 2.5 * alphaET) * this.TensileStrength * b * OverallDepth * OverallDepth / 1000000.0 / SafetyFactor;
                SteelStress = YieldStrength;
            }
            else if (ReinforcementRatio <= BalancedRatio)
            {
                ReinforcementKind = ReinforcementState.ProperlyReinforcedBeam;
                // Steel yields, so x comes from the force balance fy·As = α1·fc·b·x.
                x = YieldStrength * SteelArea / (alpha1 * this.ConcreteStrength * b);
                // Moment of the steel force about the block centroid at x/2; for fy = 360, As =
                // 1256, α1·fc·b = 4290: x ≈ 105.4 and M ≈ 360·1256·512.3 / 1e6 ≈ 231.6 before
                // SafetyFactor.
                DesignMoment = YieldStrength * SteelArea * (EffectiveDepth - 0.5 * x) / 1000000.0 / SafetyFactor;
                SteelStress = YieldStrength;
            }
            else
            {
                ReinforcementKind = ReinforcementState.OverReinforcedBeam;
                // Closed-form x from setting α1·fc·b·x equal to σs·As, with σs linear in x/h0 as
                // in the next line. The formula comes from solving that equation for x.
                x = beta1 * EffectiveDepth / (1 + alpha1 * this.ConcreteStrength * b * EffectiveDepth * (beta1 - NeutralAxisRatio) / (YieldStrength * SteelArea));
                // The steel stress falls linearly from fy at x/h0 = ξb to zero at x/h0 = β1, so
                // over-reinforced steel stays below yield.
                SteelStress = YieldStrength * (x / EffectiveDepth - beta1) / (NeutralAxisRatio - beta1);
                // The capacity uses the reduced steel stress instead of fy, with the same lever
                // arm and divisors as the other branches.
                DesignMoment = SteelStress * SteelArea * (EffectiveDepth - 0.5 * x) / 1000000.0 / SafetyFactor;
            }
        }

        /// <summary>
        /// Gives the same lines as resultOutput. It reads only fields set by a calculation.
        /// </summary>
        public virtual System.Collections.Generic.List<string> BuildFullReport()
        {
            List<string> outputList = new List<string>();
            outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(EffectiveDepth, 0).ToString() + ResultText.dqt("um0="));  //h0
            outputList.Add("");
            outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(NeutralAxisRatio, 3).ToString());  //xb
            outputList.Add("");
            outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(BalancedRatio, 2).ToString() + ResultText.dqt("8g=="));  //rhob
            outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(MinSteelRatio, 2).ToString() + ResultText.dqt("8g=="));   //rhomin
            outputList.Add("");
            outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(ReinforcementRatio, 2).ToString() + ResultText.dqt("8g=="));
            // Branch lines depend on ReinforcementKind. With the default enum value,
            // UnderReinforcedBeam, and no calculation run, this branch still prints.
            if (ReinforcementKind == ReinforcementState.UnderReinforcedBeam)
            {
                outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(x, 1).ToString() + ResultText.dqt("um0=")); //x
                outputList.Add(ResultText.dqt(""));
                // The under-reinforced branch picks one of two formula lines by
                // isSafetyFactorEqual1; the second one's text is longer than the first.
                if (isSafetyFactorEqual1)
                    outputList.Add(ResultText.dqt("NYi05oqX5byv5om/6L295YqbTXUKPTAuMjkyw5coMSsyLjXOsUEpw5dmdMOXYsOXaMKy"));
                else
                    outputList.Add(ResultText.dqt("NYi05oqX5byv5om/6L295YqbTXUKPTAuMjkyw5coMSsyLjXOsUEpw5dmdMOXYsOXaMKyL86zbw=="));
                outputList.Add(ResultText.dqt("6g==") + MathHelpers.FormatDecimalPlaces(DesignMoment, false) + ResultText.dqt(""));
            }
            else if (ReinforcementKind == ReinforcementState.ProperlyReinforcedBeam)
            {
                outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt("") + MathHelpers.FormatDecimalPlaces(x, false) + ResultText.dqt("um0="));   //x
                outputList.Add(ResultText.dqt("") + MathHelpers.RoundToDecimalPlaces(SteelStress).ToString() + ResultText.dqt(""));
                if (isSafetyFactorEqual1)
                    outputList.Add(ResultText.dqt(""));
                else
                    outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt("6g==") + MathHelpers.FormatDecimalPlaces(DesignMoment, false) + ResultText.dqt(""));
            }
            else if (ReinforcementKind == ReinforcementState.OverReinforcedBeam)
            {
                outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt("") + MathHelpers.FormatDecimalPlaces(x, false) + ResultText.dqt("um0="));    //x
                outputList.Add(ResultText.dqt("") + MathHelpers.FormatDecimalPlaces(SteelStress, false) + ResultText.dqt(""));    //fs
                if (isSafetyFactorEqual1)
                    outputList.Add(ResultText.dqt(""));
                else
                    outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt("6g==") + MathHelpers.FormatDecimalPlaces(DesignMoment, false) + ResultText.dqt(""));
            }
            return outputList;
        }

        /// <summary>
        /// Common lines first: h0 to 0 decimals, ξb to 3, then the balanced, minimum and actual
        /// ratios to 2 decimals, all in percent. After those come the lines for the branch the
        /// calculation took, ending with the moment capacity.
        /// </summary>
        public override System.Collections.Generic.List<string> resultOutput()
        {
            List<string> outputList = new List<string>();
            outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(EffectiveDepth, 0).ToString() + ResultText.dqt("um0="));  //h0
            outputList.Add("");
            outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(NeutralAxisRatio, 3).ToString());  //xb
            outputList.Add("");
            outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(BalancedRatio, 2).ToString() + ResultText.dqt("8g=="));  //rhob
            outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(MinSteelRatio, 2).ToString() + ResultText.dqt("8g=="));   //rhomin
            outputList.Add("");
            outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(ReinforcementRatio, 2).ToString() + ResultText.dqt("8g=="));
            // Only one of the three branches adds lines, so the report length depends on the
            // classification.
            if (ReinforcementKind == ReinforcementState.UnderReinforcedBeam)
            {
                outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt("") + MathHelpers.RoundTo(x, 1).ToString() + ResultText.dqt("um0=")); //x
                outputList.Add(ResultText.dqt(""));
                if (isSafetyFactorEqual1)
                    outputList.Add(ResultText.dqt("NYi05oqX5byv5om/6L295YqbTXUKPTAuMjkyw5coMSsyLjXOsUEpw5dmdMOXYsOXaMKy"));
                else
                    outputList.Add(ResultText.dqt("NYi05oqX5byv5om/6L295YqbTXUKPTAuMjkyw5coMSsyLjXOsUEpw5dmdMOXYsOXaMKyL86zbw=="));
                outputList.Add(ResultText.dqt("6g==") + MathHelpers.FormatDecimalPlaces(DesignMoment, false) + ResultText.dqt(""));
            }
            else if (ReinforcementKind == ReinforcementState.ProperlyReinforcedBeam)
            {
                outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt("") + MathHelpers.FormatDecimalPlaces(x, false) + ResultText.dqt("um0="));   //x
                outputList.Add(ResultText.dqt("") + MathHelpers.RoundToDecimalPlaces(SteelStress).ToString() + ResultText.dqt(""));
                if (isSafetyFactorEqual1)
                    outputList.Add(ResultText.dqt(""));
                else
                    outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt("6g==") + MathHelpers.FormatDecimalPlaces(DesignMoment, false) + ResultText.dqt(""));
            }
            else if (ReinforcementKind == ReinforcementState.OverReinforcedBeam)
            {
                outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt("") + MathHelpers.FormatDecimalPlaces(x, false) + ResultText.dqt("um0="));    //x
                outputList.Add(ResultText.dqt("") + MathHelpers.FormatDecimalPlaces(SteelStress, false) + ResultText.dqt(""));    //fs
                if (isSafetyFactorEqual1)
                    outputList.Add(ResultText.dqt(""));
                else
                    outputList.Add(ResultText.dqt(""));
                outputList.Add(ResultText.dqt("6g==") + MathHelpers.FormatDecimalPlaces(DesignMoment, false) + ResultText.dqt(""));
            }
            return outputList;
        }

        /// <summary>
        /// Short summary: one classification line chosen by ReinforcementKind, then the moment
        /// capacity.
        /// </summary>
        public virtual System.Collections.Generic.List<string> BuildBasicReport()
        {
            List<string> outputList = new List<string>();
            if (ReinforcementKind == ReinforcementState.UnderReinforcedBeam)
            {
                outputList.Add(ResultText.dqs(""));
            }
            else if (ReinforcementKind == ReinforcementState.ProperlyReinforcedBeam)
            {
                outputList.Add(ResultText.dqs(""));
            }
            else if (ReinforcementKind == ReinforcementState.OverReinforcedBeam)
            {
                outputList.Add(ResultText.dqs(""));
            }
            outputList.Add(ResultText.dqs("") + MathHelpers.FormatDecimalPlaces(DesignMoment, false) + ResultText.dqs(""));
            return outputList;
        }

        /// <summary>
        /// Gives the same lines as BuildBasicReport, built with ResultText.dqs.
        /// </summary>
        public override System.Collections.Generic.List<string> simpleResultOutput()
        {
            List<string> outputList = new List<string>();
            if (ReinforcementKind == ReinforcementState.UnderReinforcedBeam)
            {
                outputList.Add(ResultText.dqs(""));
            }
            else if (ReinforcementKind == ReinforcementState.ProperlyReinforcedBeam)
            {
                outputList.Add(ResultText.dqs(""));
            }
            else if (ReinforcementKind == ReinforcementState.OverReinforcedBeam)
            {
                outputList.Add(ResultText.dqs(""));
            }
            outputList.Add(ResultText.dqs("") + MathHelpers.FormatDecimalPlaces(DesignMoment, false) + ResultText.dqs(""));
            return outputList;
        }
        /// <summary>
        /// Section class set by the calculation; UnderReinforcedBeam is also the default value
        /// before any calculation.
        /// </summary>
        public enum ReinforcementState
        {
            UnderReinforcedBeam,
            ProperlyReinforcedBeam,
            OverReinforcedBeam
        }
        /// <summary>
        /// Material pass-throughs read live from Concrete and Steel on each access.
        /// </summary>
        public double UltimateStrain
        {
            get
            {
                return Concrete.UltimateStrain;
            }
        }

        public double ConcreteModulus
        {
            get
            {
                return Concrete.Ec;
            }
        }
        //系数alpha1
        public double alpha1
        {
            get
            {
                return Concrete.Alpha1Factor;
            }
        }

        public double beta1
        {
            get
            {
                return Concrete.Beta1Factor;
            }
        }

        public double SteelModulus
        {
            get
            {
                return Steel.Es;
            }
        }

        public double YieldStrength
        {
            get
            {
                return Steel.fy;
            }
        }

        public double TensileStrength
        {
            get
            {
                return Concrete.TensileStrength;
            }
        }

        /// <summary>
        /// Material objects are created per instance; Steel is the single tension layer.
        /// </summary>
        public ConcreteMaterial Concrete = new ConcreteMaterial();
        public SteelMaterial Steel = new SteelMaterial();
        //梁截面宽度
        public double b = 300;
        /// <summary>
        /// Overall height; the under-reinforced branch uses it directly, and the other branches
        /// work from h0 = OverallDepth − Cover.
        /// </summary>
        public double OverallDepth = 600;
        //近边纵向受拉钢筋合力作用点至截面近边的距离
        public double Cover = 35;
        /// <summary>
        /// Input tension steel area, which drives the ratio check and every branch. The default
        /// gives about 0.74% on the default section.
        /// </summary>
        public double SteelArea = 1256;
        //h0
        public double EffectiveDepth;
        //xb
        public double NeutralAxisRatio;
        //rhob
        public double BalancedRatio;
        //minrhob
        public double MinSteelRatio;
        //检验受拉钢筋配筋率是否满足要求
        public double ReinforcementRatio;
        //type
        public ReinforcementState ReinforcementKind;
        //Mu
        public double DesignMoment;
        //x
        public double x;
        //fs
        public double SteelStress;


    }
}
