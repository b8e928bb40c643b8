/*
 * Designs a rectangular reinforced concrete beam section for combined bending, shear and torsion,
 * and builds text reports from the results. parameterCalculate (or UpdateParameters, which does
 * the same steps) works out geometric ratios and minimum steel percentages from the inputs.
 * calculation (or ExecuteDesign) then runs a doubly reinforced bending design, rescales the loads
 * in place, checks the section size and follows one of four shear–torsion paths. Two of those
 * paths hand the work to a TorsionDesign or a SectionDesign object. The report methods only read
 * the fields a design run leaves behind and test the same branch conditions, so a design run must
 * come first, and only once per set of inputs.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// Implements the BasicClass hooks calculation, parameterCalculate, resultOutput and
    /// simpleResultOutput. Each hook has a virtual twin with a descriptive name (ExecuteDesign,
    /// UpdateParameters, CollectDetailedResults, CollectSimpleResults) that carries the same logic,
    /// so a change to one must be made to its twin as well.
    /// </summary>
    public class ReinforcedBeamDesign : BasicClass
    {
        /// <summary>
        /// Chooses the shear formulas. ConcentratedLoadAction lowers the concrete shear capacity
        /// using the shear span ratio. Any value other than GeneralFlexuralMember switches the
        /// torsion path to the span-dependent reduction factor and shear coefficient. The value is
        /// also passed on to SectionDesign.
        /// </summary>
        public SectionDesign.ShearLoadType LoadType;

        /// <summary>
        /// Read-only pass-throughs to the Concrete object, read at call time, so assigning a new
        /// ConcreteMaterial changes every value below.
        /// </summary>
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
        public double Ec
        {
            get
            {
                return Concrete.Ec;
            }
        }

        public double ConcreteTensileStrength
        {
            get
            {
                return Concrete.TensileStrength;
            }
        }

        public double ConcreteUltimateStrain
        {
            get
            {
                return Concrete.UltimateStrain;
            }
        }

        public double CharacteristicStrength
        {
            get
            {
                return Concrete.CubeStrength;
            }
        }

        public double fc
        {
            get
            {
                return Concrete.fc;
            }
        }

        /// <summary>
        /// Longitudinal bar yield strength. It divides the basic longitudinal percentage and
        /// converts torsion stirrup area into longitudinal area.
        /// </summary>
        public double fy
        {
            get
            {
                return LongitudinalSteel.fy;
            }
        }

        /// <summary>
        /// Reads StirrupSteel.fy, which parameterCalculate lowers to 360 when it is higher, so
        /// after a design run this never exceeds 360.
        /// </summary>
        public double StirrupYieldStrength
        {
            get
            {
                return StirrupSteel.fy;
            }
        }

        /// <summary>
        /// The design methods build the bending, torsion and shear sub-designs from new material
        /// objects constructed from these three fields. Any change made to them after a run,
        /// including the stirrup cap, only reaches those sub-designs on the next run.
        /// </summary>
        public ConcreteMaterial Concrete = new ConcreteMaterial();    ////ConcreteProperty
        public SteelMaterial LongitudinalSteel = new SteelMaterial();    ////ReinforcementProperty
        /// <summary>
        /// This is the object whose fy parameterCalculate overwrites with the cap, so the capped
        /// value persists on the instance.
        /// </summary>
        public SteelMaterial StirrupSteel = new SteelMaterial(0);    ////StirrupProperty

        /// <summary>
        /// Divided by EffectiveDepth to give ShearSpanRatio. It is also passed unchanged to
        /// SectionDesign.
        /// </summary>
        public double ShearSpan = 1000.0;
        /// <summary>
        /// Section width. It is used both as the width in every stress and area formula and as the
        /// short side in the torsion design.
        /// </summary>
        public double Width = 300.0;     ////B
        public double OverallDepth = 500.0;
        public double CoreWidth = 250.0;
        public double CoreHeight = 450.0;
        /// <summary>
        /// Subtracted from OverallDepth to give the effective depth, and used as the tension cover
        /// for bending and as the torsion cover.
        /// </summary>
        public double Cover = 30.0;
        /// <summary>
        /// Used only as the compression-side cover of the bending design.
        /// </summary>
        public double ClearCover = 30.0;
        /// <summary>
        /// Loads are entered unscaled. The design run multiplies moment and torsion by 1,000,000
        /// and shear by 1,000, and also by BasicClass.SafetyFactor, writing the results back into
        /// these same fields. The report divides them back for display.
        /// </summary>
        public double DesignMoment = 60.0;
        public double DesignShear = 100.0;
        public double DesignTorsion = 20.0;
        /// <summary>
        /// Decides the minimum shear stirrup percentage and is passed on to SectionDesign.
        /// </summary>
        public RebarLayer SeismicGrade = RebarLayer.Null;
        /// <summary>
        /// Set by parameterCalculate when the stirrup yield strength is capped. No code here resets
        /// it to false.
        /// </summary>
        public bool YieldStrengthCapped = false;
        /// <summary>
        /// The fields below are results written by the design run. On a fresh instance they stay
        /// zero or null for any path the run did not take.
        /// </summary>
        public double CoreArea;
        public double CorePerimeter;
        public double EffectiveDepth;
        /// <summary>
        /// Null until a design run. The detailed report dereferences it without a check.
        /// </summary>
        public DoublyReinforcedBeam BendingDesign;
        public double ShearSpanRatio;
        /// <summary>
        /// Created only on the path where shear exceeds the concrete capacity but torsion is below
        /// NegligibleTorsionLimit, and the report reads it only on that same path.
        /// </summary>
        public SectionDesign ShearDesign;
        /// <summary>
        /// Torsional section modulus b²/6·(3h−b). With the defaults (300, 500) this is
        /// 90,000/6·1,200 = 18,000,000.
        /// </summary>
        public double SectionModulus;
        public double BendingTensionSteelArea;
        public double BendingCompressionSteelArea;
        /// <summary>
        /// Created only on the path where shear is within the concrete capacity, and read by the
        /// report only there.
        /// </summary>
        public TorsionDesign PureTorsionDesign;
        public double RequiredStirrupArea;
        public double ShearStirrupArea;
        public double ConcreteStrengthFactor;
        public double ShearStressDemand;
        public double ShearStressLimit;
        public double CombinedStressDemand;
        public double ConcreteShearCapacity;
        public double NegligibleTorsionLimit;
        public double TotalSteelArea;
        public double FinalSteelArea;
        public double RequiredTorsionStirrupArea;
        public double TorsionStirrupArea;
        public double TorsionReductionFactor;
        /// <summary>
        /// All five values below are percentages, which is why every formula that uses them divides
        /// by 100.
        /// </summary>
        public double MinimumShearReinforcementPercent;
        public double MinimumReinforcementRatio;
        public double BasicReinforcementPercent;
        public double TorsionStirrupRatio;
        public double TotalSteelPercent;
        /// <summary>
        /// Produces the same lines as resultOutput, in the same order, following the branch the
        /// design run took. It needs a prior design run because it reads BendingDesign and,
        /// depending on the branch, PureTorsionDesign or ShearDesign.
        /// </summary>
        public virtual List<string> CollectDetailedResults()
        {
            List<string> results = new List<string>();

            // The first line is a warning when the stirrup strength was capped.
            if (YieldStrengthCapped) results.Add("II+WZnl2PTM2ME1wYQ==");////[messageBoxSomeSteelExceedingDesignStrength]
            // The factored loads are listed only when the global safety factor is not 1. Dividing
            // by 1,000,000 and 1,000 undoes the scaling, so the figures are the input loads times
            // the safety factor.
            if (!BasicClass.isSafetyFactorEqual1)
            {
                results.Add("" + MathHelpers.RoundTo(DesignMoment / 1000000.0, 1) + "");
                results.Add("" + MathHelpers.RoundTo(DesignTorsion / 1000000.0, 1) + "");
                results.Add("" + MathHelpers.RoundTo(DesignShear / 1000.0, 1) + "rk4=");
                results.Add("");
            }
            results.Add("");////[message_SubsetLabel_ActionForDesign]
            results.Add("" + MathHelpers.RoundTo(BendingDesign.NeutralAxisRatio, 3));
            results.Add("" + MathHelpers.RoundTo(BendingDesign.x, 1) + "qG0=");
            results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.SteelAreaForConcrete, false) + "");
            results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.ConcreteMoment, false) + "");
            results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.CompressionSteelMoment, false) + "");
            results.Add("hHMyPU11Jy8oaG8tYXMnKWZ5PQ==" + MathHelpers.FormatDecimalPlaces(BendingDesign.SteelAreaForCompressionSteel, false) + "");

            // The ratio uses the gross area b·h and compares it with a percentage over 100. When
            // the required area falls below the minimum, both the required and the provided areas
            // are listed; otherwise only the required area is. A required area of 0, for example,
            // always takes the two-line branch.
            if (BendingDesign.RequiredCompressionSteelArea / (Width * OverallDepth) < BendingDesign.MinCompressionSteelRatio / 100.0)
            {
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.RequiredCompressionSteelArea, false) + "");
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.CompressionSteelArea, false) + "");
            }
            else
            {
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.RequiredCompressionSteelArea, false) + "");
            }
            if (BendingDesign.RequiredTensionSteelArea / (Width * OverallDepth) < BendingDesign.MinTensionSteelRatio / 100.0)
            {
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.RequiredTensionSteelArea, false) + "");
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.TensionSteelArea, false) + "");
            }
            else
            {
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.RequiredTensionSteelArea, false) + "");
            }
            results.Add("");

            results.Add("");////[message_SubsetLabel_ShearDesign]
            // Prints h0/b, the ratio that selects the section-size limit. With the defaults this
            // is 470/300 = 1.57.
            results.Add("" + MathHelpers.RoundTo(EffectiveDepth / Width, 2));
            // The section is too small. The report stops here, matching the early return in the
            // design, so none of the later fields were computed.
            if (ShearStressDemand > ShearStressLimit)
            {
                results.Add("" + MathHelpers.RoundTo(ShearStressDemand, 2) + "" + MathHelpers.RoundTo(ShearStressLimit, 2));
                results.Add("");
                return results;
            }

            results.Add("" + MathHelpers.RoundTo(ShearStressDemand, 2) + "" + MathHelpers.RoundTo(ShearStressLimit, 2));
            results.Add("");
            // The same 0.7·ft threshold the design used, so the report follows the path where only
            // minimum reinforcement was set.
            if (CombinedStressDemand <= 0.7 * ConcreteTensileStrength)
            {
                results.Add("" + MathHelpers.RoundToDecimalPlaces(CombinedStressDemand) + "" + MathHelpers.RoundTo(0.7 * ConcreteTensileStrength, 2));
                results.Add("");
                // The three minimum-amount lines show the percentage, the width (and the depth for
                // longitudinal steel) and the resulting area, in the order shear stirrups, torsion
                // stirrups, longitudinal steel.
                results.Add("" + MathHelpers.RoundTo(MinimumShearReinforcementPercent, 2) + "4MOX" + Width + "+A==" + MathHelpers.FormatDecimalPlaces(ShearStirrupArea, false) + "qG0=");
                results.Add("" + MathHelpers.RoundTo(MinimumReinforcementRatio, 2) + "4MOX" + Width + "+A==" + MathHelpers.FormatDecimalPlaces(TorsionStirrupArea, false) + "qG0=");
                results.Add("" + MathHelpers.RoundTo(BasicReinforcementPercent, 2) + "4MOX" + Width + "Bpc=" + OverallDepth + "+A==" + MathHelpers.FormatDecimalPlaces(FinalSteelArea, false) + "");
                return results;
            }
            else
            {
                results.Add("" + MathHelpers.RoundToDecimalPlaces(CombinedStressDemand) + "KryeMC43ZnQ9" + MathHelpers.RoundTo(0.7 * ConcreteTensileStrength, 2));
                results.Add("");
                // Matches the design's pure-torsion path, the only path where PureTorsionDesign
                // exists.
                if (DesignShear <= ConcreteShearCapacity)
                {
                    // The concentrated-load capacity depends on the shear span ratio, so only the
                    // other label prints that ratio.
                    if (LoadType == SectionDesign.ShearLoadType.ConcentratedLoadAction)////concentratedLoadAction
                        results.Add("" + MathHelpers.RoundTo(ConcreteShearCapacity / 1000.0, 1) + "rk4=");
                    else
                        results.Add("" + MathHelpers.RoundTo(ConcreteShearCapacity / 1000.0, 1) + "" + MathHelpers.RoundTo(ShearSpanRatio, 2) + "7A==");
                    results.Add("");////[message_CalculationOfConcreteShearCapacityOfStirrups_CheckConcreteShearCapacity]
                    results.Add("");
                    results.Add("");
                    // Both torques belong to the TorsionDesign object and are on its scale: the
                    // design handed it the torsion after undoing the scaling.
                    if (PureTorsionDesign.AppliedTorsion <= PureTorsionDesign.CrackingTorque)
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.CrackingTorque, false) + "");
                        results.Add("");
                        results.Add("");
                        results.Add("" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.TorsionStirrupArea, false) + "" + MathHelpers.RoundTo(MinimumReinforcementRatio, 2) + "4Ck=");
                        results.Add("II+WQXN0bD3PgXN0bCxtaW7Dl2JoPQ==" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.LongitudinalSteelArea, false) + "" + MathHelpers.RoundTo(BasicReinforcementPercent, 2) + "4Ck=");
                        return results;

                    }
                    else
                    {
                        results.Add("");
                        results.Add("II+WzrY9MS4w");        ////[message_CalculationOfConcreteShearCapacityOfStirrups_AddReinforcementStirrup]
                        if (TorsionStirrupRatio < MinimumReinforcementRatio)
                        {
                            results.Add("" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.StirrupFactor, false) + "");
                            results.Add("" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.TorsionStirrupArea, false) + "" + MathHelpers.RoundTo(MinimumReinforcementRatio, 2) + "4Ck=");
                        }
                        else
                        {
                            results.Add("" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.StirrupFactor, false) + "");
                        }
                        results.Add("");
                        // Compares the torsion longitudinal percentage with the basic percentage,
                        // listing the raised area only when the minimum governs.
                        if (TotalSteelPercent < BasicReinforcementPercent)
                        {
                            results.Add("" + MathHelpers.FormatDecimalPlaces(TotalSteelArea, false) + "");
                            results.Add("" + MathHelpers.FormatDecimalPlaces(FinalSteelArea, false) + "qG3CsijPgXN0bCxtaW49" + MathHelpers.RoundTo(BasicReinforcementPercent, 2) + "4Ck=");
                        }
                        else
                        {
                            results.Add("" + MathHelpers.FormatDecimalPlaces(TotalSteelArea, false) + "");
                        }
                        return results;

                    }
                }
                else if (DesignTorsion <= NegligibleTorsionLimit)
                {
                    // The limit is divided by 1,000,000 so it shows on the same scale as the input
                    // torsion.
                    results.Add("" + MathHelpers.RoundToDecimalPlaces(NegligibleTorsionLimit / 1000000.0) + "");
                    results.Add("");
                    results.Add("");
                    results.Add("");
                    results.Add("");

                    // When SectionDesign reports that the minimum governed, the provided area is
                    // added after the required area and the minimum ratio.
                    if (ShearDesign.ResultMode == SectionDesign.ReinforcementMode.MinimumReinforcement)
                    {
                        results.Add("IL6XQXN2L3M9" + MathHelpers.FormatDecimalPlaces(ShearDesign.RequiredStirrupArea, false) + "");////[message_AppendtoMinimumRebarInOrder_BoundaryMinimumReinforcement]
                        results.Add("" + MathHelpers.RoundTo(ShearDesign.MinStirrupRatio, 3) + "4A==");
                        results.Add("" + MathHelpers.FormatDecimalPlaces(ShearDesign.ProvidedStirrupArea, false) + "qG0=");
                    }
                    else
                    {
                        results.Add("IL6XQXN2L3M9" + MathHelpers.FormatDecimalPlaces(ShearDesign.RequiredStirrupArea, false) + "");////[message_AppendtoMinimumRebarInOrder_BoundaryMinimumReinforcement]
                        results.Add("" + MathHelpers.RoundTo(ShearDesign.MinStirrupRatio, 3) + "4A==");
                    }
                    return results;
                }
                else
                {
                    // The combined shear–torsion path. Every value below comes from the last
                    // branch of the design.
                    if (LoadType == SectionDesign.ShearLoadType.GeneralFlexuralMember)
                        results.Add("");
                    else
                        results.Add("");
                    results.Add("");
                    results.Add("");
                    results.Add("");
                    // The reduction factor as used in the design, after it was clamped to the
                    // range 0.5 to 1.0.
                    results.Add("" + MathHelpers.RoundTo(TorsionReductionFactor, 3));
                    if (LoadType == SectionDesign.ShearLoadType.GeneralFlexuralMember)
                    {
                        results.Add("");
                    }
                    else
                    {
                        results.Add("");
                    }
                    results.Add("");
                    // Repeats the design's minimum-stirrup test, so the minimum line appears
                    // exactly when the design replaced the required area.
                    if (RequiredStirrupArea / Width < MinimumShearReinforcementPercent / 100)
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(RequiredStirrupArea, false) + "" + MathHelpers.RoundTo(MinimumShearReinforcementPercent, 2) + "4MOX" + Width);
                        results.Add("" + MathHelpers.FormatDecimalPlaces(ShearStirrupArea, false) + "qG0=");
                    }
                    else
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(RequiredStirrupArea, false) + "");
                    }

                    // Uses the same percentage comparison as the design. The required torsion area
                    // and the minimum are listed only when the minimum was taken.
                    if (TorsionStirrupRatio < MinimumReinforcementRatio)
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(RequiredTorsionStirrupArea, false) + "" + MathHelpers.RoundTo(MinimumReinforcementRatio, 2) + "4MOX" + Width + "6jI=");
                        results.Add("" + MathHelpers.FormatDecimalPlaces(TorsionStirrupArea, false) + "qG0=");
                    }
                    else
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(TorsionStirrupArea, false) + "");
                    }
                    // When the basic percentage governs, the line shows the computed area beside
                    // the minimum percentage and the b and h it was applied to, followed by the
                    // final area.
                    if (TotalSteelPercent < BasicReinforcementPercent)
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(TotalSteelArea, false) + "" + MathHelpers.RoundTo(BasicReinforcementPercent, 2) + "4MOX" + Width + "Bpc=" + OverallDepth);
                        results.Add("" + MathHelpers.FormatDecimalPlaces(FinalSteelArea, false) + "");
                    }
                    else
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(TotalSteelArea, false) + "");
                    }
                    return results;

                }
            }
        }

        /// <summary>
        /// Computes the same derived values as parameterCalculate, step for step. Neither design
        /// method calls this one.
        /// </summary>
        public virtual void UpdateParameters()
        {
            // Worked example with the defaults: 500 − 30 = 470. The core area is 250·450 = 112,500
            // and the core perimeter is 2·(250+450) = 1,400.
            EffectiveDepth = OverallDepth - Cover;
            CoreArea = CoreWidth * CoreHeight;
            CorePerimeter = 2.0 * (CoreWidth + CoreHeight);
            SectionModulus = Width * Width / 6.0 * (3.0 * OverallDepth - Width);
            // The ratio is clamped to the range 1.5 to 3.0. A 600 span over 470 gives 1.28, raised
            // to 1.5; the default 1000/470 gives 2.13 and is kept.
            ShearSpanRatio = ShearSpan / EffectiveDepth;
            if (ShearSpanRatio < 1.5)
            {
                ShearSpanRatio = 1.5;
            }
            else if (ShearSpanRatio > 3.0)
            {
                ShearSpanRatio = 3.0;
            }
            // The cap writes to StirrupSteel itself, so StirrupYieldStrength, the minimum ratio
            // below and the sub-designs built later all see 360. It must run before the next line,
            // which divides by the capped value.
            if (StirrupYieldStrength > 360.0)
            {
                YieldStrengthCapped = true;
                StirrupSteel.fy = 360.0;
            }
            // Minimum torsion stirrup percentage 28·ft/fyv. For example, with ft 1.43 and fyv 360:
            // 28·1.43/360 = 0.111.
            MinimumReinforcementRatio = 28.0 * ConcreteTensileStrength / StirrupYieldStrength;
            // Basic longitudinal percentage 60·ft/fy·√min(T/(V·b/1000), 2). This runs before the
            // design rescales the loads, so it uses the input values. With the defaults,
            // T/(V·b/1000) = 20/30 = 0.667, its square root is 0.816, and with ft 1.43 and fy 360
            // the result is 0.194. A zero shear with positive torsion makes the quotient infinite,
            // and Math.Min caps it at 2.
            BasicReinforcementPercent = 60.0 * ConcreteTensileStrength / fy * Math.Sqrt(Math.Min(DesignTorsion / (DesignShear * Width / 1000.0), 2.0));
            MinimumShearReinforcementPercent = ConcreteDesignFormulas.GetMinStirrupRatioAlt(SeismicGrade, StirrupYieldStrength, ConcreteTensileStrength);
        }

        /// <summary>
        /// The hook both design methods call first. Its body matches UpdateParameters, and the
        /// values it sets feed every branch of the design.
        /// </summary>
        public override void parameterCalculate()
        {
            EffectiveDepth = OverallDepth - Cover;
            CoreArea = CoreWidth * CoreHeight;
            CorePerimeter = 2.0 * (CoreWidth + CoreHeight);
            SectionModulus = Width * Width / 6.0 * (3.0 * OverallDepth - Width);
            // The clamped ratio drives the concentrated-load capacity, the torsion reduction
            // factor and the shear coefficient.
            ShearSpanRatio = ShearSpan / EffectiveDepth;
            if (ShearSpanRatio < 1.5)
            {
                ShearSpanRatio = 1.5;
            }
            else if (ShearSpanRatio > 3.0)
            {
                ShearSpanRatio = 3.0;
            }
            // Lowers fy on the shared stirrup material and raises the warning flag that the report
            // prints first.
            if (StirrupYieldStrength > 360.0)
            {
                YieldStrengthCapped = true;
                StirrupSteel.fy = 360.0;
            }
            MinimumReinforcementRatio = 28.0 * ConcreteTensileStrength / StirrupYieldStrength;
            // Reads DesignTorsion and DesignShear while they still hold the input values, because
            // the design methods call this before scaling them.
            BasicReinforcementPercent = 60.0 * ConcreteTensileStrength / fy * Math.Sqrt(Math.Min(DesignTorsion / (DesignShear * Width / 1000.0), 2.0));
            MinimumShearReinforcementPercent = ConcreteDesignFormulas.GetMinStirrupRatioAlt(SeismicGrade, StirrupYieldStrength, ConcreteTensileStrength);
        }

        /// <summary>
        /// Runs the full design and writes every result field. The loads are rescaled in place, so
        /// calling this twice on one instance scales them twice. After the size check it takes one
        /// of four paths: minimum reinforcement only, pure torsion with minimum shear stirrups,
        /// shear design with minimum torsion steel, or the combined shear–torsion formulas.
        /// </summary>
        public override void calculation()////DetailCalculate
        {
            parameterCalculate();

            // The bending design is built and run before the loads are rescaled, so it receives
            // DesignMoment as entered.
            BendingDesign = new DoublyReinforcedBeam();
            BendingDesign.Concrete = new ConcreteMaterial(Concrete);
            // The same longitudinal steel is used for both the tension and the compression layers.
            BendingDesign.Steel1 = new SteelMaterial(LongitudinalSteel);
            BendingDesign.Steel2 = new SteelMaterial(LongitudinalSteel);
            BendingDesign.b = Width;
            BendingDesign.OverallDepth = OverallDepth;
            BendingDesign.TensionCover = Cover;
            BendingDesign.CompressionCover = ClearCover;
            BendingDesign.DesignMoment = DesignMoment;
            BendingDesign.calculation();
            BendingTensionSteelArea = BendingDesign.TensionSteelArea;
            BendingCompressionSteelArea = BendingDesign.CompressionSteelArea;

            // From here on, torsion and moment are multiplied by 1,000,000 and shear by 1,000, and
            // all three by the global safety factor. Every stress formula below relies on this
            // scaling.
            DesignTorsion = DesignTorsion * 1000000 * BasicClass.SafetyFactor;
            DesignMoment = DesignMoment * 1000000 * BasicClass.SafetyFactor;
            DesignShear = DesignShear * 1000 * BasicClass.SafetyFactor;
            ConcreteStrengthFactor = ConcreteDesignFormulas.GetConcreteStrengthFactor(CharacteristicStrength);
            // Section-size limit: 0.25·βc·fc at h0/b = 4 and 0.2·βc·fc at h0/b = 6. The
            // interpolation table is given just these two points.
            double limitAtRatio4 = 0.25 * ConcreteStrengthFactor * fc;
            double limitAtRatio6 = 0.2 * ConcreteStrengthFactor * fc;
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 4, 6 });
            table.SetYValuesParams(new double[] { limitAtRatio4, limitAtRatio6 });

            ShearStressLimit = table.Interpolate(EffectiveDepth / Width);

            // Shear stress plus torsion stress, with torsion divided by 0.8. With the defaults and
            // a safety factor of 1: 100,000/300/470 = 0.709, plus 20,000,000/0.8/18,000,000 =
            // 1.389, giving 2.098.
            ShearStressDemand = DesignShear / Width / EffectiveDepth + DesignTorsion / 0.8 / SectionModulus;
            // When the section is too small the method stops, and all later result fields keep
            // whatever they held before.
            if (ShearStressDemand > ShearStressLimit) return;


            // The same sum without the 0.8 divisor. The defaults give 0.709 + 1.111 = 1.820.
            CombinedStressDemand = DesignShear / Width / EffectiveDepth + DesignTorsion / SectionModulus;
            // With ft 1.43 the threshold is 1.001. The defaults exceed it, so they take the else
            // branch.
            if (CombinedStressDemand <= 0.7 * ConcreteTensileStrength)
            {
                FinalSteelArea = BasicReinforcementPercent * Width * OverallDepth / 100.0;
                // The torsion area is halved, consistent with TorsionStirrupRatio, which doubles
                // the area before comparing it with this percentage.
                TorsionStirrupArea = MinimumReinforcementRatio * Width / 100.0 / 2.0;
                ShearStirrupArea = MinimumShearReinforcementPercent * Width / 100.0;
            }
            else
            {

                // Torsion below this limit is treated as negligible. Example:
                // 0.175·1.43·18,000,000 = 4,504,500.
                NegligibleTorsionLimit = 0.175 * ConcreteTensileStrength * SectionModulus;
                // 0.35·ft·b·h0, or for concentrated loads 0.875·ft·b·h0/(λ+1). With ft 1.43 and
                // the defaults, the first gives 70,570.5; the second with λ 2.13 gives about
                // 56,400.
                ConcreteShearCapacity = 0.35 * ConcreteTensileStrength * Width * EffectiveDepth;
                if (LoadType == SectionDesign.ShearLoadType.ConcentratedLoadAction)
                    ConcreteShearCapacity = 0.875 * ConcreteTensileStrength * Width * EffectiveDepth / (ShearSpanRatio + 1);
                // Shear within the concrete capacity: torsion alone is designed, and the shear
                // stirrups are set to the minimum.
                if (DesignShear <= ConcreteShearCapacity)
                {
                    PureTorsionDesign = new TorsionDesign();
                    PureTorsionDesign.ConcreteData = new ConcreteMaterial(Concrete);
                    PureTorsionDesign.Steel = new SteelMaterial(LongitudinalSteel);
                    PureTorsionDesign.Stirrup = new SteelMaterial(StirrupSteel);
                    PureTorsionDesign.ShortSide = Width;
                    PureTorsionDesign.OverallDepth = OverallDepth;
                    PureTorsionDesign.CoreWidth = CoreWidth;
                    PureTorsionDesign.CoreHeight = CoreHeight;
                    PureTorsionDesign.Cover = Cover;
                    // Dividing by 1,000,000 and the safety factor gives TorsionDesign the torsion
                    // as entered. That class applies its own scaling.
                    PureTorsionDesign.AppliedTorsion = DesignTorsion / 1000000.0 / BasicClass.SafetyFactor;
                    PureTorsionDesign.calculation();
                    TorsionStirrupArea = PureTorsionDesign.TorsionStirrupArea;
                    FinalSteelArea = PureTorsionDesign.LongitudinalSteelArea;
                    ShearStirrupArea = MinimumShearReinforcementPercent * Width / 100.0;
                }
                else
                {
                    // Shear exceeds the concrete capacity but torsion is below the limit: shear
                    // stirrups come from SectionDesign, while torsion stirrups and longitudinal
                    // steel stay at their minimum amounts.
                    if (DesignTorsion <= NegligibleTorsionLimit)
                    {
                        ShearDesign = new SectionDesign();
                        ShearDesign.Concrete = new ConcreteMaterial(Concrete);
                        ShearDesign.LongitudinalSteel = new SteelMaterial(LongitudinalSteel);
                        ShearDesign.StirrupSteel = new SteelMaterial(StirrupSteel);
                        ShearDesign.LoadType = LoadType;
                        ShearDesign.ShearSpan = ShearSpan;
                        ShearDesign.Width = Width;
                        ShearDesign.OverallDepth = OverallDepth;
                        ShearDesign.InputEffectiveDepth = EffectiveDepth;
                        ShearDesign.CoverDistance = Cover;
                        ShearDesign.BentBarArea = 0;
                        // The scaling is undone here too, so SectionDesign receives the shear as
                        // entered.
                        ShearDesign.DesignShear = DesignShear / 1000.0 / BasicClass.SafetyFactor;
                        ShearDesign.SeismicLevel = SeismicGrade;
                        ShearDesign.calculation();
                        ShearStirrupArea = ShearDesign.ProvidedStirrupArea;
                        FinalSteelArea = BasicReinforcementPercent * Width * OverallDepth / 100.0;
                        TorsionStirrupArea = MinimumReinforcementRatio * Width / 100.0 / 2.0;

                    }
                    else
                    {
                        // The shear coefficient is 0.7 for general members. For the other load
                        // type it becomes 1.75/(λ+1); for example, 1.75/3.13 = 0.559.
                        double shearCoefficient = 0.7;
                        if (LoadType == SectionDesign.ShearLoadType.GeneralFlexuralMember)
                        {
                            // 1.5/(1 + 0.5·V·Wt/(T·b·h0)). With the defaults:
                            // 0.5·100,000·18,000,000/(20,000,000·141,000) = 0.319, so 1.5/1.319 =
                            // 1.137, which the clamp lowers to 1.0. On this path T exceeds
                            // NegligibleTorsionLimit.
                            TorsionReductionFactor = 1.5 / (1.0 + 0.5 * DesignShear * SectionModulus / (DesignTorsion * Width * EffectiveDepth));

                        }
                        else
                        {
                            TorsionReductionFactor = 1.5 / (1.0 + 0.2 * (ShearSpanRatio + 1.0) * DesignShear * SectionModulus / (DesignTorsion * Width * EffectiveDepth));
                            shearCoefficient = 1.75 / (ShearSpanRatio + 1.0);
                        }
                        // The factor is kept within the range 0.5 to 1.0. The shear formula uses
                        // 1.5 minus it, so concrete shear and torsion resistance trade off against
                        // each other.
                        if (TorsionReductionFactor < 0.5)
                        {
                            TorsionReductionFactor = 0.5;
                        }
                        else if (TorsionReductionFactor > 1.0)
                        {
                            TorsionReductionFactor = 1.0;
                        }
                        // Required shear stirrup area per unit spacing. With the defaults:
                        // (100,000 − 0.5·0.7·1.43·141,000)/360/470 = 29,429.5/169,200 = 0.174. The
                        // result is negative when concrete alone suffices, and the minimum check
                        // then replaces it.
                        RequiredStirrupArea = (DesignShear - (1.5 - TorsionReductionFactor) * shearCoefficient * ConcreteTensileStrength * Width * EffectiveDepth) / StirrupYieldStrength / EffectiveDepth;

                        // Compares Asv/s per unit width with the minimum percentage over 100.
                        if (RequiredStirrupArea / Width < MinimumShearReinforcementPercent / 100)
                        {
                            ShearStirrupArea = MinimumShearReinforcementPercent / 100.0 * Width;
                        }
                        else
                        {
                            ShearStirrupArea = RequiredStirrupArea;
                        }
                        // Torsion stirrup area per leg per unit spacing. With the defaults:
                        // (20,000,000 − 1.0·0.35·1.43·18,000,000)/(1.2·360·112,500) =
                        // 10,991,000/48,600,000 = 0.226.
                        RequiredTorsionStirrupArea = (DesignTorsion - TorsionReductionFactor * 0.35 * ConcreteTensileStrength * SectionModulus) / (1.2 * StirrupYieldStrength * CoreArea);
                        // Converts the area into a percentage over two legs: 2·0.226/300·100 =
                        // 0.151, which exceeds the 0.111 minimum, so 0.226 is kept.
                        TorsionStirrupRatio = 2.0 * RequiredTorsionStirrupArea / Width * 100.0;
                        if (TorsionStirrupRatio < MinimumReinforcementRatio)
                        {
                            TorsionStirrupArea = MinimumReinforcementRatio / 100.0 * Width / 2.0;
                        }
                        else
                        {
                            TorsionStirrupArea = RequiredTorsionStirrupArea;
                        }
                        // Longitudinal torsion steel fyv·Ast1·ucor/fy. With fy 360 this gives
                        // 360·0.226·1,400/360 = 316.7, which is 0.211 percent of 300·500.
                        TotalSteelArea = StirrupYieldStrength * TorsionStirrupArea * CorePerimeter / fy;
                        TotalSteelPercent = TotalSteelArea / Width / OverallDepth * 100.0;
                        // 0.211 exceeds the basic 0.194 from the earlier example, so the computed
                        // area is kept. Below the basic percentage, b·h times that percentage is
                        // used instead.
                        if (TotalSteelPercent < BasicReinforcementPercent)
                            FinalSteelArea = BasicReinforcementPercent * Width * OverallDepth / 100.0;
                        else
                            FinalSteelArea = TotalSteelArea;
                    }

                }
            }
        }

        /// <summary>
        /// Carries out the same design as calculation, with the shear-only and combined paths
        /// written as an else-if chain. It rescales the loads in place in the same way and leaves
        /// the same fields set for the report methods.
        /// </summary>
        public virtual void ExecuteDesign()
        {
            parameterCalculate();

            // As in calculation, bending runs before the loads are scaled and so receives the
            // moment as entered.
            BendingDesign = new DoublyReinforcedBeam();
            BendingDesign.Concrete = new ConcreteMaterial(Concrete);
            BendingDesign.Steel1 = new SteelMaterial(LongitudinalSteel);
            BendingDesign.Steel2 = new SteelMaterial(LongitudinalSteel);
            BendingDesign.b = Width;
            BendingDesign.OverallDepth = OverallDepth;
            BendingDesign.TensionCover = Cover;
            BendingDesign.CompressionCover = ClearCover;
            BendingDesign.DesignMoment = DesignMoment;
            BendingDesign.calculation();
            BendingTensionSteelArea = BendingDesign.TensionSteelArea;
            BendingCompressionSteelArea = BendingDesign.CompressionSteelArea;

            // Scales the loads in place by powers of ten and the safety factor, which the stress
            // checks below require.
            DesignTorsion = DesignTorsion * 1000000 * BasicClass.SafetyFactor;
            DesignMoment = DesignMoment * 1000000 * BasicClass.SafetyFactor;
            DesignShear = DesignShear * 1000 * BasicClass.SafetyFactor;
            ConcreteStrengthFactor = ConcreteDesignFormulas.GetConcreteStrengthFactor(CharacteristicStrength);
            double limitAtRatio4 = 0.25 * ConcreteStrengthFactor * fc;
            double limitAtRatio6 = 0.2 * ConcreteStrengthFactor * fc;
            InterpolationTable table = new InterpolationTable(2);
            table.SetXValues(new double[] { 4, 6 });
            table.SetYValuesParams(new double[] { limitAtRatio4, limitAtRatio6 });

            // The limit comes from the two-point table, keyed on h0/b.
            ShearStressLimit = table.Interpolate(EffectiveDepth / Width);

            ShearStressDemand = DesignShear / Width / EffectiveDepth + DesignTorsion / 0.8 / SectionModulus;
            // Stops when the section is too small, leaving the later fields untouched.
            if (ShearStressDemand > ShearStressLimit) return;

            CombinedStressDemand = DesignShear / Width / EffectiveDepth + DesignTorsion / SectionModulus;
            // Low combined stress: only minimum amounts are set, and no sub-design is created.
            if (CombinedStressDemand <= 0.7 * ConcreteTensileStrength)
            {
                FinalSteelArea = BasicReinforcementPercent * Width * OverallDepth / 100.0;
                TorsionStirrupArea = MinimumReinforcementRatio * Width / 100.0 / 2.0;
                ShearStirrupArea = MinimumShearReinforcementPercent * Width / 100.0;
            }
            else
            {
                // The negligible-torsion limit and the concrete shear capacity are computed only
                // here, so they stay zero on the two earlier exits.
                NegligibleTorsionLimit = 0.175 * ConcreteTensileStrength * SectionModulus;
                ConcreteShearCapacity = 0.35 * ConcreteTensileStrength * Width * EffectiveDepth;
                if (LoadType == SectionDesign.ShearLoadType.ConcentratedLoadAction)
                    ConcreteShearCapacity = 0.875 * ConcreteTensileStrength * Width * EffectiveDepth / (ShearSpanRatio + 1);
                // Pure-torsion path. The TorsionDesign receives the torsion unscaled, by dividing
                // out the factors applied above.
                if (DesignShear <= ConcreteShearCapacity)
                {
                    PureTorsionDesign = new TorsionDesign();
                    PureTorsionDesign.ConcreteData = new ConcreteMaterial(Concrete);
                    PureTorsionDesign.Steel = new SteelMaterial(LongitudinalSteel);
                    PureTorsionDesign.Stirrup = new SteelMaterial(StirrupSteel);
                    PureTorsionDesign.ShortSide = Width;
                    PureTorsionDesign.OverallDepth = OverallDepth;
                    PureTorsionDesign.CoreWidth = CoreWidth;
                    PureTorsionDesign.CoreHeight = CoreHeight;
                    PureTorsionDesign.Cover = Cover;
                    PureTorsionDesign.AppliedTorsion = DesignTorsion / 1000000.0 / BasicClass.SafetyFactor;
                    PureTorsionDesign.calculation();
                    TorsionStirrupArea = PureTorsionDesign.TorsionStirrupArea;
                    FinalSteelArea = PureTorsionDesign.LongitudinalSteelArea;
                    ShearStirrupArea = MinimumShearReinforcementPercent * Width / 100.0;
                }
                else if (DesignTorsion <= NegligibleTorsionLimit)
                {
                    ShearDesign = new SectionDesign();
                    ShearDesign.Concrete = new ConcreteMaterial(Concrete);
                    ShearDesign.LongitudinalSteel = new SteelMaterial(LongitudinalSteel);
                    ShearDesign.StirrupSteel = new SteelMaterial(StirrupSteel);
                    ShearDesign.LoadType = LoadType;
                    ShearDesign.ShearSpan = ShearSpan;
                    ShearDesign.Width = Width;
                    ShearDesign.OverallDepth = OverallDepth;
                    ShearDesign.InputEffectiveDepth = EffectiveDepth;
                    ShearDesign.CoverDistance = Cover;
                    ShearDesign.BentBarArea = 0;
                    ShearDesign.DesignShear = DesignShear / 1000.0 / BasicClass.SafetyFactor;
                    ShearDesign.SeismicLevel = SeismicGrade;
                    ShearDesign.calculation();
                    ShearStirrupArea = ShearDesign.ProvidedStirrupArea;
                    FinalSteelArea = BasicReinforcementPercent * Width * OverallDepth / 100.0;
                    TorsionStirrupArea = MinimumReinforcementRatio * Width / 100.0 / 2.0;
                }
                else
                {
                    // Combined path: the reduction factor and shear coefficient depend on the load
                    // type, and the factor is clamped to the range 0.5 to 1.0.
                    double shearCoefficient = 0.7;
                    if (LoadType == SectionDesign.ShearLoadType.GeneralFlexuralMember)
                    {
                        TorsionReductionFactor = 1.5 / (1.0 + 0.5 * DesignShear * SectionModulus / (DesignTorsion * Width * EffectiveDepth));
                    }
                    else
                    {
                        TorsionReductionFactor = 1.5 / (1.0 + 0.2 * (ShearSpanRatio + 1.0) * DesignShear * SectionModulus / (DesignTorsion * Width * EffectiveDepth));
                        shearCoefficient = 1.75 / (ShearSpanRatio + 1.0);
                    }
                    if (TorsionReductionFactor < 0.5)
                    {
                        TorsionReductionFactor = 0.5;
                    }
                    else if (TorsionReductionFactor > 1.0)
                    {
                        TorsionReductionFactor = 1.0;
                    }
                    // Subtracts the concrete share, reduced by (1.5 − factor), from the shear and
                    // divides by fyv·h0.
                    RequiredStirrupArea = (DesignShear - (1.5 - TorsionReductionFactor) * shearCoefficient * ConcreteTensileStrength * Width * EffectiveDepth) / StirrupYieldStrength / EffectiveDepth;

                    if (RequiredStirrupArea / Width < MinimumShearReinforcementPercent / 100)
                    {
                        ShearStirrupArea = MinimumShearReinforcementPercent / 100.0 * Width;
                    }
                    else
                    {
                        ShearStirrupArea = RequiredStirrupArea;
                    }
                    // Subtracts the torsion resisted by concrete, factor·0.35·ft·Wt, and divides
                    // by 1.2·fyv·Acor.
                    RequiredTorsionStirrupArea = (DesignTorsion - TorsionReductionFactor * 0.35 * ConcreteTensileStrength * SectionModulus) / (1.2 * StirrupYieldStrength * CoreArea);
                    TorsionStirrupRatio = 2.0 * RequiredTorsionStirrupArea / Width * 100.0;
                    if (TorsionStirrupRatio < MinimumReinforcementRatio)
                    {
                        TorsionStirrupArea = MinimumReinforcementRatio / 100.0 * Width / 2.0;
                    }
                    else
                    {
                        TorsionStirrupArea = RequiredTorsionStirrupArea;
                    }
                    // The longitudinal torsion steel follows from the chosen stirrup area and the
                    // core perimeter, and is then raised to the basic percentage when it falls
                    // below it.
                    TotalSteelArea = StirrupYieldStrength * TorsionStirrupArea * CorePerimeter / fy;
                    TotalSteelPercent = TotalSteelArea / Width / OverallDepth * 100.0;
                    if (TotalSteelPercent < BasicReinforcementPercent)
                        FinalSteelArea = BasicReinforcementPercent * Width * OverallDepth / 100.0;
                    else
                        FinalSteelArea = TotalSteelArea;
                }
            }
        }

        /// <summary>
        /// Gives the same four entries as simpleResultOutput: tension area, compression area, then
        /// two more lines. Those are placeholders when the section is too small, and the stirrup
        /// areas and longitudinal area otherwise.
        /// </summary>
        public virtual List<string> CollectSimpleResults()
        {
            List<string> results = new List<string>();
            results.Add("" + MathHelpers.FormatDecimalPlaces(BendingTensionSteelArea, false) + "");
            results.Add("" + MathHelpers.FormatDecimalPlaces(BendingCompressionSteelArea, false) + "");
            // The same size test as the design, so the stirrup and longitudinal fields are only
            // read when the design computed them.
            if (ShearStressDemand > ShearStressLimit)
            {
                results.Add("");
                results.Add("");
                return results;
            }
            else
            {
                results.Add("" + MathHelpers.FormatDecimalPlaces(ShearStirrupArea, false) + "" + MathHelpers.FormatDecimalPlaces(TorsionStirrupArea, false) + "");
                results.Add("" + MathHelpers.FormatDecimalPlaces(FinalSteelArea, false) + "");
                return results;
            }
        }

        /// <summary>
        /// Short summary, always four entries. The first two come from the bending design, which
        /// runs before the size check and so is always available.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> results = new List<string>();
            results.Add("" + MathHelpers.FormatDecimalPlaces(BendingTensionSteelArea, false) + "");
            results.Add("" + MathHelpers.FormatDecimalPlaces(BendingCompressionSteelArea, false) + "");
            if (ShearStressDemand > ShearStressLimit)
            {
                results.Add("");
                results.Add("");
                return results;
            }
            else
            {
                // Shear and torsion stirrup areas share one line, and the longitudinal torsion
                // area follows on the next.
                results.Add("" + MathHelpers.FormatDecimalPlaces(ShearStirrupArea, false) + "" + MathHelpers.FormatDecimalPlaces(TorsionStirrupArea, false) + "");
                results.Add("" + MathHelpers.FormatDecimalPlaces(FinalSteelArea, false) + "");
                return results;
            }
        }

        /// <summary>
        /// Detailed report for the BasicClass hook, matching CollectDetailedResults line for line.
        /// It branches on the same conditions the design used, so each section appears only when
        /// its values were computed.
        /// </summary>
        public override List<string> resultOutput()////DetailOutcome
        {
            List<string> results = new List<string>();

            // The capped-strength warning comes before any other line.
            if (YieldStrengthCapped) results.Add("II+WZnl2PTM2ME1wYQ==");////[messageBoxSomeSteelExceedingDesignStrength]
            // The loads shown here are the rescaled values divided back, so they show the input
            // times the safety factor.
            if (!BasicClass.isSafetyFactorEqual1)
            {
                results.Add("" + MathHelpers.RoundTo(DesignMoment / 1000000.0, 1) + "");
                results.Add("" + MathHelpers.RoundTo(DesignTorsion / 1000000.0, 1) + "");
                results.Add("" + MathHelpers.RoundTo(DesignShear / 1000.0, 1) + "rk4=");
                results.Add("");
            }
            results.Add("");////[message_SubsetLabel_ActionForDesign]
            results.Add("" + MathHelpers.RoundTo(BendingDesign.NeutralAxisRatio, 3));
            results.Add("" + MathHelpers.RoundTo(BendingDesign.x, 1) + "qG0=");
            results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.SteelAreaForConcrete, false) + "");
            results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.ConcreteMoment, false) + "");
            results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.CompressionSteelMoment, false) + "");
            results.Add("hHMyPU11Jy8oaG8tYXMnKWZ5PQ==" + MathHelpers.FormatDecimalPlaces(BendingDesign.SteelAreaForCompressionSteel, false) + "");

            // Required compression steel over gross area, against the minimum percentage. The
            // provided area appears only when the minimum governed.
            if (BendingDesign.RequiredCompressionSteelArea / (Width * OverallDepth) < BendingDesign.MinCompressionSteelRatio / 100.0)
            {
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.RequiredCompressionSteelArea, false) + "");
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.CompressionSteelArea, false) + "");
            }
            else
            {
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.RequiredCompressionSteelArea, false) + "");
            }
            // The same test for tension steel, listing the provided area only when the minimum
            // governed.
            if (BendingDesign.RequiredTensionSteelArea / (Width * OverallDepth) < BendingDesign.MinTensionSteelRatio / 100.0)
            {
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.RequiredTensionSteelArea, false) + "");
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.TensionSteelArea, false) + "");
            }
            else
            {
                results.Add("" + MathHelpers.FormatDecimalPlaces(BendingDesign.RequiredTensionSteelArea, false) + "");
            }
            results.Add("");

            results.Add("");////[message_SubsetLabel_ShearDesign]
            results.Add("" + MathHelpers.RoundTo(EffectiveDepth / Width, 2));
            // Early exit matching the design's size check. The later result fields were never set
            // on this path.
            if (ShearStressDemand > ShearStressLimit)
            {
                results.Add("" + MathHelpers.RoundTo(ShearStressDemand, 2) + "" + MathHelpers.RoundTo(ShearStressLimit, 2));
                results.Add("");
                return results;
            }

            results.Add("" + MathHelpers.RoundTo(ShearStressDemand, 2) + "" + MathHelpers.RoundTo(ShearStressLimit, 2));
            results.Add("");
            // Low combined stress: only the three minimum amounts were set, and they are listed
            // with their percentages.
            if (CombinedStressDemand <= 0.7 * ConcreteTensileStrength)
            {
                results.Add("" + MathHelpers.RoundToDecimalPlaces(CombinedStressDemand) + "" + MathHelpers.RoundTo(0.7 * ConcreteTensileStrength, 2));
                results.Add("");
                results.Add("" + MathHelpers.RoundTo(MinimumShearReinforcementPercent, 2) + "4MOX" + Width + "+A==" + MathHelpers.FormatDecimalPlaces(ShearStirrupArea, false) + "qG0=");
                results.Add("" + MathHelpers.RoundTo(MinimumReinforcementRatio, 2) + "4MOX" + Width + "+A==" + MathHelpers.FormatDecimalPlaces(TorsionStirrupArea, false) + "qG0=");
                results.Add("" + MathHelpers.RoundTo(BasicReinforcementPercent, 2) + "4MOX" + Width + "Bpc=" + OverallDepth + "+A==" + MathHelpers.FormatDecimalPlaces(FinalSteelArea, false) + "");
                return results;
            }
            else
            {
                results.Add("" + MathHelpers.RoundToDecimalPlaces(CombinedStressDemand) + "KryeMC43ZnQ9" + MathHelpers.RoundTo(0.7 * ConcreteTensileStrength, 2));
                results.Add("");
                // Pure-torsion path. The cracking-torque test below reads values computed inside
                // PureTorsionDesign.
                if (DesignShear <= ConcreteShearCapacity)
                {
                    if (LoadType == SectionDesign.ShearLoadType.ConcentratedLoadAction)////concentratedLoadAction
                        results.Add("" + MathHelpers.RoundTo(ConcreteShearCapacity / 1000.0, 1) + "rk4=");
                    else
                        results.Add("" + MathHelpers.RoundTo(ConcreteShearCapacity / 1000.0, 1) + "" + MathHelpers.RoundTo(ShearSpanRatio, 2) + "7A==");
                    results.Add("");////[message_CalculationOfConcreteShearCapacityOfStirrups_CheckConcreteShearCapacity]
                    results.Add("");
                    results.Add("");
                    // When torsion stays below the cracking torque, the listed amounts are the
                    // minimum stirrups and longitudinal steel from the torsion design.
                    if (PureTorsionDesign.AppliedTorsion <= PureTorsionDesign.CrackingTorque)
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.CrackingTorque, false) + "");
                        results.Add("");
                        results.Add("");
                        results.Add("" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.TorsionStirrupArea, false) + "" + MathHelpers.RoundTo(MinimumReinforcementRatio, 2) + "4Ck=");
                        results.Add("II+WQXN0bD3PgXN0bCxtaW7Dl2JoPQ==" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.LongitudinalSteelArea, false) + "" + MathHelpers.RoundTo(BasicReinforcementPercent, 2) + "4Ck=");
                        return results;

                    }
                    else
                    {
                        results.Add("");
                        results.Add("II+WzrY9MS4w");        ////[message_CalculationOfConcreteShearCapacityOfStirrups_AddReinforcementStirrup]
                        if (TorsionStirrupRatio < MinimumReinforcementRatio)
                        {
                            results.Add("" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.StirrupFactor, false) + "");
                            results.Add("" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.TorsionStirrupArea, false) + "" + MathHelpers.RoundTo(MinimumReinforcementRatio, 2) + "4Ck=");
                        }
                        else
                        {
                            results.Add("" + MathHelpers.FormatDecimalPlaces(PureTorsionDesign.StirrupFactor, false) + "");
                        }
                        results.Add("");
                        // When the basic percentage governs, the raised area is listed together
                        // with that percentage.
                        if (TotalSteelPercent < BasicReinforcementPercent)
                        {
                            results.Add("" + MathHelpers.FormatDecimalPlaces(TotalSteelArea, false) + "");
                            results.Add("" + MathHelpers.FormatDecimalPlaces(FinalSteelArea, false) + "qG3CsijPgXN0bCxtaW49" + MathHelpers.RoundTo(BasicReinforcementPercent, 2) + "4Ck=");
                        }
                        else
                        {
                            results.Add("" + MathHelpers.FormatDecimalPlaces(TotalSteelArea, false) + "");
                        }
                        return results;

                    }
                }
                else if (DesignTorsion <= NegligibleTorsionLimit)
                {
                    results.Add("" + MathHelpers.RoundToDecimalPlaces(NegligibleTorsionLimit / 1000000.0) + "");
                    results.Add("");
                    results.Add("");
                    results.Add("");
                    results.Add("");

                    // The provided area is listed only when SectionDesign reports that the minimum
                    // governed.
                    if (ShearDesign.ResultMode == SectionDesign.ReinforcementMode.MinimumReinforcement)
                    {
                        results.Add("IL6XQXN2L3M9" + MathHelpers.FormatDecimalPlaces(ShearDesign.RequiredStirrupArea, false) + "");////[message_AppendtoMinimumRebarInOrder_BoundaryMinimumReinforcement]
                        results.Add("" + MathHelpers.RoundTo(ShearDesign.MinStirrupRatio, 3) + "4A==");
                        results.Add("" + MathHelpers.FormatDecimalPlaces(ShearDesign.ProvidedStirrupArea, false) + "qG0=");
                    }
                    else
                    {
                        results.Add("IL6XQXN2L3M9" + MathHelpers.FormatDecimalPlaces(ShearDesign.RequiredStirrupArea, false) + "");////[message_AppendtoMinimumRebarInOrder_BoundaryMinimumReinforcement]
                        results.Add("" + MathHelpers.RoundTo(ShearDesign.MinStirrupRatio, 3) + "4A==");
                    }
                    return results;
                }
                else
                {
                    // Combined path. The labels depend on the load type, as the reduction factor
                    // formula did.
                    if (LoadType == SectionDesign.ShearLoadType.GeneralFlexuralMember)
                        results.Add("");
                    else
                        results.Add("");
                    results.Add("");
                    results.Add("");
                    results.Add("");
                    results.Add("" + MathHelpers.RoundTo(TorsionReductionFactor, 3));
                    if (LoadType == SectionDesign.ShearLoadType.GeneralFlexuralMember)
                    {
                        results.Add("");
                    }
                    else
                    {
                        results.Add("");
                    }
                    results.Add("");
                    // Repeats the design's minimum-stirrup test to decide whether the minimum and
                    // the width used are shown.
                    if (RequiredStirrupArea / Width < MinimumShearReinforcementPercent / 100)
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(RequiredStirrupArea, false) + "" + MathHelpers.RoundTo(MinimumShearReinforcementPercent, 2) + "4MOX" + Width);
                        results.Add("" + MathHelpers.FormatDecimalPlaces(ShearStirrupArea, false) + "qG0=");
                    }
                    else
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(RequiredStirrupArea, false) + "");
                    }

                    // When the torsion stirrup percentage is below the minimum, the required area,
                    // the minimum percentage and the adopted area are listed.
                    if (TorsionStirrupRatio < MinimumReinforcementRatio)
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(RequiredTorsionStirrupArea, false) + "" + MathHelpers.RoundTo(MinimumReinforcementRatio, 2) + "4MOX" + Width + "6jI=");
                        results.Add("" + MathHelpers.FormatDecimalPlaces(TorsionStirrupArea, false) + "qG0=");
                    }
                    else
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(TorsionStirrupArea, false) + "");
                    }

                    // Lists the longitudinal area, adding the basic percentage, b, h and the
                    // raised area when the minimum governed.
                    if (TotalSteelPercent < BasicReinforcementPercent)
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(TotalSteelArea, false) + "" + MathHelpers.RoundTo(BasicReinforcementPercent, 2) + "4MOX" + Width + "Bpc=" + OverallDepth);
                        results.Add("" + MathHelpers.FormatDecimalPlaces(FinalSteelArea, false) + "");
                    }
                    else
                    {
                        results.Add("" + MathHelpers.FormatDecimalPlaces(TotalSteelArea, false) + "");
                    }

                    return results;

                }
            }
        }
    }
}
