/*
 * Designs the longitudinal steel of a rectangular, eccentrically loaded concrete column with the
 * usual design formulas (balanced depth, accidental eccentricity, moment amplification), and then
 * writes the results as text lines. A parameter step (parameterCalculate or RecalculateParameters)
 * rescales the inputs in place and derives the effective depth, the balanced depth ratio, the
 * eccentricities and the minimum steel ratios. calculation or RunCalculation then picks the large-
 * or small-eccentricity branch and solves a quadratic or a cubic for the compression depth; the
 * private Solve helpers handle fallbacks between branches and record the path taken in
 * EccentricityState. Every step writes public fields that the report methods read later, so a
 * report only makes sense after a calculation on the same object. A last axial-capacity check
 * through BondedSection can replace the state with AxialCompression.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 偏心受压柱配筋计算
    /// </summary>
    public class EccentricColumnDesign2 : BasicClass
    {
        /// <summary>
        /// 柱子类型
        /// </summary>
        public enum ColumnKind
        {
            /// <summary>
            /// 框架柱
            /// </summary>
            BentStructureColumn,
            /// <summary>
            /// With this kind the parameter step skips the slenderness switch and uses the entered
            /// LoadAmplifier directly: DesignDistance is MomentEccentricity plus MinEccentricity,
            /// and ResultantArm multiplies DesignDistance by LoadAmplifier. The large/small test in
            /// the calculation and in the reports also uses DesignDistance times LoadAmplifier.
            /// </summary>
            UserDefine1,
            /// <summary>
            /// With slenderness on, this kind sets M to the entered LoadAmplifier times
            /// LargerEndMoment, with no curvature or end-moment factor. M is then still raised to
            /// at least LargerEndMoment, as for the other kinds.
            /// </summary>
            UserDefine2,
            /// <summary>
            /// 其他偏压柱
            /// </summary>
            Others

        }

        /// <summary>
        /// 配筋计算方式
        /// </summary>
        public enum CalculationMode
        {
            /// <summary>
            /// Mode1 fixes the compression depth at the balanced value NeutralAxisRatio ×
            /// EffectiveDepth and solves both steel areas from it. Mode2 treats the entered
            /// RequiredCompressionSteelArea as the compression steel provided, floors it at the
            /// minimum and solves a quadratic for the depth.
            /// </summary>
            Mode1, Mode2

        }

        /// <summary>
        /// 偏心受压柱截面配筋类型
        /// </summary>
        public enum EccentricityCase
        {
            /// <summary>
            /// 大偏心受压，非对称配筋
            /// </summary>
            LargeEccentricity,
            /// <summary>
            /// 大偏心受压，受压钢筋按最小配筋率取值
            /// </summary>
            LargeEccentricityToMode2,
            /// <summary>
            /// 大偏心受压变小偏心受压
            /// </summary>
            LargeToMode2ToSmallEccentricity,
            /// <summary>
            /// 小偏心受压
            /// </summary>
            SmallEccentricity,
            /// <summary>
            /// 小偏心受压变大偏心受压
            /// </summary>
            SmallToLargeEccentricity,
            /// <summary>
            /// 无法配筋
            /// </summary>
            NoSolution,
            /// <summary>
            /// 轴压柱
            /// </summary>
            AxialCompression

        }

        /// <summary>
        /// Balanced relative compression depth β1/(1 + fy1/(e_cu·Es1)), set by the parameter step.
        /// Depths up to NeutralAxisRatio × EffectiveDepth are treated as large eccentricity and
        /// deeper ones as small. Example: β1 = 0.8, fy1 = 360, e_cu = 0.0033 and Es1 = 200000 give
        /// 0.8/(1 + 0.545) ≈ 0.518.
        /// </summary>
        public double NeutralAxisRatio;

        /// <summary>
        /// Equals 0.5·fc·A/AxialForce, capped at 1. It is only computed for BentStructureColumn and
        /// Others with slenderness on; otherwise it keeps whatever value it had, and only those two
        /// kinds print it.
        /// </summary>
        public double CurvatureCorrectionFactor;

        /// <summary>
        /// SectionDepth minus CoverDistance, the depth from the compressed face to the tension
        /// steel centroid. With the defaults this is 500 − 40 = 460.
        /// </summary>
        public double EffectiveDepth;

        /// <summary>
        /// Gross section area, SectionWidth × SectionDepth. Every ratio in the class is an area
        /// divided by A times 100, so ratios are in percent and compare directly with PrimaryLimit
        /// and SecondaryLimit. The defaults give 300 × 500 = 150000.
        /// </summary>
        public double A;

        /// <summary>
        /// Lever arm of the axial force about the tension steel: DesignDistance + SectionDepth/2 −
        /// CoverDistance. UserDefine1 first multiplies DesignDistance by LoadAmplifier. AxialForce
        /// × ResultantArm is the moment in every equilibrium equation. With the defaults: 720 + 250
        /// − 40 = 930.
        /// </summary>
        public double ResultantArm;

        /// <summary>
        /// Only set for the Others kind: 0.7 + 0.3·SmallerEndMoment/LargerEndMoment, never below
        /// 0.7.
        /// </summary>
        public double MomentFactor;

        /// <summary>
        /// Minimum tension steel ratio in percent, from ConcreteDesignFormulas for fy1 and the
        /// concrete tensile strength. A computed tension area below PrimaryLimit/100 × A is
        /// replaced by that area.
        /// </summary>
        public double PrimaryLimit;

        /// <summary>
        /// Minimum compression steel ratio in percent, from the same formula with fy2. A
        /// compression area below SecondaryLimit/100 × A is raised to it.
        /// </summary>
        public double SecondaryLimit;

        /// <summary>
        /// Path the last calculation took; the report methods branch on it. Before any calculation
        /// it holds LargeEccentricity, the first enum member.
        /// </summary>
        public EccentricityCase EccentricityState;

        /// <summary>
        /// Created at the end of a calculation that does not return early. Every early return
        /// leaves NoSolution, and the reports return before reading this field in that state.
        /// </summary>
        private BondedSection bondedSection;

        /// <summary>
        /// Tension steel area the equations require, before any minimum floor. In the small branch
        /// it is first seeded with the larger of the minimum area and ReverseFailureArea, and that
        /// value then enters the cubic as the known tension area.
        /// </summary>
        public double RequiredTensionSteelArea;

        /// <summary>
        /// Adopted tension steel area. In most paths it is the larger of RequiredTensionSteelArea
        /// and PrimaryLimit/100 × A. Together with Area2 it forms the steel area of the axial
        /// capacity check.
        /// </summary>
        public double Area1;

        /// <summary>
        /// Adopted compression steel area, floored at SecondaryLimit/100 × A wherever it is set.
        /// </summary>
        public double Area2;

        /// <summary>
        /// Tension-side area that stops the far face from failing first under small eccentricity:
        /// (N·e′ − α1·fc·b·h·(h0′ − h/2)) / (fy1·(h0′ − CoverDistance)). Here e′ = h/2 −
        /// (MomentEccentricity − MinEccentricity) − SteelCover and h0′ = h − SteelCover. A negative
        /// value means the minimum area governs.
        /// </summary>
        public double ReverseFailureArea;

        public double AuxValue;

        /// <summary>
        /// Concrete compression depth from the quadratic or cubic solver, or the balanced depth in
        /// Mode1. The reports print it and compare it with 2·SteelCover.
        /// </summary>
        public double CompressionDepth;

        /// <summary>
        /// Depth used in the equilibrium equations. It equals CompressionDepth unless the
        /// large-eccentricity solve finds a depth under 2·SteelCover; then it is fixed at
        /// 2·SteelCover.
        /// </summary>
        public double x;

        public double OffsetValue;

        /// <summary>
        /// RequiredTensionSteelArea/A × 100, in percent, compared with PrimaryLimit.
        /// </summary>
        public double Ratio1;

        /// <summary>
        /// RequiredCompressionSteelArea/A × 100, in percent, compared with SecondaryLimit.
        /// </summary>
        public double Ratio2;

        /// <summary>
        /// Arm of the axial force about the compression steel: DesignDistance − SectionDepth/2 +
        /// SteelCover. It is used only when the depth is below 2·SteelCover, taking moments there
        /// so the concrete term drops out. With the defaults: 720 − 250 + 40 = 510.
        /// </summary>
        public double ReducedArm;

        /// <summary>
        /// Selects how the parameter step builds the design moment M and which slenderness lines
        /// the reports print.
        /// </summary>
        public ColumnKind Kind = ColumnKind.Others;

        /// <summary>
        /// Selects the large-eccentricity method (balanced depth versus entered compression steel);
        /// it also steers the fallback helpers and the reports.
        /// </summary>
        public CalculationMode DesignMode = CalculationMode.Mode1;

        /// <summary>
        /// Source of fc, alpha1, beta1, e_cu, Ec and the tensile strength. BondedSection receives a
        /// new ConcreteMaterial built from it.
        /// </summary>
        public ConcreteMaterial ConcreteMaterial = new ConcreteMaterial();

        /// <summary>
        /// 受拉钢筋
        /// </summary>
        public SteelMaterial PrimarySteel = new SteelMaterial();


        /// <summary>
        /// 受压钢筋
        /// </summary>
        public SteelMaterial SecondarySteel = new SteelMaterial();

        /// <summary>
        /// 构件计算长度
        /// </summary>
        public double EffectiveLength = 1;

        /// <summary>
        /// 构件截面宽度
        /// </summary>
        public double SectionWidth = 300;

        /// <summary>
        /// 构件截面长度
        /// </summary>
        public double SectionDepth = 500;

        /// <summary>
        /// 受拉侧钢筋合力点至近边缘距离
        /// </summary>
        public double CoverDistance = 40;

        /// <summary>
        /// 受压侧钢筋合力点至近边缘距离
        /// </summary>
        public double SteelCover = 40;

        /// <summary>
        /// 构件所承受的轴力
        /// </summary>
        public double AxialForce = 400;

        /// <summary>
        /// 构件另一端弯矩
        /// </summary>
        public double SmallerEndMoment = 100;

        /// <summary>
        /// 构件所承受端弯矩
        /// </summary>
        public double LargerEndMoment = 280;

        /// <summary>
        /// When true and Kind is not UserDefine1, the parameter step scales both end moments,
        /// builds the amplified moment M and replaces MomentEccentricity with M/AxialForce. When
        /// false, the entered MomentEccentricity is used as the first-order eccentricity.
        /// </summary>
        public bool ConsiderSlenderness = true;

        /// <summary>
        /// 偏心距
        /// </summary>
        public double MomentEccentricity = 700;

        /// <summary>
        /// k值
        /// </summary>
        public double LoadAmplifier = 1;

        /// <summary>
        /// 受压钢筋面积
        /// </summary>
        public double RequiredCompressionSteelArea = 616;

        /// <summary>
        /// M值
        /// </summary>
        public double M = 10;

        /// <summary>
        /// 初始偏心距
        /// </summary>
        public double DesignDistance = 1;

        /// <summary>
        /// 附加偏心矩
        /// </summary>
        public double MinEccentricity = 1;


        /// <summary>
        /// All inputs take their field initializer values here; callers overwrite them before
        /// running a calculation.
        /// </summary>
        public EccentricColumnDesign2()
        {

        }

        /// <summary>
        /// Concrete stress-block factor from ConcreteMaterial; it multiplies fc in every concrete
        /// force term α1·fc·b·x.
        /// </summary>
        public double alpha1
        {
            get
            {
                return ConcreteMaterial.Alpha1Factor;
            }
        }

        /// <summary>
        /// Writes the small-eccentricity results: the reverse-failure area, the adopted tension
        /// area, the compression depth and the required compression area. It is called for small
        /// results reached from the large branch, namely the LargeToMode2ToSmallEccentricity state
        /// and the Mode2 SmallEccentricity state. The list is extended in place; the ref parameter
        /// is never reassigned.
        /// </summary>
        private void AppendSmallEccentricityReport(ref List<string> lines)
        {
            lines.Add(ResultText.dqj(""));
            lines.Add(ResultText.dqj(""));
            lines.Add(ResultText.dqj(""));
            // Prints ReverseFailureArea as computed, even when it is negative or smaller than the
            // minimum; the next line shows Area1, the value actually adopted.
            lines.Add(ResultText.dqj("I76X5YiwQXPiiaU=") + MathHelpers.FormatDecimalPlaces(ReverseFailureArea, false) + ResultText.dqj(""));
            lines.Add(ResultText.dqj("JIi05Y+WQXM9") + MathHelpers.FormatDecimalPlaces(Area1, false) + ResultText.dqj(""));
            lines.Add(ResultText.dqj(""));
            lines.Add(ResultText.dqj(""));
            lines.Add(ResultText.dqj(""));
            // The cubic solver's depth, rounded by RoundToDecimalPlaces rather than formatted like
            // the other areas.
            lines.Add(ResultText.dqj("Lqej5b6XeD0=") + MathHelpers.RoundToDecimalPlaces(CompressionDepth).ToString() + ResultText.dqj(""));
            // Ratio in percent. For example, 616/150000 × 100 ≈ 0.41, which is then compared with
            // SecondaryLimit.
            double compressionRatio = RequiredCompressionSteelArea / A * 100;
            // Below the minimum ratio, both the required area and the floored Area2 are printed.
            // At or above it, the required area is the adopted one and stands alone.
            if (compressionRatio < SecondaryLimit)
            {
                lines.Add(ResultText.dqj("Lqej5b6XQXMnPQ==") + MathHelpers.RoundToDecimalPlaces(RequiredCompressionSteelArea).ToString() + ResultText.dqj(""));
                lines.Add(ResultText.dqj("") + MathHelpers.RoundToDecimalPlaces(Area2).ToString() + ResultText.dqj(""));
            }
            else lines.Add(ResultText.dqj("Lqej5b6XQXMnPQ==") + MathHelpers.RoundToDecimalPlaces(RequiredCompressionSteelArea).ToString() + ResultText.dqj(""));
        }

        /// <summary>
        /// Writes the path on which the compression steel was set to the minimum ratio and the
        /// depth was then solved from the quadratic. If that solve went deeper than balanced and
        /// continued into the small branch, the small report is appended instead.
        /// </summary>
        private void AppendMinimumCompressionSteelReport(ref List<string> lines)
        {
            // This state is set inside SolveWithMinimumCompressionSteel just before it calls
            // SolveSmallEccentricity, so the small-branch fields are the current ones.
            if (EccentricityState == EccentricityCase.LargeToMode2ToSmallEccentricity)
            {
                lines.Add(ResultText.dqi(""));
                lines.Add(ResultText.dqi(""));
                AppendSmallEccentricityReport(ref lines);
            }
            else
            {
                lines.Add(ResultText.dqi(""));
                lines.Add(ResultText.dqi(""));
                lines.Add(ResultText.dqi("wqej5b6XeD0=") + MathHelpers.FormatDecimalPlaces(CompressionDepth, false) + ResultText.dqi(""));
                string suffix = "";
                // When the depth is under 2·SteelCover, the solver used x = 2·SteelCover and
                // ReducedArm, so those two values are listed and the suffix names the formula that
                // gave the tension area.
                if (CompressionDepth < 2 * SteelCover)
                {
                    lines.Add(ResultText.dqi("zr2GeDwyYXMn"));
                    lines.Add(ResultText.dqi("") + MathHelpers.FormatDecimalPlaces(x, false) + ResultText.dqi("R20="));
                    lines.Add(ResultText.dqi("") + MathHelpers.FormatDecimalPlaces(ReducedArm, false) + ResultText.dqi("R20="));
                    suffix = ResultText.dqi("");
                }
                else suffix = ResultText.dqi("");
                // Decides whether a second line with the floored Area1 is needed, that is, whether
                // the minimum ratio governed the tension steel.
                double tensionRatio = RequiredTensionSteelArea / A * 100;
                if (tensionRatio < PrimaryLimit)
                {
                    lines.Add(ResultText.dqi("yIi0QXM9") + suffix + ResultText.dqi("Fw==") + MathHelpers.RoundToDecimalPlaces(RequiredTensionSteelArea).ToString() + ResultText.dqi(""));
                    lines.Add(ResultText.dqi("") + MathHelpers.FormatDecimalPlaces(Area1, false) + ResultText.dqi(""));
                }
                else lines.Add(ResultText.dqi("yIi0QXM9") + suffix + ResultText.dqi("Fw==") + MathHelpers.RoundToDecimalPlaces(RequiredTensionSteelArea).ToString() + ResultText.dqi(""));
            }
        }

        /// <summary>
        /// 受压侧钢筋的弹性模量
        /// </summary>
        public double Es2
        {
            // Elastic modulus of the compression-side steel, taken from SecondarySteel; the
            // calculations in this class do not read it.
            get
            {
                return SecondarySteel.Es;
            }
        }

        /// <summary>
        /// 受压侧的钢筋强度
        /// </summary>
        public double fy2
        {
            get
            {
                return SecondarySteel.fy;
            }
        }

        /// <summary>
        /// 受拉侧钢筋的弹性模量
        /// </summary>
        public double Es1
        {
            get
            {
                // Elastic modulus of the tension steel; with e_cu it sets NeutralAxisRatio and the
                // steel-stress term of the small-eccentricity cubic.
                return PrimarySteel.Es;
            }
        }

        /// <summary>
        /// 受拉侧的钢筋强度
        /// </summary>
        public double fy1
        {
            get
            {
                return PrimarySteel.fy;
            }
        }

        /// <summary>
        /// Stress-block depth factor from ConcreteMaterial; it appears in NeutralAxisRatio and in
        /// the constant term of the cubic.
        /// </summary>
        public double beta1
        {
            get
            {
                return ConcreteMaterial.Beta1Factor;
            }
        }

        /// <summary>
        /// 大偏心受压变小偏心受压
        /// </summary>
        private void SolveSmallEccentricity()
        {
            // Small-eccentricity solve reached from the large branch when the quadratic gave a
            // depth beyond balanced. It seeds the tension steel with the minimum area; for
            // example, a PrimaryLimit of 0.2 with A = 150000 gives 300.
            RequiredTensionSteelArea = PrimaryLimit / 100 * A;
            // e′ is the eccentricity about the compression steel, taken from the first-order
            // eccentricity without the accidental part. With the defaults it is 250 − (700 − 20) −
            // 40 = −470, so N·e′ is negative and the minimum area governs.
            double compressionArm = SectionDepth / 2 - (MomentEccentricity - MinEccentricity) - SteelCover;
            // Depth from the tension-side face to the compression steel (h0′ in the
            // reverse-failure formula).
            double farDepth = SectionDepth - SteelCover;
            ReverseFailureArea = (AxialForce * compressionArm - alpha1 * this.fc * SectionWidth * SectionDepth * (farDepth - SectionDepth / 2)) / fy1 / (farDepth - CoverDistance);
            // The chained assignment updates both fields, so the cubic below uses the adopted
            // tension area and not just the minimum.
            if (RequiredTensionSteelArea >= ReverseFailureArea) Area1 = RequiredTensionSteelArea;
            else Area1 = RequiredTensionSteelArea = ReverseFailureArea;
            // The cubic comes from force and moment equilibrium with tension steel stress σs =
            // Es1·e_cu·(β1·h0/x − 1). Eliminating the compression steel force gives a·x³ + b·x² +
            // c·x + d = 0, with a = α1·fc·b/(2(h0 − a′)) and b = α1·fc·b·(1 − h0/(h0 − a′)). fy2
            // does not appear in it.
            double cubicA = alpha1 * this.fc * SectionWidth / 2 / (EffectiveDepth - SteelCover);
            double cubicB = alpha1 * this.fc * SectionWidth * (1 - EffectiveDepth / (EffectiveDepth - SteelCover));
            // The linear coefficient collects the moment term N·e/(h0 − a′), the steel stiffness
            // term Es1·e_cu·As and the axial force; the constant term below carries β1·h0·As.
            double cubicC = AxialForce * ResultantArm / (EffectiveDepth - SteelCover) + Es1 * e_cu * RequiredTensionSteelArea - AxialForce;
            double cubicD = -Es1 * e_cu * beta1 * EffectiveDepth * RequiredTensionSteelArea;
            // A null result from the solver means no real root and ends the solve as NoSolution.
            // Otherwise the first positive root, in the order the solver returns them, is taken as
            // the depth.
            double[] roots = MathHelpers.SolveCubicRoots(cubicA, cubicB, cubicC, cubicD);
            if (roots == null)
            {
                EccentricityState = EccentricityCase.NoSolution;
            }
            else
            {
                bool found = false;
                for (int i = 0; i < roots.Length; i++)
                {
                    if (roots[i] > 0)
                    {
                        CompressionDepth = roots[i];
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    EccentricityState = EccentricityCase.NoSolution;
                }
                else
                {
                    // Only a depth beyond the balanced value fits the small-eccentricity
                    // assumption. A depth at or below balanced ends as NoSolution here, and no
                    // branch switch follows, so neither fallback helper calls the other.
                    if (CompressionDepth / EffectiveDepth > NeutralAxisRatio)
                    {
                        x = CompressionDepth;
                        // The compression steel comes from moments about the tension steel, N·e =
                        // α1·fc·b·x·(h0 − x/2) + fy2·As′·(h0 − a′), solved for As′. A negative
                        // result simply falls under the minimum floor below.
                        RequiredCompressionSteelArea = (AxialForce * ResultantArm - alpha1 * this.fc * SectionWidth * x * (EffectiveDepth - x / 2)) / (EffectiveDepth - SteelCover) / fy2;
                        Ratio2 = RequiredCompressionSteelArea / A * 100;
                        // Floors the adopted compression steel at the minimum ratio while keeping
                        // the raw requirement for the report.
                        if (Ratio2 < SecondaryLimit) Area2 = SecondaryLimit / 100 * A;
                        else Area2 = RequiredCompressionSteelArea;
                    }
                    else
                    {
                        EccentricityState = EccentricityCase.NoSolution;
                    }
                }
            }
        }

        /// <summary>
        /// 钢筋混凝土结构的混凝土强度
        /// </summary>
        public double fc
        {
            get
            {
                return ConcreteMaterial.fc;
            }
        }

        /// <summary>
        /// 混凝土的极限拉伸力
        /// </summary>
        public double TensileStrength
        {
            get
            {
                // Concrete tensile strength; with fy1 or fy2 it sets the minimum steel ratios
                // through ConcreteDesignFormulas.
                return ConcreteMaterial.TensileStrength;
            }
        }

        /// <summary>
        /// 混凝土极限压应变
        /// </summary>
        public double e_cu
        {
            get
            {
                // Ultimate compressive strain of the concrete; it appears in NeutralAxisRatio and
                // in the tension steel stress of the cubic.
                return ConcreteMaterial.UltimateStrain;
            }
        }

        /// <summary>
        /// Builds the detailed report from fields left by the last calculation. It prints the
        /// parameter lines first (chosen by Kind and ConsiderSlenderness), then the balanced ratio.
        /// It stops early for NoSolution or AxialCompression, and otherwise reruns the eccentricity
        /// test and branches on EccentricityState and DesignMode. It ends with the axial capacity
        /// from bondedSection.
        /// </summary>
        public override List<string>
       resultOutput()
        {
            List<string> lines = new List<string>();
            // MinEccentricity rounded to one decimal; for a 500 deep section this prints 20.
            lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(MinEccentricity, 1).ToString() + ResultText.dqg("AW0="));
            // Mirrors the parameter step: the slenderness lines appear only when amplification was
            // applied, that is, slenderness is on and the kind is not UserDefine1.
            if (ConsiderSlenderness && !(Kind == ColumnKind.UserDefine1))
            {
                switch (Kind)
                {
                    case ColumnKind.BentStructureColumn:
                        // Uses the scaled moment and force, so the ratio is an eccentricity in
                        // section length units; with the defaults 2.8e8/4e5 = 700.
                        lines.Add(ResultText.dqg("CTA9TTIvTmN1PQ==") + MathHelpers.RoundTo(LargerEndMoment / AxialForce, 1).ToString() + ResultText.dqg("AW0="));
                        lines.Add(ResultText.dqg("CWk9ZTArZWE9") + MathHelpers.RoundTo(LargerEndMoment / AxialForce + MinEccentricity, 1).ToString() + ResultText.dqg("AW0="));
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(CurvatureCorrectionFactor, 3).ToString());
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(LoadAmplifier, 3).ToString());
                        // Dividing by 1,000,000 undoes the moment scaling of the parameter step,
                        // so a 2.8e8 value prints as 280.
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(M / 1000000, 1).ToString() + ResultText.dqg("B07Ct20="));
                        break;
                    case ColumnKind.Others:
                        // Others is the only kind that computes MomentFactor, so only it prints
                        // that value.
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(MomentFactor, 3).ToString());
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(CurvatureCorrectionFactor, 3).ToString());
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(LoadAmplifier, 3).ToString());
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(M / 1000000, 1).ToString() + ResultText.dqg("B07Ct20="));
                        break;
                    case ColumnKind.UserDefine2:
                        // UserDefine2 prints just the resulting moment, because its amplifier is
                        // an input and no curvature factor is computed for it.
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(M / 1000000, 1).ToString() + ResultText.dqg("B07Ct20="));
                        break;
                }
                // MomentEccentricity here is M/AxialForce, set in the parameter step, not the
                // value the caller entered.
                lines.Add(ResultText.dqg("CTA9TS9OY3U9") + MathHelpers.RoundTo(MomentEccentricity, 1).ToString() + ResultText.dqg("AW0="));
                lines.Add(ResultText.dqg("CWk9ZTArZWE9") + MathHelpers.RoundTo(DesignDistance, 1).ToString() + ResultText.dqg("AW0="));
                lines.Add(ResultText.dqg("joi0ZT1laStoLzItYXM9") + MathHelpers.RoundTo(ResultantArm, 1).ToString() + ResultText.dqg("AW0="));
            }
            else
            {
                // Without amplification, only the design eccentricity and the lever arm to the
                // tension steel are listed.
                lines.Add(ResultText.dqg("CWk9ZTArZWE9") + MathHelpers.RoundTo(DesignDistance, 1).ToString() + ResultText.dqg("AW0="));
                lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(ResultantArm, 1).ToString() + ResultText.dqg("AW0="));
            }
            lines.Add("");
            // Balanced ratio to three decimals, e.g. 0.518, the limit against which the depth
            // ratios were judged.
            lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(NeutralAxisRatio, 3).ToString());
            lines.Add("");
            // NoSolution returns before any line reads bondedSection, which an early-returning
            // calculation never builds.
            if (EccentricityState == EccentricityCase.NoSolution)
            {
                lines.Add(ResultText.dqg("ipeg5rOV5rGC6Kej6K+l5oiq6Z2iCuivt+ajgOafpeaVsOaNruWQjumHjeaWsOi+k+WFpQ=="));
                return lines;
            }
            else if (EccentricityState == EccentricityCase.AxialCompression)
            {
                // The axial capacity check failed, so only the capacity and a closing line are
                // written.
                lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(bondedSection.DesignCapacity, false) + ResultText.dqg(""));
                lines.Add(ResultText.dqg(""));
                return lines;
            }
            // Repeats the calculation's large/small test from the stored fields. The answer only
            // matches the calculation if DesignDistance, LoadAmplifier and EffectiveDepth have not
            // changed since. With the defaults, 720 > 0.3 × 460 = 138.
            double eccentricity = DesignDistance;
            if (Kind == ColumnKind.UserDefine1) eccentricity = DesignDistance * LoadAmplifier;
            if (eccentricity > 0.3 * EffectiveDepth)
            {
                lines.Add(ResultText.dqg(""));
                // The two sub-states that floored the compression steel are checked before
                // DesignMode, because both can arise in Mode1.
                if (EccentricityState == EccentricityCase.LargeEccentricityToMode2)
                {
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg("joi05Y+WQXMnPXAnbWluw5dBPQ==") + MathHelpers.FormatDecimalPlaces(Area2, false) + ResultText.dqg(""));
                    lines.Add("");
                    AppendMinimumCompressionSteelReport(ref lines);
                }
                else if (EccentricityState == EccentricityCase.LargeToMode2ToSmallEccentricity)
                {
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg("joi05Y+WQXMnPXAnbWluw5dBPQ==") + MathHelpers.FormatDecimalPlaces(Area2, false) + ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    AppendSmallEccentricityReport(ref lines);
                }
                else if (DesignMode == CalculationMode.Mode1)
                {
                    lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(CompressionDepth, false) + ResultText.dqg("AW0="));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    // Both ratios in percent, recomputed from the required areas rather than read
                    // from Ratio1 and Ratio2.
                    double tensionRatio = RequiredTensionSteelArea / A * 100;
                    double compressionRatio = RequiredCompressionSteelArea / A * 100;
                    if (compressionRatio >= SecondaryLimit)
                    {
                        lines.Add(ResultText.dqg("hKej5b6XQXMnPQ==") + MathHelpers.FormatDecimalPlaces(RequiredCompressionSteelArea, false) + ResultText.dqg("AW3CsuKJpXAnbWluw5dB"));
                        if (tensionRatio >= PrimaryLimit)
                        {
                            lines.Add(ResultText.dqg("hKej5b6XQXM9") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqg(""));
                        }
                        else
                        {
                            lines.Add(ResultText.dqg("hKej5b6XQXM9") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqg(""));
                            lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(PrimaryLimit, 2).ToString() + ResultText.dqg("ScOXQT0=") + MathHelpers.RoundToDecimalPlaces(Area1).ToString() + ResultText.dqg("AW3Csg=="));
                        }
                    }
                }
                else if (DesignMode == CalculationMode.Mode2)
                {
                    if (EccentricityState == EccentricityCase.SmallEccentricity)
                    {
                        lines.Add(ResultText.dqg(""));
                        lines.Add(ResultText.dqg(""));
                        AppendSmallEccentricityReport(ref lines);
                    }
                    else
                    {
                        // In Mode2, RequiredCompressionSteelArea is the entered area, so this line
                        // reports that it was raised to the minimum before the quadratic was
                        // solved.
                        if (RequiredCompressionSteelArea / A * 100 < SecondaryLimit)
                        {
                            lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(RequiredCompressionSteelArea / A * 100, 2).ToString() + ResultText.dqg("Se+8nHAnbWluPQ==") + MathHelpers.RoundTo(SecondaryLimit, 2).ToString() + ResultText.dqg("SQ=="));
                            lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(Area2, false) + ResultText.dqg("AW3Csg=="));
                        }
                        lines.Add(ResultText.dqg(""));
                        lines.Add(ResultText.dqg(""));
                        lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(CompressionDepth, false) + ResultText.dqg(""));
                        string suffix = "";
                        // Same 2·SteelCover test as the solver; when it holds, the substituted x
                        // and ReducedArm are listed and the suffix names that formula.
                        if (CompressionDepth < 2 * SteelCover)
                        {
                            lines.Add(ResultText.dqg("iL2GeDwyYXMn"));
                            lines.Add(ResultText.dqg("joi05Y+WeD0yYXMnPQ==") + MathHelpers.FormatDecimalPlaces(x, false) + ResultText.dqg("AW0="));
                            lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(ReducedArm, false) + ResultText.dqg("AW0="));
                            suffix = ResultText.dqg("");
                        }
                        else suffix = ResultText.dqg("");
                        // The tension ratio decides whether the floored Area1 line follows the
                        // required area.
                        double tensionRatio = RequiredTensionSteelArea / A * 100;
                        if (tensionRatio < PrimaryLimit)
                        {
                            lines.Add(ResultText.dqg("joi0QXM9") + suffix + ResultText.dqg("UQ==") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqg(""));
                            lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(Area1, false) + ResultText.dqg("AW3Csg=="));
                        }
                        else lines.Add(ResultText.dqg("joi0QXM9") + suffix + ResultText.dqg("UQ==") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqg(""));
                    }
                }
            }
            else
            {
                // The cubic gave a depth at or below balanced, so SolveLargeEccentricity produced
                // the values and its own report is appended.
                if (EccentricityState == EccentricityCase.SmallToLargeEccentricity)
                {
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    lines.Add("");
                    AppendLargeEccentricityReport(ref lines);
                }
                else
                {
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    // Direct small path: the reverse-failure area, the adopted tension area, the
                    // cubic depth, then the compression area with its minimum check.
                    lines.Add(ResultText.dqg("ib6X5YiwQXPiiaU=") + MathHelpers.FormatDecimalPlaces(ReverseFailureArea, false) + ResultText.dqg("AW3Csg=="));
                    lines.Add(ResultText.dqg("joi05Y+WQXM9") + MathHelpers.FormatDecimalPlaces(Area1, false) + ResultText.dqg("AW3Csg=="));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg("") + MathHelpers.RoundToDecimalPlaces(CompressionDepth).ToString() + ResultText.dqg(""));
                    // Percent ratio of the required compression area; below SecondaryLimit the
                    // floored Area2 is printed as well.
                    double compressionRatio = RequiredCompressionSteelArea / A * 100;
                    if (compressionRatio < SecondaryLimit)
                    {
                        lines.Add(ResultText.dqg("hKej5b6XQXMnPQ==") + MathHelpers.RoundToDecimalPlaces(RequiredCompressionSteelArea).ToString() + ResultText.dqg(""));
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundToDecimalPlaces(Area2).ToString() + ResultText.dqg("AW3Csg=="));
                    }
                    else lines.Add(ResultText.dqg("hKej5b6XQXMnPQ==") + MathHelpers.RoundToDecimalPlaces(RequiredCompressionSteelArea).ToString() + ResultText.dqg(""));
                }
            }
            // Closing capacity line. isSafetyFactorEqual1, from the base class, selects which of
            // the two lines is written.
            lines.Add("");
            if (isSafetyFactorEqual1) lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(bondedSection.DesignCapacity, false) + ResultText.dqg("B04="));
            else lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(bondedSection.DesignCapacity, false) + ResultText.dqg("B04="));
            lines.Add(ResultText.dqg(""));
            return lines;
        }

        /// <summary>
        /// 小偏心受压变大偏心受压
        /// </summary>
        private void SolveLargeEccentricity()
        {
            // Large-eccentricity solve reached from the small branch when the cubic depth was not
            // beyond balanced. In Mode1 it repeats the balanced-depth design. If the compression
            // ratio is below the minimum, only Area2 is set, and Area1 and x keep the values from
            // the small branch.
            if (DesignMode == CalculationMode.Mode1)
            {
                CompressionDepth = NeutralAxisRatio * EffectiveDepth;
                // Moment about the tension steel at the balanced depth gives As′. With the
                // defaults the depth is about 0.518 × 460 ≈ 238.
                RequiredCompressionSteelArea = (AxialForce * ResultantArm - alpha1 * this.fc * SectionWidth * CompressionDepth * (EffectiveDepth - 0.5 * CompressionDepth)) / fy2 / (EffectiveDepth - SteelCover);
                // Horizontal force equilibrium then gives As: (α1·fc·b·x + fy2·As′ − N)/fy1.
                RequiredTensionSteelArea = (alpha1 * this.fc * SectionWidth * CompressionDepth + fy2 * RequiredCompressionSteelArea - AxialForce) / fy1;
                Ratio1 = RequiredTensionSteelArea / A * 100;
                Ratio2 = RequiredCompressionSteelArea / A * 100;
                if (Ratio2 >= SecondaryLimit)
                {
                    Area2 = RequiredCompressionSteelArea;
                    if (Ratio1 >= PrimaryLimit)
                    {
                        Area1 = RequiredTensionSteelArea;
                    }
                    else
                    {
                        Area1 = PrimaryLimit * A / 100;
                    }
                    x = CompressionDepth;
                }
                else
                {
                    Area2 = SecondaryLimit * A / 100;
                }
            }
            else
            {
                // Mode2 starts from the entered compression steel, raised to the minimum, as in
                // the main calculation.
                if (RequiredCompressionSteelArea / A * 100 < SecondaryLimit)
                {
                    Area2 = SecondaryLimit * A / 100;
                }
                else
                {
                    Area2 = RequiredCompressionSteelArea;
                }
                // With As′ known, moments about the tension steel give 0.5·α1·fc·b·x² −
                // α1·fc·b·h0·x + (N·e − fy2·As′·(h0 − a′)) = 0.
                double quadA = 0.5 * alpha1 * this.fc * SectionWidth;
                double quadB = -alpha1 * this.fc * SectionWidth * EffectiveDepth;
                double quadC = AxialForce * ResultantArm - fy2 * Area2 * (EffectiveDepth - SteelCover);
                double[] roots = MathHelpers.SolveQuadraticRoots(quadA, quadB, quadC);
                if (roots == null)
                {
                    EccentricityState = EccentricityCase.NoSolution;
                }
                else
                {
                    bool found = false;
                    for (int i = 0; i < roots.Length; i++)
                    {
                        // Only roots in (0, NeutralAxisRatio·EffectiveDepth] are accepted, so this
                        // fallback never sends the solve back to the small branch; no such root
                        // means NoSolution.
                        if (roots[i] > 0 && roots[i] <= NeutralAxisRatio * EffectiveDepth)
                        {
                            CompressionDepth = roots[i];
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        EccentricityState = EccentricityCase.NoSolution;
                    }
                    else
                    {
                        if (CompressionDepth / EffectiveDepth <= NeutralAxisRatio)
                        {
                            // At or beyond 2·SteelCover the compression steel is taken as yielded
                            // and the force equation gives As. Below that, moments about the
                            // compression steel are used instead.
                            if (CompressionDepth >= 2 * SteelCover)
                            {
                                x = CompressionDepth;
                                RequiredTensionSteelArea = (alpha1 * this.fc * SectionWidth * x + fy2 * Area2 - AxialForce) / fy1;
                            }
                            else
                            {
                                x = 2 * SteelCover;
                                // e′ = ei − h/2 + a′. With the defaults: 720 − 250 + 40 = 510.
                                ReducedArm = DesignDistance - SectionDepth * 0.5 + SteelCover;
                                // Moments about the compression steel give N·e′ = fy1·As·(h0 −
                                // a′), so the concrete term drops out.
                                RequiredTensionSteelArea = AxialForce * ReducedArm / fy1 / (EffectiveDepth - SteelCover);
                            }
                            Ratio1 = RequiredTensionSteelArea / A * 100;
                            // Floors the adopted tension steel at the minimum ratio.
                            if (Ratio1 < PrimaryLimit) Area1 = PrimaryLimit / 100 * A;
                            else Area1 = RequiredTensionSteelArea;
                        }
                        else
                        {
                            EccentricityState = EccentricityCase.NoSolution;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 大偏心受压，受压钢筋按最小配筋率
        /// </summary>
        private void SolveWithMinimumCompressionSteel()
        {
            // The caller has already set Area2 to the minimum; this check only raises it again if
            // it is below the ratio.
            if (Area2 / A * 100 < SecondaryLimit)
            {
                Area2 = SecondaryLimit * A / 100;
            }
            // Same quadratic as the Mode2 solve, with Area2 as the known compression steel.
            double quadA = 0.5 * alpha1 * this.fc * SectionWidth;
            double quadB = -alpha1 * this.fc * SectionWidth * EffectiveDepth;
            double quadC = AxialForce * ResultantArm - fy2 * Area2 * (EffectiveDepth - SteelCover);
            double[] roots = MathHelpers.SolveQuadraticRoots(quadA, quadB, quadC);
            if (roots == null)
            {
                EccentricityState = EccentricityCase.NoSolution;
            }
            else
            {
                bool found = false;
                for (int i = 0; i < roots.Length; i++)
                {
                    // Accepts only depths up to balanced. The first root in solver order that lies
                    // in (0, NeutralAxisRatio·EffectiveDepth] wins.
                    if (roots[i] > 0 && roots[i] <= NeutralAxisRatio * EffectiveDepth)
                    {
                        CompressionDepth = roots[i];
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    EccentricityState = EccentricityCase.NoSolution;
                }
                else
                {
                    if (CompressionDepth / EffectiveDepth <= NeutralAxisRatio)
                    {
                        // Uses a strict comparison, so a depth exactly equal to 2·SteelCover takes
                        // the x = 2·SteelCover formula here. The Mode2 path uses ≥ and treats that
                        // case the other way.
                        if (CompressionDepth > 2 * SteelCover)
                        {
                            x = CompressionDepth;
                            RequiredTensionSteelArea = (alpha1 * this.fc * SectionWidth * x + fy2 * Area2 - AxialForce) / fy1;
                        }
                        else
                        {
                            x = 2 * SteelCover;
                            ReducedArm = DesignDistance - SectionDepth * 0.5 + SteelCover;
                            RequiredTensionSteelArea = AxialForce * ReducedArm / fy1 / (EffectiveDepth - SteelCover);
                        }
                        // Tension steel ratio in percent, floored at PrimaryLimit.
                        Ratio1 = RequiredTensionSteelArea / A * 100;
                        if (Ratio1 < PrimaryLimit) Area1 = PrimaryLimit / 100 * A;
                        else Area1 = RequiredTensionSteelArea;
                    }
                    else
                    {
                        // Marks the path as starting large, passing through minimum compression
                        // steel and ending small; it then runs the small-eccentricity solve, which
                        // overwrites the tension area, the depth and Area2.
                        EccentricityState = EccentricityCase.LargeToMode2ToSmallEccentricity;
                        SolveSmallEccentricity();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the large-eccentricity results reached through SmallToLargeEccentricity. Mode1
        /// lists the balanced depth and both required areas, each with its minimum-ratio line when
        /// it applies. Mode2 lists the raised compression steel, the quadratic depth, the
        /// 2·SteelCover substitution and the tension area.
        /// </summary>
        private void AppendLargeEccentricityReport(ref List<string> lines)
        {
            if (DesignMode == CalculationMode.Mode1)
            {
                lines.Add(ResultText.dqh("") + MathHelpers.FormatDecimalPlaces(CompressionDepth, false) + ResultText.dqh("iW0="));
                lines.Add(ResultText.dqh(""));
                lines.Add(ResultText.dqh(""));
                // Both ratios in percent; each is compared with its own limit to decide whether a
                // floored-area line is added.
                double tensionRatio = RequiredTensionSteelArea / A * 100;
                double compressionRatio = RequiredCompressionSteelArea / A * 100;
                if (compressionRatio >= SecondaryLimit)
                {
                    lines.Add(ResultText.dqh("DKej5b6XQXMnPQ==") + MathHelpers.FormatDecimalPlaces(RequiredCompressionSteelArea, false) + ResultText.dqh(""));
                }
                else
                {
                    // Below SecondaryLimit the required compression area is followed by the
                    // floored Area2 line.
                    lines.Add(ResultText.dqh("DKej5b6XQXMnPQ==") + MathHelpers.FormatDecimalPlaces(RequiredCompressionSteelArea, false) + ResultText.dqh(""));
                    lines.Add(ResultText.dqh("Boi0QXMnPXAnbWluw5dBPQ==") + MathHelpers.FormatDecimalPlaces(Area2, false) + ResultText.dqh(""));
                }
                if (tensionRatio >= PrimaryLimit)
                {
                    lines.Add(ResultText.dqh("DKej5b6XQXM9") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqh(""));
                }
                else
                {
                    lines.Add(ResultText.dqh("DKej5b6XQXM9") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqh(""));
                    lines.Add(ResultText.dqh("") + MathHelpers.RoundTo(PrimaryLimit, 2).ToString() + ResultText.dqh("wcOXQT0=") + MathHelpers.RoundToDecimalPlaces(Area1).ToString() + ResultText.dqh(""));
                }
            }
            else if (DesignMode == CalculationMode.Mode2)
            {
                // In Mode2 the comparison uses the entered compression area, matching the floor
                // applied before the quadratic.
                if (RequiredCompressionSteelArea / A * 100 < SecondaryLimit)
                {
                    lines.Add(ResultText.dqh("") + MathHelpers.RoundTo(RequiredCompressionSteelArea / A * 100, 2).ToString() + ResultText.dqh("we+8nHAnbWluPQ==") + MathHelpers.RoundTo(SecondaryLimit, 2).ToString() + ResultText.dqh("wQ=="));
                    lines.Add(ResultText.dqh("") + MathHelpers.RoundToDecimalPlaces(Area2).ToString() + ResultText.dqh(""));
                }
                lines.Add(ResultText.dqh(""));
                lines.Add(ResultText.dqh(""));
                lines.Add(ResultText.dqh("") + MathHelpers.FormatDecimalPlaces(CompressionDepth, false) + ResultText.dqh(""));
                string suffix = "";
                // When the depth is under 2·SteelCover, the x and ReducedArm values used by the
                // fallback solver are reported.
                if (CompressionDepth < 2 * SteelCover)
                {
                    lines.Add(ResultText.dqh("AL2GeDwyYXMn"));
                    lines.Add(ResultText.dqh("Boi05Y+WeD0yYXMnPQ==") + MathHelpers.FormatDecimalPlaces(x, false) + ResultText.dqh("iW0="));
                    lines.Add(ResultText.dqh("") + MathHelpers.FormatDecimalPlaces(ReducedArm, false) + ResultText.dqh("iW0="));
                    suffix = ResultText.dqh("");
                }
                else suffix = ResultText.dqh("");
                // Whether the tension ratio met PrimaryLimit decides if Area1 is printed
                // separately from the required area.
                double tensionRatio = RequiredTensionSteelArea / A * 100;
                if (tensionRatio < PrimaryLimit)
                {
                    lines.Add(ResultText.dqh("Boi0QXM9") + suffix + ResultText.dqh("7j0=") + MathHelpers.RoundToDecimalPlaces(RequiredTensionSteelArea).ToString() + ResultText.dqh(""));
                    lines.Add(ResultText.dqh("") + MathHelpers.FormatDecimalPlaces(Area1, false) + ResultText.dqh(""));
                }
                else lines.Add(ResultText.dqh("Boi0QXM9") + suffix + ResultText.dqh("7j0=") + MathHelpers.RoundToDecimalPlaces(RequiredTensionSteelArea).ToString() + ResultText.dqh(""));
            }
        }

        /// <summary>
        /// Runs the full design with the same steps as calculation: parameters, the large/small
        /// split, solving and fallbacks, then the axial capacity check. It calls
        /// parameterCalculate, so the inputs are scaled in place; running it twice on one object
        /// scales them twice.
        /// </summary>
        public virtual void RunCalculation()
        {
            parameterCalculate();
            double eccentricity = DesignDistance;
            if (Kind == ColumnKind.UserDefine1) eccentricity = DesignDistance * LoadAmplifier;
            // Large eccentricity when the design eccentricity exceeds 0.3·h0. With the defaults
            // 720 > 138, so the large branch runs. UserDefine1 compares the amplified
            // eccentricity.
            if (eccentricity > 0.3 * EffectiveDepth)
            {
                if (DesignMode == CalculationMode.Mode1)
                {
                    // Mode1 sets the depth to balanced, uses moments about the tension steel for
                    // As′, then force equilibrium for As.
                    CompressionDepth = NeutralAxisRatio * EffectiveDepth;
                    RequiredCompressionSteelArea = (AxialForce * ResultantArm - alpha1 * this.fc * SectionWidth * CompressionDepth * (EffectiveDepth - 0.5 * CompressionDepth)) / fy2 / (EffectiveDepth - SteelCover);
                    RequiredTensionSteelArea = (alpha1 * this.fc * SectionWidth * CompressionDepth + fy2 * RequiredCompressionSteelArea - AxialForce) / fy1;
                    Ratio1 = RequiredTensionSteelArea / A * 100;
                    Ratio2 = RequiredCompressionSteelArea / A * 100;
                    // Enough compression steel at balanced depth settles the design as
                    // LargeEccentricity. Otherwise As′ is fixed at the minimum and the depth is
                    // re-solved in SolveWithMinimumCompressionSteel.
                    if (Ratio2 >= SecondaryLimit)
                    {
                        Area2 = RequiredCompressionSteelArea;
                        EccentricityState = EccentricityCase.LargeEccentricity;
                        if (Ratio1 >= PrimaryLimit)
                        {
                            Area1 = RequiredTensionSteelArea;
                        }
                        else
                        {
                            Area1 = PrimaryLimit * A / 100;
                        }
                        x = CompressionDepth;
                    }
                    else
                    {
                        Area2 = SecondaryLimit * A / 100;
                        EccentricityState = EccentricityCase.LargeEccentricityToMode2;
                        SolveWithMinimumCompressionSteel();
                    }
                }
                else
                {
                    // Mode2 reads RequiredCompressionSteelArea as the entered area and floors it;
                    // for example, 616 on 150000 is 0.41 %.
                    if (RequiredCompressionSteelArea / A * 100 < SecondaryLimit)
                    {
                        Area2 = SecondaryLimit * A / 100;
                    }
                    else
                    {
                        Area2 = RequiredCompressionSteelArea;
                    }
                    // Moments about the tension steel with As′ known give a quadratic in x; a null
                    // result means no real root and returns with NoSolution.
                    double quadA = 0.5 * alpha1 * this.fc * SectionWidth;
                    double quadB = -alpha1 * this.fc * SectionWidth * EffectiveDepth;
                    double quadC = AxialForce * ResultantArm - fy2 * Area2 * (EffectiveDepth - SteelCover);
                    double[] roots = MathHelpers.SolveQuadraticRoots(quadA, quadB, quadC);
                    if (roots == null)
                    {
                        EccentricityState = EccentricityCase.NoSolution;
                        return;
                    }
                    bool found = false;
                    for (int i = 0; i < roots.Length; i++)
                    {
                        // Accepts any root in (0, EffectiveDepth]. The ratio test below, not the
                        // root filter, decides between the large and small branches.
                        if (roots[i] > 0 && roots[i] <= EffectiveDepth)
                        {
                            CompressionDepth = roots[i];
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        EccentricityState = EccentricityCase.NoSolution;
                        return;
                    }
                    if (CompressionDepth / EffectiveDepth <= NeutralAxisRatio)
                    {
                        EccentricityState = EccentricityCase.LargeEccentricity;
                        // At or above 2·SteelCover the force equation gives As. Below it, x is
                        // fixed at 2·SteelCover and moments about the compression steel are used.
                        if (CompressionDepth >= 2 * SteelCover)
                        {
                            x = CompressionDepth;
                            RequiredTensionSteelArea = (alpha1 * this.fc * SectionWidth * x + fy2 * Area2 - AxialForce) / fy1;
                        }
                        else
                        {
                            x = 2 * SteelCover;
                            ReducedArm = DesignDistance - SectionDepth * 0.5 + SteelCover;
                            RequiredTensionSteelArea = AxialForce * ReducedArm / fy1 / (EffectiveDepth - SteelCover);
                        }
                        Ratio1 = RequiredTensionSteelArea / A * 100;
                        if (Ratio1 < PrimaryLimit) Area1 = PrimaryLimit / 100 * A;
                        else Area1 = RequiredTensionSteelArea;
                    }
                    else
                    {
                        // A quadratic depth beyond balanced means the section is in small
                        // eccentricity, so the cubic solve takes over.
                        EccentricityState = EccentricityCase.SmallEccentricity;
                        SolveSmallEccentricity();
                    }
                }
            }
            else
            {
                // Small branch: seed the tension steel with the larger of the minimum area and the
                // reverse-failure area, then solve the cubic for the depth.
                EccentricityState = EccentricityCase.SmallEccentricity;
                RequiredTensionSteelArea = PrimaryLimit / 100 * A;
                double compressionArm = SectionDepth / 2 - (MomentEccentricity - MinEccentricity) - SteelCover;
                double farDepth = SectionDepth - SteelCover;
                // With the defaults e′ is negative (−470), so this area is negative and the
                // minimum area is kept.
                ReverseFailureArea = (AxialForce * compressionArm - alpha1 * this.fc * SectionWidth * SectionDepth * (farDepth - SectionDepth / 2)) / fy1 / (farDepth - CoverDistance);
                if (RequiredTensionSteelArea >= ReverseFailureArea) Area1 = RequiredTensionSteelArea;
                else Area1 = RequiredTensionSteelArea = ReverseFailureArea;
                // Cubic from force and moment equilibrium with steel stress Es1·e_cu·(β1·h0/x −
                // 1), with the compression steel force eliminated.
                double cubicA = alpha1 * this.fc * SectionWidth / 2 / (EffectiveDepth - SteelCover);
                double cubicB = alpha1 * this.fc * SectionWidth * (1 - EffectiveDepth / (EffectiveDepth - SteelCover));
                double cubicC = AxialForce * ResultantArm / (EffectiveDepth - SteelCover) + Es1 * e_cu * RequiredTensionSteelArea - AxialForce;
                double cubicD = -Es1 * e_cu * beta1 * EffectiveDepth * RequiredTensionSteelArea;
                double[] roots = MathHelpers.SolveCubicRoots(cubicA, cubicB, cubicC, cubicD);
                if (roots == null)
                {
                    EccentricityState = EccentricityCase.NoSolution;
                    return;
                }
                bool found = false;
                for (int i = 0; i < roots.Length; i++)
                {
                    if (roots[i] > 0)
                    {
                        CompressionDepth = roots[i];
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    EccentricityState = EccentricityCase.NoSolution;
                    return;
                }
                // A root beyond balanced confirms small eccentricity and gives As′ from moments.
                // Otherwise the state becomes SmallToLargeEccentricity and the large-eccentricity
                // solve is used.
                if (CompressionDepth / EffectiveDepth > NeutralAxisRatio)
                {
                    x = CompressionDepth;
                    RequiredCompressionSteelArea = (AxialForce * ResultantArm - alpha1 * this.fc * SectionWidth * x * (EffectiveDepth - x / 2)) / (EffectiveDepth - SteelCover) / fy2;
                    Ratio2 = RequiredCompressionSteelArea / A * 100;
                    if (Ratio2 < SecondaryLimit) Area2 = SecondaryLimit / 100 * A;
                    else Area2 = RequiredCompressionSteelArea;
                }
                else
                {
                    EccentricityState = EccentricityCase.SmallToLargeEccentricity;
                    SolveLargeEccentricity();
                }
            }
            // Axial capacity check on the final steel. It also runs after a helper set NoSolution,
            // because the helpers return normally.
            bondedSection = new BondedSection();
            bondedSection.Depth = SectionDepth;
            bondedSection.Width = SectionWidth;
            // Divides by 1000 to undo the scaling of the parameter step, so BondedSection receives
            // the entered length.
            bondedSection.EffectiveLength = EffectiveLength / 1000;
            bondedSection.Concrete = new ConcreteMaterial(ConcreteMaterial);
            bondedSection.Steel = new SteelMaterial(PrimarySteel);
            // Total steel area. The next line uses it as a divisor to form an area-weighted yield
            // strength.
            bondedSection.SteelArea = Area1 + Area2;
            // Example: Area1 = 1000 at 360 and Area2 = 500 at 300 give (360000 + 150000)/1500 =
            // 340.
            bondedSection.Steel.fy = (fy1 * Area1 + fy2 * Area2) / bondedSection.SteelArea;
            bondedSection.calculation();
            // AxialForce/1000 returns the force to its entered scale for comparison with
            // DesignCapacity. Falling short replaces any earlier state with AxialCompression.
            if (bondedSection.DesignCapacity < AxialForce / 1000) EccentricityState = EccentricityCase.AxialCompression;
        }

        public double Ec
        {
            get
            {
                // Concrete elastic modulus from ConcreteMaterial; the calculations here use the
                // steel moduli instead.
                return ConcreteMaterial.Ec;
            }
        }

        /// <summary>
        /// Derives every parameter the solvers need and rescales the inputs in place.
        /// EffectiveLength and AxialForce are multiplied by 1000 and, with slenderness on, the end
        /// moments by 1,000,000, so a second call without resetting the inputs scales them again.
        /// </summary>
        public override void parameterCalculate()
        {
            // Multiplied by 1000 so the slenderness ratio EffectiveLength/SectionDepth uses the
            // same length scale as the section.
            EffectiveLength *= 1000;
            EffectiveDepth = SectionDepth - CoverDistance;
            A = SectionWidth * SectionDepth;
            // Balanced depth ratio; fy1/(e_cu·Es1) is the yield strain of the tension steel over
            // the ultimate concrete strain.
            NeutralAxisRatio = beta1 / (1 + fy1 / (e_cu * Es1));
            // Accidental eccentricity is the larger of h/30 and 20. A 900 deep section gives 30; a
            // 500 deep one gives 16.7, which becomes 20.
            if (SectionDepth / 30 >= 20)
            {
                MinEccentricity = SectionDepth / 30;
            }
            else
            {
                MinEccentricity = 20;
            }
            // Scaled before any ratio below uses it, so the end-moment eccentricities and ζc see
            // the scaled force.
            AxialForce *= 1000;
            // UserDefine1 skips moment amplification and applies the entered LoadAmplifier to the
            // whole design eccentricity.
            if (Kind == ColumnKind.UserDefine1)
            {
                DesignDistance = MomentEccentricity + MinEccentricity;
                ResultantArm = LoadAmplifier * DesignDistance + SectionDepth / 2 - CoverDistance;
            }
            else
            {
                if (ConsiderSlenderness)
                {
                    // Moments are scaled by 1,000,000 so that M/AxialForce is an eccentricity in
                    // section length units.
                    LargerEndMoment *= 1000000;
                    SmallerEndMoment *= 1000000;
                    switch (Kind)
                    {
                        case ColumnKind.BentStructureColumn:
                            // Frame column: ei = M2/N + ea, ζc = 0.5·fc·A/N capped at 1, and η = 1
                            // + (l0/h)²·ζc/(1500·ei/h0). With the defaults, ei = 720 and η ≈ 1 +
                            // 4/2348 ≈ 1.0017.
                            DesignDistance = LargerEndMoment / AxialForce + MinEccentricity;
                            CurvatureCorrectionFactor = 0.5 * this.fc * A / AxialForce;
                            if (CurvatureCorrectionFactor > 1) CurvatureCorrectionFactor = 1;
                            LoadAmplifier = 1 + 1 / (1500 * (DesignDistance / EffectiveDepth)) * (EffectiveLength / SectionDepth) * (EffectiveLength / SectionDepth) * CurvatureCorrectionFactor;
                            M = LoadAmplifier * LargerEndMoment;
                            break;
                        case ColumnKind.Others:
                            // Cm = 0.7 + 0.3·M1/M2, floored at 0.7; M2 = 0 gives 0.7 directly and
                            // avoids dividing by zero. The defaults give 0.7 + 0.3 × 100/280 ≈
                            // 0.807; M1 = −100 would give 0.593, raised to 0.7.
                            MomentFactor = LargerEndMoment == 0 ? 0.7 : 0.7 + 0.3 * SmallerEndMoment / LargerEndMoment;
                            if (MomentFactor < 0.7) MomentFactor = 0.7;
                            CurvatureCorrectionFactor = 0.5 * this.fc * A / AxialForce;
                            if (CurvatureCorrectionFactor > 1) CurvatureCorrectionFactor = 1;
                            // ηns = 1 + (l0/h)²·ζc/(1300·(M2/N + ea)/h0). With the defaults and,
                            // say, fc = 14.3, ζc caps at 1 and ηns ≈ 1 + 4/2035 ≈ 1.002, so M =
                            // 0.807 × 1.002 × 2.8e8 ≈ 2.26e8.
                            LoadAmplifier = 1 + 1 / (1300 * (LargerEndMoment / AxialForce + MinEccentricity) / EffectiveDepth) * (EffectiveLength / SectionDepth) * (EffectiveLength / SectionDepth) * CurvatureCorrectionFactor;
                            M = MomentFactor * LoadAmplifier * LargerEndMoment;
                            break;
                        case ColumnKind.UserDefine2:
                            M = LoadAmplifier * LargerEndMoment;
                            break;
                    }
                    // The design moment is never below the larger end moment. In the example
                    // above, 2.26e8 becomes 2.8e8, so MomentEccentricity = 2.8e8/4e5 = 700.
                    if (LargerEndMoment > M) M = LargerEndMoment;
                    MomentEccentricity = M / AxialForce;
                }
                // Recomputes the same accidental eccentricity as above; it is needed here because
                // the UserDefine1 branch does not pass through this block.
                if (SectionDepth / 30 >= 20)
                {
                    MinEccentricity = SectionDepth / 30;
                }
                else
                {
                    MinEccentricity = 20;
                }
                // Design eccentricity and lever arm to the tension steel. With the defaults: 700 +
                // 20 = 720 and 720 + 250 − 40 = 930.
                DesignDistance = MomentEccentricity + MinEccentricity;
                ResultantArm = DesignDistance + 0.5 * SectionDepth - CoverDistance;
            }
            // Both minimum ratios use the same compression-member rule and differ only in the
            // steel yield strength passed in.
            PrimaryLimit = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.HalfCompression, fy1, this.TensileStrength);
            SecondaryLimit = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.HalfCompression, fy2, this.TensileStrength);
        }

        /// <summary>
        /// Base-class entry point for the design. It performs the same sequence as RunCalculation:
        /// scale and derive parameters, choose the large or small branch by e &gt; 0.3·h0, solve
        /// for depth and areas with the fallback helpers, then build BondedSection for the axial
        /// check.
        /// </summary>
        public override void calculation()

        {
            parameterCalculate();
            double eccentricity = DesignDistance;
            if (Kind == ColumnKind.UserDefine1) eccentricity = DesignDistance * LoadAmplifier;
            // Example: EffectiveDepth 460 gives a threshold of 138. A design eccentricity of 100
            // would go to the small branch, 720 to the large one.
            if (eccentricity > 0.3 * EffectiveDepth)
            {
                if (DesignMode == CalculationMode.Mode1)
                {
                    // Mode1 balanced-depth design; about 238 for the default section with a 0.518
                    // ratio.
                    CompressionDepth = NeutralAxisRatio * EffectiveDepth;
                    RequiredCompressionSteelArea = (AxialForce * ResultantArm - alpha1 * this.fc * SectionWidth * CompressionDepth * (EffectiveDepth - 0.5 * CompressionDepth)) / fy2 / (EffectiveDepth - SteelCover);
                    RequiredTensionSteelArea = (alpha1 * this.fc * SectionWidth * CompressionDepth + fy2 * RequiredCompressionSteelArea - AxialForce) / fy1;
                    Ratio1 = RequiredTensionSteelArea / A * 100;
                    Ratio2 = RequiredCompressionSteelArea / A * 100;
                    // The required compression ratio decides between a settled LargeEccentricity
                    // design and the re-solve with minimum compression steel.
                    if (Ratio2 >= SecondaryLimit)
                    {
                        Area2 = RequiredCompressionSteelArea;
                        EccentricityState = EccentricityCase.LargeEccentricity;
                        if (Ratio1 >= PrimaryLimit)
                        {
                            Area1 = RequiredTensionSteelArea;
                        }
                        else
                        {
                            Area1 = PrimaryLimit * A / 100;
                        }
                        x = CompressionDepth;
                    }
                    else
                    {
                        Area2 = SecondaryLimit * A / 100;
                        EccentricityState = EccentricityCase.LargeEccentricityToMode2;
                        SolveWithMinimumCompressionSteel();
                    }
                }
                else
                {
                    // Mode2 floors the entered compression area at SecondaryLimit/100 × A before
                    // solving for the depth.
                    if (RequiredCompressionSteelArea / A * 100 < SecondaryLimit)
                    {
                        Area2 = SecondaryLimit * A / 100;
                    }
                    else
                    {
                        Area2 = RequiredCompressionSteelArea;
                    }
                    double quadA = 0.5 * alpha1 * this.fc * SectionWidth;
                    double quadB = -alpha1 * this.fc * SectionWidth * EffectiveDepth;
                    double quadC = AxialForce * ResultantArm - fy2 * Area2 * (EffectiveDepth - SteelCover);
                    double[] roots = MathHelpers.SolveQuadraticRoots(quadA, quadB, quadC);
                    if (roots == null)
                    {
                        EccentricityState = EccentricityCase.NoSolution;
                        return;
                    }
                    bool found = false;
                    for (int i = 0; i < roots.Length; i++)
                    {
                        // Any positive root up to EffectiveDepth is accepted; whether it exceeds
                        // balanced decides the branch next.
                        if (roots[i] > 0 && roots[i] <= EffectiveDepth)
                        {
                            CompressionDepth = roots[i];
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        EccentricityState = EccentricityCase.NoSolution;
                        return;
                    }
                    if (CompressionDepth / EffectiveDepth <= NeutralAxisRatio)
                    {
                        EccentricityState = EccentricityCase.LargeEccentricity;
                        // The ≥ here means a depth exactly equal to 2·SteelCover still uses the
                        // force equation.
                        if (CompressionDepth >= 2 * SteelCover)
                        {
                            x = CompressionDepth;
                            RequiredTensionSteelArea = (alpha1 * this.fc * SectionWidth * x + fy2 * Area2 - AxialForce) / fy1;
                        }
                        else
                        {
                            x = 2 * SteelCover;
                            ReducedArm = DesignDistance - SectionDepth * 0.5 + SteelCover;
                            RequiredTensionSteelArea = AxialForce * ReducedArm / fy1 / (EffectiveDepth - SteelCover);
                        }
                        Ratio1 = RequiredTensionSteelArea / A * 100;
                        if (Ratio1 < PrimaryLimit) Area1 = PrimaryLimit / 100 * A;
                        else Area1 = RequiredTensionSteelArea;
                    }
                    else
                    {
                        // A depth beyond balanced in Mode2 moves to the small solve; the reports
                        // then show it through the Mode2 SmallEccentricity path.
                        EccentricityState = EccentricityCase.SmallEccentricity;
                        SolveSmallEccentricity();
                    }
                }
            }
            else
            {
                EccentricityState = EccentricityCase.SmallEccentricity;
                // Small branch start: minimum tension area, compared next with the reverse-failure
                // requirement.
                RequiredTensionSteelArea = PrimaryLimit / 100 * A;
                double compressionArm = SectionDepth / 2 - (MomentEccentricity - MinEccentricity) - SteelCover;
                double farDepth = SectionDepth - SteelCover;
                // The reverse-failure area uses the whole section h in the concrete term, since
                // under small eccentricity the far steel can also govern.
                ReverseFailureArea = (AxialForce * compressionArm - alpha1 * this.fc * SectionWidth * SectionDepth * (farDepth - SectionDepth / 2)) / fy1 / (farDepth - CoverDistance);
                if (RequiredTensionSteelArea >= ReverseFailureArea) Area1 = RequiredTensionSteelArea;
                else Area1 = RequiredTensionSteelArea = ReverseFailureArea;
                double cubicA = alpha1 * this.fc * SectionWidth / 2 / (EffectiveDepth - SteelCover);
                double cubicB = alpha1 * this.fc * SectionWidth * (1 - EffectiveDepth / (EffectiveDepth - SteelCover));
                double cubicC = AxialForce * ResultantArm / (EffectiveDepth - SteelCover) + Es1 * e_cu * RequiredTensionSteelArea - AxialForce;
                double cubicD = -Es1 * e_cu * beta1 * EffectiveDepth * RequiredTensionSteelArea;
                // The first positive cubic root, in solver order, becomes the depth; no root or no
                // positive root returns with NoSolution and no BondedSection.
                double[] roots = MathHelpers.SolveCubicRoots(cubicA, cubicB, cubicC, cubicD);
                if (roots == null)
                {
                    EccentricityState = EccentricityCase.NoSolution;
                    return;
                }
                bool found = false;
                for (int i = 0; i < roots.Length; i++)
                {
                    if (roots[i] > 0)
                    {
                        CompressionDepth = roots[i];
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    EccentricityState = EccentricityCase.NoSolution;
                    return;
                }
                // Beyond balanced, the compression steel comes from moments about the tension
                // steel. At or below it, the design switches to SolveLargeEccentricity.
                if (CompressionDepth / EffectiveDepth > NeutralAxisRatio)
                {
                    x = CompressionDepth;
                    RequiredCompressionSteelArea = (AxialForce * ResultantArm - alpha1 * this.fc * SectionWidth * x * (EffectiveDepth - x / 2)) / (EffectiveDepth - SteelCover) / fy2;
                    Ratio2 = RequiredCompressionSteelArea / A * 100;
                    if (Ratio2 < SecondaryLimit) Area2 = SecondaryLimit / 100 * A;
                    else Area2 = RequiredCompressionSteelArea;
                }
                else
                {
                    EccentricityState = EccentricityCase.SmallToLargeEccentricity;
                    SolveLargeEccentricity();
                }
            }
            // Builds the axial capacity check from copies of the materials. Its Steel.fy is then
            // overwritten with the area-weighted yield strength.
            bondedSection = new BondedSection();
            bondedSection.Depth = SectionDepth;
            bondedSection.Width = SectionWidth;
            bondedSection.EffectiveLength = EffectiveLength / 1000;
            bondedSection.Concrete = new ConcreteMaterial(ConcreteMaterial);
            bondedSection.Steel = new SteelMaterial(PrimarySteel);
            bondedSection.SteelArea = Area1 + Area2;
            bondedSection.Steel.fy = (fy1 * Area1 + fy2 * Area2) / bondedSection.SteelArea;
            bondedSection.calculation();
            // DesignCapacity below the entered axial force overrides the path state with
            // AxialCompression.
            if (bondedSection.DesignCapacity < AxialForce / 1000) EccentricityState = EccentricityCase.AxialCompression;
        }

        /// <summary>
        /// Produces the same detailed report as resultOutput from the same fields, so it must also
        /// follow a calculation on this object.
        /// </summary>
        public virtual List<string>
BuildReport()
        {
            List<string> lines = new List<string>();
            // The first line is always the accidental eccentricity, whatever the kind or state.
            lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(MinEccentricity, 1).ToString() + ResultText.dqg("AW0="));
            // The slenderness lines follow the same condition as the amplification in the
            // parameter step.
            if (ConsiderSlenderness && !(Kind == ColumnKind.UserDefine1))
            {
                switch (Kind)
                {
                    case ColumnKind.BentStructureColumn:
                        // First-order eccentricity M2/N from the scaled values, then ei with ea
                        // added; with the defaults 700 and 720.
                        lines.Add(ResultText.dqg("CTA9TTIvTmN1PQ==") + MathHelpers.RoundTo(LargerEndMoment / AxialForce, 1).ToString() + ResultText.dqg("AW0="));
                        lines.Add(ResultText.dqg("CWk9ZTArZWE9") + MathHelpers.RoundTo(LargerEndMoment / AxialForce + MinEccentricity, 1).ToString() + ResultText.dqg("AW0="));
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(CurvatureCorrectionFactor, 3).ToString());
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(LoadAmplifier, 3).ToString());
                        // The amplified moment is divided back by 1,000,000 for display.
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(M / 1000000, 1).ToString() + ResultText.dqg("B07Ct20="));
                        break;
                    case ColumnKind.Others:
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(MomentFactor, 3).ToString());
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(CurvatureCorrectionFactor, 3).ToString());
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(LoadAmplifier, 3).ToString());
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(M / 1000000, 1).ToString() + ResultText.dqg("B07Ct20="));
                        break;
                    case ColumnKind.UserDefine2:
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(M / 1000000, 1).ToString() + ResultText.dqg("B07Ct20="));
                        break;
                }
                // Eccentricity after amplification and flooring at M2, then ei and the lever arm
                // e.
                lines.Add(ResultText.dqg("CTA9TS9OY3U9") + MathHelpers.RoundTo(MomentEccentricity, 1).ToString() + ResultText.dqg("AW0="));
                lines.Add(ResultText.dqg("CWk9ZTArZWE9") + MathHelpers.RoundTo(DesignDistance, 1).ToString() + ResultText.dqg("AW0="));
                lines.Add(ResultText.dqg("joi0ZT1laStoLzItYXM9") + MathHelpers.RoundTo(ResultantArm, 1).ToString() + ResultText.dqg("AW0="));
            }
            else
            {
                lines.Add(ResultText.dqg("CWk9ZTArZWE9") + MathHelpers.RoundTo(DesignDistance, 1).ToString() + ResultText.dqg("AW0="));
                lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(ResultantArm, 1).ToString() + ResultText.dqg("AW0="));
            }
            lines.Add("");
            lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(NeutralAxisRatio, 3).ToString());
            lines.Add("");
            // NoSolution ends the report after the parameter lines.
            if (EccentricityState == EccentricityCase.NoSolution)
            {
                lines.Add(ResultText.dqg("ipeg5rOV5rGC6Kej6K+l5oiq6Z2iCuivt+ajgOafpeaVsOaNruWQjumHjeaWsOi+k+WFpQ=="));
                return lines;
            }
            else if (EccentricityState == EccentricityCase.AxialCompression)
            {
                // In the AxialCompression state only the capacity and a closing line are written.
                lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(bondedSection.DesignCapacity, false) + ResultText.dqg(""));
                lines.Add(ResultText.dqg(""));
                return lines;
            }
            double eccentricity = DesignDistance;
            if (Kind == ColumnKind.UserDefine1) eccentricity = DesignDistance * LoadAmplifier;
            // Recomputes the large/small split from stored fields, as the calculation did.
            if (eccentricity > 0.3 * EffectiveDepth)
            {
                lines.Add(ResultText.dqg(""));
                // Minimum-compression-steel path in Mode1: prints Area2 at the minimum, then the
                // quadratic results or, when the depth went beyond balanced, the small report.
                if (EccentricityState == EccentricityCase.LargeEccentricityToMode2)
                {
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg("joi05Y+WQXMnPXAnbWluw5dBPQ==") + MathHelpers.FormatDecimalPlaces(Area2, false) + ResultText.dqg(""));
                    lines.Add("");
                    AppendMinimumCompressionSteelReport(ref lines);
                }
                else if (EccentricityState == EccentricityCase.LargeToMode2ToSmallEccentricity)
                {
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg("joi05Y+WQXMnPXAnbWluw5dBPQ==") + MathHelpers.FormatDecimalPlaces(Area2, false) + ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    AppendSmallEccentricityReport(ref lines);
                }
                else if (DesignMode == CalculationMode.Mode1)
                {
                    lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(CompressionDepth, false) + ResultText.dqg("AW0="));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    // Percent ratios of the required areas, checked against their limits to decide
                    // the extra minimum-area lines.
                    double tensionRatio = RequiredTensionSteelArea / A * 100;
                    double compressionRatio = RequiredCompressionSteelArea / A * 100;
                    if (compressionRatio >= SecondaryLimit)
                    {
                        lines.Add(ResultText.dqg("hKej5b6XQXMnPQ==") + MathHelpers.FormatDecimalPlaces(RequiredCompressionSteelArea, false) + ResultText.dqg("AW3CsuKJpXAnbWluw5dB"));
                        if (tensionRatio >= PrimaryLimit)
                        {
                            lines.Add(ResultText.dqg("hKej5b6XQXM9") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqg(""));
                        }
                        else
                        {
                            lines.Add(ResultText.dqg("hKej5b6XQXM9") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqg(""));
                            lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(PrimaryLimit, 2).ToString() + ResultText.dqg("ScOXQT0=") + MathHelpers.RoundToDecimalPlaces(Area1).ToString() + ResultText.dqg("AW3Csg=="));
                        }
                    }
                }
                else if (DesignMode == CalculationMode.Mode2)
                {
                    // Mode2 depth beyond balanced produced the small solve, so its report is
                    // reused.
                    if (EccentricityState == EccentricityCase.SmallEccentricity)
                    {
                        lines.Add(ResultText.dqg(""));
                        lines.Add(ResultText.dqg(""));
                        AppendSmallEccentricityReport(ref lines);
                    }
                    else
                    {
                        // Extra lines appear only when the entered compression area was below the
                        // minimum ratio.
                        if (RequiredCompressionSteelArea / A * 100 < SecondaryLimit)
                        {
                            lines.Add(ResultText.dqg("") + MathHelpers.RoundTo(RequiredCompressionSteelArea / A * 100, 2).ToString() + ResultText.dqg("Se+8nHAnbWluPQ==") + MathHelpers.RoundTo(SecondaryLimit, 2).ToString() + ResultText.dqg("SQ=="));
                            lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(Area2, false) + ResultText.dqg("AW3Csg=="));
                        }
                        lines.Add(ResultText.dqg(""));
                        lines.Add(ResultText.dqg(""));
                        lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(CompressionDepth, false) + ResultText.dqg(""));
                        string suffix = "";
                        // Lists the x = 2·SteelCover substitution whenever the quadratic depth is
                        // under 2·SteelCover.
                        if (CompressionDepth < 2 * SteelCover)
                        {
                            lines.Add(ResultText.dqg("iL2GeDwyYXMn"));
                            lines.Add(ResultText.dqg("joi05Y+WeD0yYXMnPQ==") + MathHelpers.FormatDecimalPlaces(x, false) + ResultText.dqg("AW0="));
                            lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(ReducedArm, false) + ResultText.dqg("AW0="));
                            suffix = ResultText.dqg("");
                        }
                        else suffix = ResultText.dqg("");
                        // Tension ratio in percent; below PrimaryLimit the floored Area1 is
                        // printed after the required area.
                        double tensionRatio = RequiredTensionSteelArea / A * 100;
                        if (tensionRatio < PrimaryLimit)
                        {
                            lines.Add(ResultText.dqg("joi0QXM9") + suffix + ResultText.dqg("UQ==") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqg(""));
                            lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(Area1, false) + ResultText.dqg("AW3Csg=="));
                        }
                        else lines.Add(ResultText.dqg("joi0QXM9") + suffix + ResultText.dqg("UQ==") + MathHelpers.FormatDecimalPlaces(RequiredTensionSteelArea, false) + ResultText.dqg(""));
                    }
                }
            }
            else
            {
                // Small region of the split: either the fallback to large eccentricity or the
                // direct small design.
                if (EccentricityState == EccentricityCase.SmallToLargeEccentricity)
                {
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    lines.Add("");
                    AppendLargeEccentricityReport(ref lines);
                }
                else
                {
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    // Reverse-failure area as computed, followed by the adopted Area1, which is
                    // the larger of it and the minimum.
                    lines.Add(ResultText.dqg("ib6X5YiwQXPiiaU=") + MathHelpers.FormatDecimalPlaces(ReverseFailureArea, false) + ResultText.dqg("AW3Csg=="));
                    lines.Add(ResultText.dqg("joi05Y+WQXM9") + MathHelpers.FormatDecimalPlaces(Area1, false) + ResultText.dqg("AW3Csg=="));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg(""));
                    lines.Add(ResultText.dqg("") + MathHelpers.RoundToDecimalPlaces(CompressionDepth).ToString() + ResultText.dqg(""));
                    // The compression ratio from the cubic solution; below SecondaryLimit the
                    // floored Area2 line is added.
                    double compressionRatio = RequiredCompressionSteelArea / A * 100;
                    if (compressionRatio < SecondaryLimit)
                    {
                        lines.Add(ResultText.dqg("hKej5b6XQXMnPQ==") + MathHelpers.RoundToDecimalPlaces(RequiredCompressionSteelArea).ToString() + ResultText.dqg(""));
                        lines.Add(ResultText.dqg("") + MathHelpers.RoundToDecimalPlaces(Area2).ToString() + ResultText.dqg("AW3Csg=="));
                    }
                    else lines.Add(ResultText.dqg("hKej5b6XQXMnPQ==") + MathHelpers.RoundToDecimalPlaces(RequiredCompressionSteelArea).ToString() + ResultText.dqg(""));
                }
            }
            lines.Add("");
            // Capacity from bondedSection, which exists here because every state that reaches this
            // line was set by a calculation that did not return early.
            if (isSafetyFactorEqual1) lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(bondedSection.DesignCapacity, false) + ResultText.dqg("B04="));
            else lines.Add(ResultText.dqg("") + MathHelpers.FormatDecimalPlaces(bondedSection.DesignCapacity, false) + ResultText.dqg("B04="));
            lines.Add(ResultText.dqg(""));
            return lines;
        }

        /// <summary>
        /// Derives the same parameters as parameterCalculate, with the same in-place scaling of
        /// length, force and end moments. RunCalculation and calculation call parameterCalculate,
        /// not this method.
        /// </summary>
        public virtual void RecalculateParameters()
        {
            EffectiveLength *= 1000;
            EffectiveDepth = SectionDepth - CoverDistance;
            A = SectionWidth * SectionDepth;
            NeutralAxisRatio = beta1 / (1 + fy1 / (e_cu * Es1));
            // ea = max(h/30, 20); for example h = 600 gives exactly 20 by either rule.
            if (SectionDepth / 30 >= 20)
            {
                MinEccentricity = SectionDepth / 30;
            }
            else
            {
                MinEccentricity = 20;
            }
            // Scaled before the slenderness formulas read it.
            AxialForce *= 1000;
            if (Kind == ColumnKind.UserDefine1)
            {
                DesignDistance = MomentEccentricity + MinEccentricity;
                ResultantArm = LoadAmplifier * DesignDistance + SectionDepth / 2 - CoverDistance;
            }
            else
            {
                if (ConsiderSlenderness)
                {
                    // A second call multiplies these moments by 1,000,000 again, so inputs must be
                    // reset between runs.
                    LargerEndMoment *= 1000000;
                    SmallerEndMoment *= 1000000;
                    switch (Kind)
                    {
                        case ColumnKind.BentStructureColumn:
                            // ei for the frame column kind includes ea before the amplifier is
                            // built.
                            DesignDistance = LargerEndMoment / AxialForce + MinEccentricity;
                            CurvatureCorrectionFactor = 0.5 * this.fc * A / AxialForce;
                            if (CurvatureCorrectionFactor > 1) CurvatureCorrectionFactor = 1;
                            // A smaller ei or a more slender member gives a larger η; for example,
                            // l0/h = 10 with ei/h0 = 1 and ζc = 1 gives 1 + 100/1500 ≈ 1.067.
                            LoadAmplifier = 1 + 1 / (1500 * (DesignDistance / EffectiveDepth)) * (EffectiveLength / SectionDepth) * (EffectiveLength / SectionDepth) * CurvatureCorrectionFactor;
                            M = LoadAmplifier * LargerEndMoment;
                            break;
                        case ColumnKind.Others:
                            // Opposite-sign end moments give M1/M2 < 0 and push Cm under 0.7, so
                            // the floor applies.
                            MomentFactor = LargerEndMoment == 0 ? 0.7 : 0.7 + 0.3 * SmallerEndMoment / LargerEndMoment;
                            if (MomentFactor < 0.7) MomentFactor = 0.7;
                            CurvatureCorrectionFactor = 0.5 * this.fc * A / AxialForce;
                            if (CurvatureCorrectionFactor > 1) CurvatureCorrectionFactor = 1;
                            // The amplifier uses M2/N + ea, not the full DesignDistance, which is
                            // set only afterwards.
                            LoadAmplifier = 1 + 1 / (1300 * (LargerEndMoment / AxialForce + MinEccentricity) / EffectiveDepth) * (EffectiveLength / SectionDepth) * (EffectiveLength / SectionDepth) * CurvatureCorrectionFactor;
                            M = MomentFactor * LoadAmplifier * LargerEndMoment;
                            break;
                        case ColumnKind.UserDefine2:
                            M = LoadAmplifier * LargerEndMoment;
                            break;
                    }
                    // Amplification never reduces the design moment below the larger end moment.
                    if (LargerEndMoment > M) M = LargerEndMoment;
                    MomentEccentricity = M / AxialForce;
                }
                if (SectionDepth / 30 >= 20)
                {
                    MinEccentricity = SectionDepth / 30;
                }
                else
                {
                    MinEccentricity = 20;
                }
                // For kinds other than UserDefine1, the arm is e = ei + h/2 − as with no extra
                // factor.
                DesignDistance = MomentEccentricity + MinEccentricity;
                ResultantArm = DesignDistance + 0.5 * SectionDepth - CoverDistance;
            }
            // Minimum steel ratios in percent for the tension and compression sides.
            PrimaryLimit = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.HalfCompression, fy1, this.TensileStrength);
            SecondaryLimit = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.HalfCompression, fy2, this.TensileStrength);
        }

        /// <summary>
        /// Short summary from the last calculation. It names the failure or the large- or
        /// small-type result, then gives Area1 and Area2. Each of the seven states is handled:
        /// NoSolution and AxialCompression stop early, and the others are grouped by whether the
        /// final design is large- or small-eccentricity.
        /// </summary>
        public virtual List<string>
BuildSimpleReport()
        {
            List<string> lines = new List<string>();
            switch (EccentricityState)
            {
                case EccentricityCase.NoSolution:
                    lines.Add(ResultText.dqf("P0BkOkE="));
                    return lines;
                case EccentricityCase.AxialCompression:
                    lines.Add(ResultText.dqf("PXhAPjhAVFdQPlBhZA=="));
                    lines.Add(ResultText.dqf(""));
                    return lines;
                // These three states all end with a large-eccentricity design, so they share one
                // label line.
                case EccentricityCase.LargeEccentricity:
                case EccentricityCase.LargeEccentricityToMode2:
                case EccentricityCase.SmallToLargeEccentricity:
                    lines.Add(ResultText.dqf("Dkg+TFg9"));
                    break;
                // Both states end with a cubic small-eccentricity design.
                case EccentricityCase.LargeToMode2ToSmallEccentricity:
                case EccentricityCase.SmallEccentricity:
                    lines.Add(ResultText.dqf("b1BcIA=="));
                    break;
            }
            // Adopted areas after the minimum floors, which are the values handed to the axial
            // check.
            lines.Add(ResultText.dqf("") + MathHelpers.FormatDecimalPlaces(Area1, false) + ResultText.dqf(""));
            lines.Add(ResultText.dqf("") + MathHelpers.FormatDecimalPlaces(Area2, false) + ResultText.dqf(""));
            return lines;
        }

        /// <summary>
        /// Base-class summary with the same state grouping and area lines as BuildSimpleReport, but
        /// its own label texts.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> summary = new List<string>();
            // Branches on the stored state only, so it reflects the most recent calculation.
            switch (EccentricityState)
            {
                case EccentricityCase.NoSolution:
                    summary.Add(ResultText.dqf(""));
                    return summary;
                case EccentricityCase.AxialCompression:
                    summary.Add(ResultText.dqf(""));
                    summary.Add(ResultText.dqf(""));
                    return summary;
                case EccentricityCase.LargeEccentricity:
                case EccentricityCase.LargeEccentricityToMode2:
                case EccentricityCase.SmallToLargeEccentricity:
                    summary.Add(ResultText.dqf(""));
                    break;
                case EccentricityCase.LargeToMode2ToSmallEccentricity:
                case EccentricityCase.SmallEccentricity:
                    summary.Add(ResultText.dqf(""));
                    break;
            }
            // Area1 and Area2 as adopted; in the Mode1 SmallToLargeEccentricity case where the
            // compression ratio fell short, Area1 is still the small-branch value.
            summary.Add(ResultText.dqf("") + MathHelpers.FormatDecimalPlaces(Area1, false) + ResultText.dqf(""));
            summary.Add(ResultText.dqf("") + MathHelpers.FormatDecimalPlaces(Area2, false) + ResultText.dqf(""));
            return summary;
        }
    }
}
