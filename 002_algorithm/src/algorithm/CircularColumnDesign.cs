/*
 * Designs a circular reinforced concrete column with spiral stirrups and formats the result as
 * text lines. CircularColumnDesign copies its diameter, effective length, materials and
 * longitudinal steel area into a fresh BondedSection and runs that section's calculation. It then
 * uses the section's capacity and slenderness ratio to choose between that base capacity and a
 * confined-core capacity built from the stirrup area. The result methods only read fields that a
 * preceding calculation run has set. ConcreteMaterial and SteelMaterial hold the material
 * constants, filled in from a grade, a strength value or another instance through
 * ConcreteDesignFormulas.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// Calculation entry point and result formatter for one column; every input is a public field,
    /// and every output lands in public fields that the output methods read back.
    /// </summary>
    public class CircularColumnDesign : BasicClass
    {
        /// <summary>
        /// Stays null until parameterCalculate or InitializeGeometry runs, so BaseCapacity and the
        /// output methods throw NullReferenceException on an instance that has never been
        /// calculated.
        /// </summary>
        public BondedSection Geometry;

        /// <summary>
        /// These pass-through properties read the current Concrete, Rebar or Stirrup object on
        /// every call, so swapping a material object takes effect at once without recalculating.
        /// </summary>
        public double alpha1
        {
            get
            {
                return Concrete.Alpha1Factor;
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
        /// Builds the same line sequence as resultOutput: section data first, then both capacities,
        /// then the lines of whichever design branch the last calculation took.
        /// </summary>
        public virtual List<string> GetDetailedResults()
        {
            List<string> list = new List<string>();

            // Slenderness ratio and stability factor come from the BondedSection, so they reflect
            // the state after its calculation method ran.
            list.Add(ResultText.dok("zG8vZD0=") + MathHelpers.FormatDecimalPlaces(this.Geometry.SlendernessRatio, false));
            list.Add(ResultText.dok("") + MathHelpers.RoundTo(this.Geometry.StabilityFactor, 3));
            // Two extra lines are inserted only when the section reports its result as capped by
            // yield.
            if (this.Geometry.IsYieldCapped)
            {
                list.Add("");
                list.Add(ResultText.dok(""));
            }
            list.Add("");
            list.Add(ResultText.dok(""));
            list.Add(ResultText.dok("nQ==") + MathHelpers.FormatDecimalPlaces(this.BaseCapacity, false) + ResultText.dok("y04="));
            list.Add(ResultText.dok(""));
            // The caption differs depending on whether the global safety factor is exactly 1.0,
            // because AxialCapacity is divided by that factor.
            if (BasicClass.isSafetyFactorEqual1)
                list.Add(ResultText.dok(""));
            else
                list.Add(ResultText.dok(""));
            // AxialCapacity is printed even when the final design does not use it, so the reader
            // can compare it with the base capacity above.
            list.Add(ResultText.dok("nQ==") + MathHelpers.FormatDecimalPlaces(this.AxialCapacity, false) + ResultText.dok("y04="));
            list.Add(ResultText.dok("") + MathHelpers.RoundTo(this.fc, 2) + ResultText.dok("") + MathHelpers.RoundTo(this.ConfinementCoefficient, 2));
            list.Add("");
            // The flags are tested in the same order calculation sets them, so a flag left over
            // from an earlier run is never read: unconfined first, then slender, then the lower
            // and upper capacity bounds.
            if (!this.HasConfinement)
            {
                // Prints the ratio of stirrup area to longitudinal steel as a percentage; with the
                // default inputs, 1135.5 / 1256 × 100 gives about 90.4.
                list.Add(ResultText.dok("Qoi1QXNzby9Bcz0=") + MathHelpers.RoundTo(this.StirrupArea / this.LongitudinalSteelArea * 100.0, 2) + ResultText.dok("hTwyNSU="));
                list.Add(ResultText.dok("") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.dok("y04="));
                return list;
            }
            else if (this.IsSlender)
            {
                // Shows the slenderness ratio rounded to two places, in the branch where it
                // exceeded 12 and the confinement gain was dropped.
                list.Add(ResultText.dok("") + MathHelpers.RoundTo(this.Geometry.SlendernessRatio, 2) + ResultText.dok("T7yeMTI="));
                list.Add(ResultText.dok("") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.dok("y04="));
                return list;
            }
            else if (!this.ExceedsBaseCapacity)
            {
                // Branch where the confined capacity did not exceed BaseCapacity, so BaseCapacity
                // was used instead.
                list.Add(ResultText.dok(""));
                list.Add(ResultText.dok("") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.dok("y04="));
                return list;
            }
            else if (this.ExceedsUpperCapacity)
            {
                // Branch where the confined capacity was cut down to 1.5 × BaseCapacity.
                list.Add(ResultText.dok(""));
                list.Add(ResultText.dok("") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.dok("y04="));
                return list;
            }
            else
            {
                // Branch where the confined capacity lay between BaseCapacity and 1.5 ×
                // BaseCapacity and was used unchanged.
                list.Add(ResultText.dok(""));
                list.Add(ResultText.dok("") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.dok("y04="));
                return list;
            }
        }

        public double GetConcreteStrength()
        {
            return Concrete.fc;
        }

        public double TensileStrength
        {
            get
            {
                return Concrete.TensileStrength;
            }
        }

        /// <summary>
        /// Runs the whole design and leaves DesignResistance equal to one of BaseCapacity,
        /// AxialCapacity or 1.5 × BaseCapacity; RunDesignCheck performs identical steps.
        /// </summary>
        public override void calculation()
        {
            // The section must be rebuilt and calculated first, because BaseCapacity and
            // Geometry.SlendernessRatio below read its results.
            this.parameterCalculate();
            this.Geometry.calculation();
            // Equivalent steel area of the spiral, from the core circumference × leg area ÷ pitch;
            // the defaults give π × 360 × 50.2 / 50 ≈ 1135.5. A zero StirrupSpacing gives infinity
            // rather than an exception, because this is double arithmetic.
            this.StirrupArea = MathHelpers.PI * this.CoreDiameter * this.StirrupLegArea / this.StirrupSpacing;
            // Area of the confined core inside the spiral; the default 360 core diameter gives π ×
            // 360² / 4 ≈ 101788.
            this.CoreArea = MathHelpers.PI * this.CoreDiameter * this.CoreDiameter / 4.0;
            this.ConfinementCoefficient = ConcreteDesignFormulas.GetConfinementCoefficient(this.fc);
            // Core concrete, longitudinal steel and twice the confinement coefficient × stirrup
            // yield × stirrup area are summed, reduced by 0.9, divided by 1000 and by the global
            // safety factor. With the defaults (fc 14.3, fy and fyv 360) the sum is 1455563 +
            // 452160 + 817560 × coefficient.
            this.AxialCapacity = 0.9 * (this.fc * this.CoreArea + this.fy * this.LongitudinalSteelArea + 2.0 * this.ConfinementCoefficient * this.fyv * this.StirrupArea) / 1000.0 / BasicClass.SafetyFactor;
            // The spiral counts only when its equivalent area is at least a quarter of the
            // longitudinal steel area; the defaults give 0.904, so the confined branch is taken.
            // Below the threshold the other flags keep their values from any earlier run.
            if (this.StirrupArea / this.LongitudinalSteelArea < 0.25)
            {
                this.HasConfinement = false;
                this.DesignResistance = this.BaseCapacity;
            }
            else
            {
                this.HasConfinement = true;
                this.DesignResistance = this.AxialCapacity;
                // A slenderness ratio of exactly 12 still counts as stocky; any larger value takes
                // the slender branch.
                if (this.Geometry.SlendernessRatio <= 12.0)
                {
                    this.IsSlender = false;
                    this.DesignResistance = this.AxialCapacity;
                }
                else
                {
                    this.IsSlender = true;
                    this.DesignResistance = this.BaseCapacity;
                    // Returning here leaves ExceedsBaseCapacity and ExceedsUpperCapacity
                    // untouched, which the output methods rely on not reading in this case.
                    return;
                }
                // Acts as a lower bound: the confined value is never allowed below the section's
                // own capacity.
                if (this.DesignResistance <= this.BaseCapacity)
                {
                    this.ExceedsBaseCapacity = false;
                    this.DesignResistance = this.BaseCapacity;
                }
                else
                {
                    this.ExceedsBaseCapacity = true;
                    this.DesignResistance = this.AxialCapacity;
                    // Acts as an upper cap. For example, with BaseCapacity 2000, an AxialCapacity
                    // of 2452.8 stays as it is, while 3500 becomes 3000.
                    if (this.DesignResistance <= 1.5 * this.BaseCapacity)
                    {
                        this.ExceedsUpperCapacity = false;
                        this.DesignResistance = this.AxialCapacity;
                    }
                    else
                    {
                        this.ExceedsUpperCapacity = true;
                        this.DesignResistance = 1.5 * this.BaseCapacity;
                    }
                }
            }
        }

        /// <summary>
        /// Short form of the result, made of a heading and the formatted DesignResistance; it is
        /// only meaningful after a calculation run.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            return new List<string> { ResultText.doj(""), ResultText.doj("RA==") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.doj("Ek4=") };
        }

        public double GetUltimateStrain()
        {
            return Concrete.UltimateStrain;
        }

        public double GetConcreteModulus()
        {
            return Concrete.ConcreteModulus;
        }

        /// <summary>
        /// Returns the same two lines as simpleResultOutput.
        /// </summary>
        public virtual List<string> BuildSimpleSummary()
        {
            return new List<string> { ResultText.doj(""), ResultText.doj("RA==") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.doj("Ek4=") };
        }

        /// <summary>
        /// Performs the same setup as parameterCalculate without running the section calculation.
        /// </summary>
        public virtual void InitializeGeometry()
        {
            // A new section object is created on every call, so no result from an earlier run
            // survives into the new one.
            this.Geometry = new BondedSection();
            this.Geometry.Shape = SectionShape.Circle;
            this.Geometry.Diameter = this.Diameter;
            this.Geometry.EffectiveLength = this.EffectiveLength;
            // The material objects are assigned by reference, so the section and this design share
            // the same ConcreteMaterial and SteelMaterial instances.
            this.Geometry.Concrete = this.Concrete;
            this.Geometry.Steel = this.Rebar;
            this.Geometry.SteelArea = this.LongitudinalSteelArea;
        }

        public double GetStirrupYield()
        {
            return this.Stirrup.YieldStrength;
        }

        public double fyv
        {
            get
            {
                return this.Stirrup.YieldStrength;
            }
        }

        public double beta1
        {
            get
            {
                return Concrete.Beta1Factor;
            }
        }

        public CircularColumnDesign()
        {
        }

        /// <summary>
        /// Override called at the start of calculation; it must run before Geometry is read,
        /// because Geometry is replaced here.
        /// </summary>
        public override void parameterCalculate()
        {
            this.Geometry = new BondedSection();
            this.Geometry.Shape = SectionShape.Circle;
            this.Geometry.Diameter = this.Diameter;
            this.Geometry.EffectiveLength = this.EffectiveLength;
            this.Geometry.Concrete = this.Concrete;
            this.Geometry.Steel = this.Rebar;
            this.Geometry.SteelArea = this.LongitudinalSteelArea;
        }

        public double GetSectionCapacity()
        {
            return this.Geometry.DesignCapacity;
        }

        /// <summary>
        /// The full report. BasicClass's default would fall back to the short form, so this
        /// override supplies the detailed lines.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();

            list.Add(ResultText.dok("zG8vZD0=") + MathHelpers.FormatDecimalPlaces(this.Geometry.SlendernessRatio, false));
            list.Add(ResultText.dok("") + MathHelpers.RoundTo(this.Geometry.StabilityFactor, 3));
            if (this.Geometry.IsYieldCapped)
            {
                list.Add("");
                list.Add(ResultText.dok(""));
            }
            list.Add("");
            list.Add(ResultText.dok(""));
            list.Add(ResultText.dok("nQ==") + MathHelpers.FormatDecimalPlaces(this.BaseCapacity, false) + ResultText.dok("y04="));
            list.Add(ResultText.dok(""));
            if (BasicClass.isSafetyFactorEqual1)
                list.Add(ResultText.dok(""));
            else
                list.Add(ResultText.dok(""));
            list.Add(ResultText.dok("nQ==") + MathHelpers.FormatDecimalPlaces(this.AxialCapacity, false) + ResultText.dok("y04="));
            list.Add(ResultText.dok("") + MathHelpers.RoundTo(this.fc, 2) + ResultText.dok("") + MathHelpers.RoundTo(this.ConfinementCoefficient, 2));
            list.Add("");
            // Only the flags set by the last run's path are consulted, in calculation's order of
            // tests.
            if (!this.HasConfinement)
            {
                list.Add(ResultText.dok("Qoi1QXNzby9Bcz0=") + MathHelpers.RoundTo(this.StirrupArea / this.LongitudinalSteelArea * 100.0, 2) + ResultText.dok("hTwyNSU="));
                list.Add(ResultText.dok("") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.dok("y04="));
                return list;
            }
            else if (this.IsSlender)
            {
                list.Add(ResultText.dok("") + MathHelpers.RoundTo(this.Geometry.SlendernessRatio, 2) + ResultText.dok("T7yeMTI="));
                list.Add(ResultText.dok("") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.dok("y04="));
                return list;
            }
            else if (!this.ExceedsBaseCapacity)
            {
                list.Add(ResultText.dok(""));
                list.Add(ResultText.dok("") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.dok("y04="));
                return list;
            }
            else if (this.ExceedsUpperCapacity)
            {
                list.Add(ResultText.dok(""));
                list.Add(ResultText.dok("") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.dok("y04="));
                return list;
            }
            else
            {
                list.Add(ResultText.dok(""));
                list.Add(ResultText.dok("") + MathHelpers.FormatDecimalPlaces(this.DesignResistance, false) + ResultText.dok("y04="));
                return list;
            }
        }

        public double Es
        {
            get
            {
                return this.Rebar.Es;
            }
        }

        /// <summary>
        /// Identical to calculation step for step, including the early return in the slender case.
        /// </summary>
        public virtual void RunDesignCheck()
        {
            this.parameterCalculate();
            this.Geometry.calculation();
            this.StirrupArea = MathHelpers.PI * this.CoreDiameter * this.StirrupLegArea / this.StirrupSpacing;
            this.CoreArea = MathHelpers.PI * this.CoreDiameter * this.CoreDiameter / 4.0;
            this.ConfinementCoefficient = ConcreteDesignFormulas.GetConfinementCoefficient(this.fc);
            // The same capacity formula as in calculation; both must change together to keep the
            // two entry points consistent.
            this.AxialCapacity = 0.9 * (this.fc * this.CoreArea + this.fy * this.LongitudinalSteelArea + 2.0 * this.ConfinementCoefficient * this.fyv * this.StirrupArea) / 1000.0 / BasicClass.SafetyFactor;
            if (this.StirrupArea / this.LongitudinalSteelArea < 0.25)
            {
                this.HasConfinement = false;
                this.DesignResistance = this.BaseCapacity;
            }
            else
            {
                this.HasConfinement = true;
                this.DesignResistance = this.AxialCapacity;
                if (this.Geometry.SlendernessRatio <= 12.0)
                {
                    this.IsSlender = false;
                    this.DesignResistance = this.AxialCapacity;
                }
                else
                {
                    this.IsSlender = true;
                    this.DesignResistance = this.BaseCapacity;
                    return;
                }
                if (this.DesignResistance <= this.BaseCapacity)
                {
                    this.ExceedsBaseCapacity = false;
                    this.DesignResistance = this.BaseCapacity;
                }
                else
                {
                    this.ExceedsBaseCapacity = true;
                    this.DesignResistance = this.AxialCapacity;
                    if (this.DesignResistance <= 1.5 * this.BaseCapacity)
                    {
                        this.ExceedsUpperCapacity = false;
                        this.DesignResistance = this.AxialCapacity;
                    }
                    else
                    {
                        this.ExceedsUpperCapacity = true;
                        this.DesignResistance = 1.5 * this.BaseCapacity;
                    }
                }
            }
        }

        public double GetStressBlockFactor()
        {
            return Concrete.Alpha1Factor;
        }

        public double e_cu
        {
            get
            {
                return this.Concrete.UltimateStrain;
            }
        }

        public double GetRebarModulus()
        {
            return this.Rebar.Es;
        }

        public double GetRebarYield()
        {
            return this.Rebar.YieldStrength;
        }

        public double fy
        {
            get
            {
                return this.Rebar.YieldStrength;
            }
        }

        public double GetConcreteTensile()
        {
            return Concrete.TensileStrength;
        }

        /// <summary>
        /// Forwards the section's DesignCapacity, which is the fallback value in every branch and
        /// the base for the 1.5 cap.
        /// </summary>
        public double BaseCapacity
        {
            get
            {
                return this.Geometry.DesignCapacity;
            }
        }

        public double Ec
        {
            get
            {
                return this.Concrete.ConcreteModulus;
            }
        }

        public double GetStressBlockDepth()
        {
            return Concrete.Beta1Factor;
        }

        /// <summary>
        /// The default instances carry their class's field defaults (fc 14.3, fy 360), so the
        /// design runs without any explicit material setup.
        /// </summary>
        public ConcreteMaterial Concrete = new ConcreteMaterial();

        public SteelMaterial Rebar = new SteelMaterial();

        public SteelMaterial Stirrup = new SteelMaterial();

        /// <summary>
        /// Defaults describe a 500 diameter column with a 360 core, a 50 stirrup pitch and 1256 of
        /// longitudinal steel; EffectiveLength is handed to the section unchanged.
        /// </summary>
        public double Diameter = 500.0;

        public double EffectiveLength = 2.0;

        public double LongitudinalSteelArea = 1256.0;

        public double CoreDiameter = 360.0;

        public double StirrupSpacing = 50.0;

        /// <summary>
        /// Cross-section area of one spiral leg, multiplied by the core circumference in the
        /// StirrupArea formula.
        /// </summary>
        public double StirrupLegArea = 50.2;

        /// <summary>
        /// The final result; it holds its previous value until calculation or RunDesignCheck runs
        /// again.
        /// </summary>
        public double DesignResistance;

        /// <summary>
        /// These four flags are assigned only on the paths that reach them, so after a run only
        /// those along the path taken are current.
        /// </summary>
        public bool IsSlender;

        public bool HasConfinement;

        public bool ExceedsBaseCapacity;

        public bool ExceedsUpperCapacity;

        public double AxialCapacity;

        public double CoreArea;

        public double ConfinementCoefficient;

        public double StirrupArea;
    }
    /// <summary>
    /// Base for design calculations: virtual hooks that do nothing by default, output methods that
    /// fall back to the short result, and static access to the global safety factor held by
    /// MathHelpers.
    /// </summary>
    public abstract class BasicClass
    {
        public virtual void parameterCalculate()
        {
        }

        public virtual void ClearResults()
        {
        }

        /// <summary>
        /// The array-returning hooks yield null rather than an empty array, so callers must check
        /// for null.
        /// </summary>
        public virtual string[] GetExtraOutput()
        {
            return null;
        }

        /// <summary>
        /// Subclasses that do not override the detailed output get the short output instead.
        /// </summary>
        public virtual List<string> resultOutput()
        {
            return this.simpleResultOutput();
        }

        public virtual string[] resultOutput000()
        {
            return null;
        }

        public virtual void calculation()
        {
        }

        public virtual string[] GetAuxiliaryOutput()
        {
            return null;
        }

        public virtual List<string> simpleResultOutput()
        {
            return new List<string>();
        }

        /// <summary>
        /// Exact floating-point comparison, so a factor computed as 0.9999999 counts as not equal
        /// to 1.
        /// </summary>
        public static bool isSafetyFactorEqual1
        {
            get
            {
                return MathHelpers.SafetyFactor == 1.0;
            }
        }

        public static double GetSafetyFactor()
        {
            return MathHelpers.SafetyFactor;
        }

        protected BasicClass()
        {
        }

        /// <summary>
        /// Read live on each access, so a change to MathHelpers.SafetyFactor affects the next
        /// calculation without any reset.
        /// </summary>
        public static double SafetyFactor
        {
            get
            {
                return MathHelpers.SafetyFactor;
            }
        }

        public virtual List<string> GetAdditionalResults()
        {
            return new List<string>();
        }

        public virtual List<string> GetFallbackResults()
        {
            return this.simpleResultOutput();
        }

        public virtual string[] simpleResultOutput000()
        {
            return null;
        }

        public virtual void ResetState()
        {
        }

        public static bool IsSafetyFactorUnity()
        {
            return MathHelpers.SafetyFactor == 1.0;
        }
    }

    /// <summary>
    /// Concrete constants. The grade-based constructors look values up per grade, and the
    /// strength-based ones derive them from the cube strength.
    /// </summary>
    public class ConcreteMaterial
    {
        /// <summary>
        /// Field defaults form a C30 set, so the parameterless constructor yields that set
        /// unchanged.
        /// </summary>
        public ConcreteGrade type = ConcreteGrade.C30;

        public double Alpha1Factor = 1.0;

        public double CubeStrength = 30.0;

        public double fc = 14.3;

        public double ft = 1.43;

        public double Ec = 30000.0;

        public double Beta1Factor = 0.8;

        public double UltimateStrain = 0.0033;

        public double TensileStrength
        {
            get
            {
                return this.ft;
            }
            set
            {
                this.ft = value;
            }
        }

        public double ConcreteModulus
        {
            get
            {
                return this.Ec;
            }
            set
            {
                this.Ec = value;
            }
        }

        /// <summary>
        /// The integer is used both as the grade index and to compute the cube strength.
        /// </summary>
        public ConcreteMaterial(int a)
        {
            this.type = (ConcreteGrade)a;
            // The grade index maps to cube strength as 15 + 5 × index; index 3 gives 30, the
            // inverse of the mapping in the double constructor.
            this.CubeStrength = 15.0 + 5.0 * a;
            this.fc = ConcreteDesignFormulas.GetAxialCompressiveDesignStrength(this.type);
            this.TensileStrength = ConcreteDesignFormulas.GetConcreteTensileDesignStrengthAlt(this.type);
            this.ConcreteModulus = ConcreteDesignFormulas.GetConcreteElasticModulus(this.type);
            this.Alpha1Factor = ConcreteDesignFormulas.GetAlpha1FactorAlt(this.CubeStrength);
            this.Beta1Factor = ConcreteDesignFormulas.GetBeta1Factor(this.CubeStrength);
            this.UltimateStrain = ConcreteDesignFormulas.GetUltimateStrainAlt(this.CubeStrength);
        }

        /// <summary>
        /// Same as the integer constructor, but takes the enum value directly.
        /// </summary>
        public ConcreteMaterial(ConcreteGrade a)
        {
            this.type = a;
            this.CubeStrength = 15.0 + 5.0 * (int)a;
            this.fc = ConcreteDesignFormulas.GetAxialCompressiveDesignStrength(a);
            this.TensileStrength = ConcreteDesignFormulas.GetConcreteTensileDesignStrengthAlt(a);
            this.ConcreteModulus = ConcreteDesignFormulas.GetConcreteElasticModulus(a);
            this.Alpha1Factor = ConcreteDesignFormulas.GetAlpha1FactorAlt(this.CubeStrength);
            this.Beta1Factor = ConcreteDesignFormulas.GetBeta1Factor(this.CubeStrength);
            this.UltimateStrain = ConcreteDesignFormulas.GetUltimateStrainAlt(this.CubeStrength);
        }

        /// <summary>
        /// Recovers the cube strength from the current fc, then refreshes only the three factors
        /// that depend on it; TensileStrength and Ec are left as they were.
        /// </summary>
        public void UpdateFromConcreteStrength()
        {
            this.CubeStrength = ConcreteDesignFormulas.ToCharacteristicStrengthAlt(this.fc) / 0.6688;    ////由fck=0.88αc1αc2fcu,k反算fcu,k
            // Fixed-point refinement: each pass scales the guess by target characteristic strength
            // ÷ the one implied by the guess, for up to 10 passes. The loop is skipped entirely
            // when fc is not positive.
            for (int i = 0; i < 10 && this.fc > 0.0; i++) this.CubeStrength *= ConcreteDesignFormulas.ToCharacteristicStrengthAlt(this.fc) / ConcreteDesignFormulas.GetCharacteristicCompressiveStrengthFromCube(this.CubeStrength);
            this.Alpha1Factor = ConcreteDesignFormulas.GetAlpha1FactorAlt(this.CubeStrength);
            this.Beta1Factor = ConcreteDesignFormulas.GetBeta1Factor(this.CubeStrength);
            this.UltimateStrain = ConcreteDesignFormulas.GetUltimateStrainAlt(this.CubeStrength);
        }

        /// <summary>
        /// Derives every constant from the cube strength, then tries to match the grade so that
        /// type reflects a standard value when one fits.
        /// </summary>
        public ConcreteMaterial(double cubeStrength)
        {
            this.CubeStrength = cubeStrength;
            this.fc = ConcreteDesignFormulas.GetDesignCompressiveStrengthFromCube(cubeStrength);
            this.TensileStrength = ConcreteDesignFormulas.GetDesignTensileStrengthFromCube(cubeStrength);
            this.ConcreteModulus = ConcreteDesignFormulas.GetElasticModulusFromCube(cubeStrength);
            this.Alpha1Factor = ConcreteDesignFormulas.GetAlpha1FactorAlt(cubeStrength);
            this.Beta1Factor = ConcreteDesignFormulas.GetBeta1Factor(cubeStrength);
            this.UltimateStrain = ConcreteDesignFormulas.GetUltimateStrainAlt(cubeStrength);
            if (MathHelpers.IsIntegral(cubeStrength))
            {
                // Reverses 15 + 5 × index: 35 gives 4, while 85 gives 14, which is outside 0–13
                // and so becomes UserDefine.
                int num = (int)(cubeStrength / 5.0 - 3.0);
                if (num < 14 && num >= 0)
                {
                    this.type = (ConcreteGrade)num;
                    return;
                }
                this.type = ConcreteGrade.UserDefine;
                return;
            }
            else
            {
                this.type = ConcreteGrade.UserDefine;
            }
        }

        public ConcreteMaterial()
        {
        }

        /// <summary>
        /// Copy constructor; all values are doubles or an enum, so the new instance shares no state
        /// with the source.
        /// </summary>
        public ConcreteMaterial(ConcreteMaterial a)
        {
            this.type = a.type;
            this.CubeStrength = a.CubeStrength;
            this.fc = a.fc;
            this.TensileStrength = a.TensileStrength;
            this.ConcreteModulus = a.ConcreteModulus;
            this.Alpha1Factor = a.Alpha1Factor;
            this.Beta1Factor = a.Beta1Factor;
            this.UltimateStrain = a.UltimateStrain;
        }

        /// <summary>
        /// Sets CubeStrength straight to the converted fc, with no division or iteration as in
        /// UpdateFromConcreteStrength, then refreshes the same three factors.
        /// </summary>
        public void RecalculateFromStrength()
        {
            this.CubeStrength = ConcreteDesignFormulas.ToCharacteristicStrengthAlt(this.fc);
            this.Alpha1Factor = ConcreteDesignFormulas.GetAlpha1FactorAlt(this.CubeStrength);
            this.Beta1Factor = ConcreteDesignFormulas.GetBeta1Factor(this.CubeStrength);
            this.UltimateStrain = ConcreteDesignFormulas.GetUltimateStrainAlt(this.CubeStrength);
        }
    }

    /// <summary>
    /// Steel constants. Defaults match HRB400 with fy 360 and Es 200000.
    /// </summary>
    public class SteelMaterial
    {
        public SteelType type = SteelType.HRB400;

        public double fy = 360.0;

        public double Es = 200000.0;

        public double YieldStrength
        {
            get
            {
                return this.fy;
            }
            set
            {
                this.fy = value;
            }
        }

        public SteelMaterial()
        {
        }

        /// <summary>
        /// Only fy is replaced here; Es keeps the 200000 default and the type is marked UserDefine.
        /// </summary>
        public SteelMaterial(double a)
        {
            this.type = SteelType.UserDefine;
            this.YieldStrength = a;
        }

        /// <summary>
        /// Casts the integer to SteelType and looks up both fy and Es for that type.
        /// </summary>
        public SteelMaterial(int a)
        {
            this.type = (SteelType)a;
            this.YieldStrength = ConcreteDesignFormulas.GetSteelYieldStrength(this.type);
            this.Es = ConcreteDesignFormulas.GetRebarElasticModulus(this.type);
        }

        public SteelMaterial(SteelType a)
        {
            this.type = a;
            this.YieldStrength = ConcreteDesignFormulas.GetSteelYieldStrength(a);
            this.Es = ConcreteDesignFormulas.GetRebarElasticModulus(a);
        }

        public SteelMaterial(SteelMaterial a)
        {
            this.type = a.type;
            this.YieldStrength = a.YieldStrength;
            this.Es = a.Es;
        }
    }
}
