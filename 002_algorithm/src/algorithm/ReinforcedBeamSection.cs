/*
 * Computes the design bending moment capacity of a rectangular reinforced concrete section with
 * tension and compression steel, and sorts it into one of four FailureMode2 cases.
 * parameterCalculate derives the effective depth, the balanced height ratio and the minimum and
 * actual reinforcement percentages. calculation then converts the compression steel into an
 * equivalent tension area, picks the case from the reinforcement percent and the stress-block
 * depth, and sets the moments and the capacity. resultOutput and simpleResultOutput only format
 * those fields, so calculation must run first. RunDesignCheck, ComputeDerivedParameters,
 * BuildResultLines and BuildSimpleResultLines repeat the same steps as their counterparts.
 */
namespace Algorithm
{
	using System.Collections.Generic;

	public class ReinforcedBeamSection : BasicClass
	{

	/// <summary>
	/// Concrete supplying fc, ft, Ec, alpha1, beta1 and the ultimate strain.
	/// </summary>
	public ConcreteMaterial Concrete = new ConcreteMaterial();
	/// <summary>
	/// Tension steel whose fy and Es drive the balanced ratio and the tension force.
	/// </summary>
	public SteelMaterial MainSteel = new SteelMaterial();
	/// <summary>
	/// Compression steel; only its fy is used, for the equivalent area and for SteelMoment.
	/// </summary>
	public SteelMaterial SecondarySteel = new SteelMaterial();

	public double SectionWidth = 300D;
	public double SectionDepth = 600D;
	/// <summary>
	/// Tension cover, so effectiveDepth = SectionDepth − CoverDistance, which is 600 − 35 = 565
	/// with the defaults.
	/// </summary>
	public double CoverDistance = 35D;
	/// <summary>
	/// Compression steel cover a's; it sets the lever arm effectiveDepth − CompressionCover and the
	/// 2a's check.
	/// </summary>
	public double CompressionCover = 35D;

	/// <summary>
	/// Tension steel area As, used in the percent check and directly in the 2a's and cracking
	/// formulas.
	/// </summary>
	public double TotalSteelArea = 1256D;
	/// <summary>
	/// Compression steel area; zero skips the 2a's branch and makes SteelMoment zero.
	/// </summary>
	public double CompressionSteelArea = 1256D;

	private double effectiveDepth = 0D;
	/// <summary>
	/// Balanced ratio ξb = beta1 / (1 + fy / (εcu·Es)); for example, beta1 0.8, fy 360, εcu 0.0033
	/// and Es 200000 give 0.8 / 1.5455 = 0.518.
	/// </summary>
	private double balancedHeightRatio = 0D;
	/// <summary>
	/// Minimum reinforcement, compared directly with ReinforcementPercent, so it must be on the
	/// same percent scale.
	/// </summary>
	private double minReinforcementPercent = 0D;

	/// <summary>
	/// The property wrappers below read the material objects on every access, so they reflect
	/// current material values.
	/// </summary>
	public double ConcreteCompressiveStrength
	{
		get
		{
			return Concrete.fc;
		}
	}

	public double ConcreteModulus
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

	public double SteelYieldStrength
	{
		get
		{
			return MainSteel.fy;
		}
	}

	public double SecondarySteelYield
	{
		get
		{
			return SecondarySteel.fy;
		}
	}

	public double SteelModulus
	{
		get
		{
			return MainSteel.Es;
		}
	}

	public double SecondarySteelModulus
	{
		get
		{
			return SecondarySteel.Es;
		}
	}

	public double UltimateConcreteStrain
	{
		get
		{
			return Concrete.UltimateStrain;
		}
	}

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

	/// <summary>
	/// These Get methods return the same values as the properties above.
	/// </summary>
	public double GetStressBlockFactor()
	{
		return Concrete.Alpha1Factor;
	}

	public double GetConcreteStrength()
	{
		return Concrete.fc;
	}

	public double GetConcreteTensileStrength()
	{
		return Concrete.TensileStrength;
	}

	public double GetConcreteModulus()
	{
		return Concrete.Ec;
	}

	public double GetStressBlockDepthFactor()
	{
		return Concrete.Beta1Factor;
	}

	public double GetUltimateConcreteStrain()
	{
		return Concrete.UltimateStrain;
	}

	public double GetSteelYieldStrength()
	{
		return MainSteel.fy;
	}

	public double GetSteelModulus()
	{
		return MainSteel.Es;
	}

	public double GetSecondarySteelYield()
	{
		return SecondarySteel.fy;
	}

	public double GetSecondarySteelModulus()
	{
		return SecondarySteel.Es;
	}

	/// <summary>
	/// Compression steel converted to an equivalent tension area A's·f'y/fy; with equal yields it
	/// equals CompressionSteelArea.
	/// </summary>
	public double SteelAreaForCompressionSteel = 0D;
	/// <summary>
	/// Tension area left to balance the concrete; with the defaults and equal yields this is 1256 −
	/// 1256 = 0, so StressBlockDepth becomes 0.
	/// </summary>
	public double SteelAreaForConcrete = 0D;

	public double ReinforcementPercent = 0D;
	public FailureMode2 FailureMode;
	public double StressBlockDepth = 0D;
	/// <summary>
	/// Holds the stress-block depth x in the yielding and over-reinforced cases, 2·CompressionCover
	/// in the 2a's case and 0.5·SectionDepth in the under-reinforced case.
	/// </summary>
	public double NeutralAxisDepth = 0D;
	/// <summary>
	/// Copy of SecondarySteelYield taken in parameterCalculate.
	/// </summary>
	public double SecondaryYieldRecord = 0D;
	/// <summary>
	/// Equals fy except in the over-reinforced case, where strain compatibility gives the stress.
	/// </summary>
	public double SteelStress = 0D;
	/// <summary>
	/// Moment of the remaining tension steel about the concrete force, σs·As1·(h0 − x/2) / 1e6.
	/// </summary>
	public double ConcreteMoment = 0D;
	/// <summary>
	/// Compression steel couple f'y·A's·(h0 − a's) / 1e6, set before the case is chosen.
	/// </summary>
	public double SteelMoment = 0D;
	public double MomentCapacity = 0D;

	/// <summary>
	/// Cases set by calculation: steel below the minimum, stress block under 2a's, yielding within
	/// ξb·h0, and beyond ξb·h0.
	/// </summary>
	public enum FailureMode2
	{
		UnderReinforcedBeam,
		ProperlyReinforcedBeamYielding,
		ProperlyReinforcedBeamUnyielding,
		OverReinforcedBeam
	}

	/// <summary>
	/// Repeats calculation step for step, with the same branches and results.
	/// </summary>
	public virtual void RunDesignCheck()
	{
		this.parameterCalculate();

		this.SteelAreaForCompressionSteel = this.CompressionSteelArea * this.SecondarySteelYield / this.SteelYieldStrength;
		this.SteelAreaForConcrete = this.TotalSteelArea - this.SteelAreaForCompressionSteel;

		this.SteelMoment = this.SecondarySteelYield * this.CompressionSteelArea * (this.effectiveDepth - this.CompressionCover) / 1e+06;

		if (this.ReinforcementPercent < minReinforcementPercent)
		{
			this.FailureMode = FailureMode2.UnderReinforcedBeam;

			double n = this.SteelModulus / this.ConcreteModulus;
			double f = 2.0 * n * this.TotalSteelArea / this.SectionWidth / this.SectionDepth;
			this.NeutralAxisDepth = 0.5 * this.SectionDepth;
			this.MomentCapacity = 0.292 * (1.0 + 2.5 * f) * this.ConcreteTensileStrength * this.SectionWidth * this.SectionDepth * this.SectionDepth / 1e+06 / BasicClass.SafetyFactor;

			this.SteelStress = this.SteelYieldStrength;
		}
		else
		{
			this.SteelStress = this.SteelYieldStrength;
			this.StressBlockDepth = this.SteelYieldStrength * this.SteelAreaForConcrete / (this.alpha1 * this.ConcreteCompressiveStrength * this.SectionWidth);
			this.NeutralAxisDepth = this.StressBlockDepth;
			if (this.NeutralAxisDepth < 2.0 * this.CompressionCover && this.CompressionSteelArea > 0.0)
			{
				this.NeutralAxisDepth = 2.0 * this.CompressionCover;
				this.MomentCapacity = this.SteelYieldStrength * this.TotalSteelArea * this.effectiveDepth * (1.0 - this.CompressionCover / this.effectiveDepth) / 1e+06 / BasicClass.SafetyFactor;
				this.FailureMode = FailureMode2.ProperlyReinforcedBeamUnyielding;
			}
			else if (this.NeutralAxisDepth <= this.balancedHeightRatio * this.effectiveDepth)
			{
				this.ConcreteMoment = this.SteelStress * this.SteelAreaForConcrete * (this.effectiveDepth - this.NeutralAxisDepth / 2.0) / 1e+06;
				this.MomentCapacity = (this.ConcreteMoment + this.SteelMoment) / BasicClass.SafetyFactor;
				this.FailureMode = FailureMode2.ProperlyReinforcedBeamYielding;
			}
			else
			{
				this.FailureMode = FailureMode2.OverReinforcedBeam;

				this.NeutralAxisDepth = this.beta1 * this.effectiveDepth / (1.0 + this.alpha1 * this.ConcreteCompressiveStrength * this.SectionWidth * this.effectiveDepth * (this.beta1 - this.balancedHeightRatio) / (this.SteelYieldStrength * this.SteelAreaForConcrete));
				this.SteelStress = this.SteelYieldStrength * (this.NeutralAxisDepth / this.effectiveDepth - this.beta1) / (this.balancedHeightRatio - this.beta1);
				this.ConcreteMoment = this.SteelStress * this.SteelAreaForConcrete * (this.effectiveDepth - this.NeutralAxisDepth / 2.0) / 1e+06;
				this.MomentCapacity = (this.ConcreteMoment + this.SteelMoment) / BasicClass.SafetyFactor;
			}
		}
	}

	public override void calculation()
	{
		// Must run first, because effectiveDepth, balancedHeightRatio and both percentages are
		// read below.
		this.parameterCalculate();

		// With f'y = fy, A's converts one to one, for example 1256 to 1256.
		this.SteelAreaForCompressionSteel = this.CompressionSteelArea * this.SecondarySteelYield / this.SteelYieldStrength;
		this.SteelAreaForConcrete = this.TotalSteelArea - this.SteelAreaForCompressionSteel;

		// Computed for every case, although only the yielding and over-reinforced cases add it
		// into MomentCapacity.
		this.SteelMoment = this.SecondarySteelYield * this.CompressionSteelArea * (this.effectiveDepth - this.CompressionCover) / 1e+06;

		// Below the minimum steel, the capacity comes from a cracking formula instead of the
		// stress block, and StressBlockDepth keeps its previous value.
		if (this.ReinforcementPercent < minReinforcementPercent)
		{
			this.FailureMode = FailureMode2.UnderReinforcedBeam;

			// n = Es/Ec and f = 2·n·As/(b·h); for example, n = 6.67 gives f = 2 × 6.67 × 1256 /
			// 180000 = 0.093, and 0.292 × (1 + 2.5 × 0.093) = 0.360 times ft·b·h².
			double n = this.SteelModulus / this.ConcreteModulus;
			double f = 2.0 * n * this.TotalSteelArea / this.SectionWidth / this.SectionDepth;
			this.NeutralAxisDepth = 0.5 * this.SectionDepth;
			this.MomentCapacity = 0.292 * (1.0 + 2.5 * f) * this.ConcreteTensileStrength * this.SectionWidth * this.SectionDepth * this.SectionDepth / 1e+06 / BasicClass.SafetyFactor;

			// In this case SteelStress is reported as fy.
			this.SteelStress = this.SteelYieldStrength;
		}
		else
		{
			this.SteelStress = this.SteelYieldStrength;
			// x = fy·As1 / (alpha1·fc·b), the depth whose concrete force balances the remaining
			// tension.
			this.StressBlockDepth = this.SteelYieldStrength * this.SteelAreaForConcrete / (this.alpha1 * this.ConcreteCompressiveStrength * this.SectionWidth);
			this.NeutralAxisDepth = this.StressBlockDepth;
			// When x < 2a's and compression steel exists, x is set to 2a's and the moment is
			// fy·As·(h0 − a's); with the defaults and fy 360 this is 360 × 1256 × 530 / 1e6 =
			// 239.6 before SafetyFactor.
			if (this.NeutralAxisDepth < 2.0 * this.CompressionCover && this.CompressionSteelArea > 0.0)
			{
				this.NeutralAxisDepth = 2.0 * this.CompressionCover;
				this.MomentCapacity = this.SteelYieldStrength * this.TotalSteelArea * this.effectiveDepth * (1.0 - this.CompressionCover / this.effectiveDepth) / 1e+06 / BasicClass.SafetyFactor;
				this.FailureMode = FailureMode2.ProperlyReinforcedBeamUnyielding;
			}
			else if (this.NeutralAxisDepth <= this.balancedHeightRatio * this.effectiveDepth)
			{
				// Yielding case, x ≤ ξb·h0: the capacity is the concrete couple plus the
				// compression steel couple.
				this.ConcreteMoment = this.SteelStress * this.SteelAreaForConcrete * (this.effectiveDepth - this.NeutralAxisDepth / 2.0) / 1e+06;
				this.MomentCapacity = (this.ConcreteMoment + this.SteelMoment) / BasicClass.SafetyFactor;
				this.FailureMode = FailureMode2.ProperlyReinforcedBeamYielding;
			}
			else
			{
				this.FailureMode = FailureMode2.OverReinforcedBeam;

				// Over-reinforced case: x satisfies force balance with σs = fy·(x/h0 − beta1)/(ξb
				// − beta1), which gives x = beta1·h0 / (1 + alpha1·fc·b·h0·(beta1 − ξb)/(fy·As1)).
				this.NeutralAxisDepth = this.beta1 * this.effectiveDepth / (1.0 + this.alpha1 * this.ConcreteCompressiveStrength * this.SectionWidth * this.effectiveDepth * (this.beta1 - this.balancedHeightRatio) / (this.SteelYieldStrength * this.SteelAreaForConcrete));
				this.SteelStress = this.SteelYieldStrength * (this.NeutralAxisDepth / this.effectiveDepth - this.beta1) / (this.balancedHeightRatio - this.beta1);
				this.ConcreteMoment = this.SteelStress * this.SteelAreaForConcrete * (this.effectiveDepth - this.NeutralAxisDepth / 2.0) / 1e+06;
				this.MomentCapacity = (this.ConcreteMoment + this.SteelMoment) / BasicClass.SafetyFactor;
			}
		}
	}

	/// <summary>
	/// Derives the section constants that calculation branches on, so it must run before the case
	/// is chosen.
	/// </summary>
	public override void parameterCalculate()
	{
		this.effectiveDepth = this.SectionDepth - this.CoverDistance;
		this.balancedHeightRatio = this.beta1 / (1.0 + this.SteelYieldStrength / (this.UltimateConcreteStrain * this.SteelModulus));
		// Minimum ratio for bending, from ConcreteDesignFormulas using fy and ft.
		minReinforcementPercent = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.Bending, this.SteelYieldStrength, this.ConcreteTensileStrength);
		// Multiplying by 100 keeps the ratio in percent; the defaults give 1256 / 169500 × 100 =
		// 0.741.
		this.ReinforcementPercent = this.TotalSteelArea / (this.SectionWidth * this.effectiveDepth) * 100.0;

		this.SecondaryYieldRecord = this.SecondarySteelYield;
	}

	/// <summary>
	/// Same steps as parameterCalculate.
	/// </summary>
	public virtual void ComputeDerivedParameters()
	{
		this.effectiveDepth = this.SectionDepth - this.CoverDistance;
		this.balancedHeightRatio = this.beta1 / (1.0 + this.SteelYieldStrength / (this.UltimateConcreteStrain * this.SteelModulus));
		minReinforcementPercent = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.Bending, this.SteelYieldStrength, this.ConcreteTensileStrength);
		this.ReinforcementPercent = this.TotalSteelArea / (this.SectionWidth * this.effectiveDepth) * 100.0;

		this.SecondaryYieldRecord = this.SecondarySteelYield;
	}

	/// <summary>
	/// Produces the same lines as simpleResultOutput.
	/// </summary>
	public virtual List<string> BuildSimpleResultLines()
	{
		List<string> lines = new List<string>();

		switch (this.FailureMode)
		{
			case Algorithm.ReinforcedBeamSection.FailureMode2.ProperlyReinforcedBeamYielding:
				lines.Add(ResultText.GetSummaryText(""));
				break;
			case Algorithm.ReinforcedBeamSection.FailureMode2.ProperlyReinforcedBeamUnyielding:
				lines.Add(ResultText.GetSummaryText(""));
				break;
			case Algorithm.ReinforcedBeamSection.FailureMode2.OverReinforcedBeam:
				lines.Add(ResultText.GetSummaryText(""));
				break;
			case Algorithm.ReinforcedBeamSection.FailureMode2.UnderReinforcedBeam:
				lines.Add(ResultText.GetSummaryText(""));
				break;
		}

		lines.Add(ResultText.GetSummaryText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetSummaryText(""));

		return lines;
	}

	public override List<string> resultOutput()
	{
		// Section constants come first; the under-reinforced case returns early with its neutral
		// axis and capacity, while the other cases add the equivalent areas and the stress-block
		// depth, then lines for their own case. Empty strings are blank separators.
		List<string> lines = new List<string>();

		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.effectiveDepth, 0) + ResultText.GetDetailText(""));
		lines.Add("");
		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.balancedHeightRatio, 3));
		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(minReinforcementPercent, 2) + ResultText.GetDetailText(""));
		lines.Add("");
		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.ReinforcementPercent, 2) + ResultText.GetDetailText(""));

		// Returns early because the area and stress-block lines below do not apply to the cracking
		// formula.
		if (this.FailureMode == Algorithm.ReinforcedBeamSection.FailureMode2.UnderReinforcedBeam)
		{
			lines.Add(ResultText.GetDetailText(""));
			lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.NeutralAxisDepth, 1) + ResultText.GetDetailText(""));
			lines.Add(ResultText.GetDetailText(""));
			if (BasicClass.isSafetyFactorEqual1)
				lines.Add(ResultText.GetDetailText(""));
			else
				lines.Add(ResultText.GetDetailText(""));
			lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));

			return lines;
		}

		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.SteelAreaForCompressionSteel, 0) + ResultText.GetDetailText(""));
		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.SteelAreaForConcrete, 0) + ResultText.GetDetailText(""));
		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.StressBlockDepth, 1) + ResultText.GetDetailText(""));
		lines.Add("");

		// No UnderReinforcedBeam case is needed here, since that case has already returned.
		switch (this.FailureMode)
		{
			case Algorithm.ReinforcedBeamSection.FailureMode2.ProperlyReinforcedBeamYielding:
				lines.Add(ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.ConcreteMoment,false) + ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.SteelMoment,false) + ResultText.GetDetailText(""));
				if (BasicClass.isSafetyFactorEqual1)
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				else
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				break;
			case Algorithm.ReinforcedBeamSection.FailureMode2.ProperlyReinforcedBeamUnyielding:
				lines.Add(ResultText.GetDetailText(""));
				if (BasicClass.isSafetyFactorEqual1)
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				else
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				break;
			case Algorithm.ReinforcedBeamSection.FailureMode2.OverReinforcedBeam:
				lines.Add(ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.SteelMoment,false) + ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.NeutralAxisDepth,false) + ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.SteelStress,false) + ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.ConcreteMoment,false) + ResultText.GetDetailText(""));
				if (BasicClass.isSafetyFactorEqual1)
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				else
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				break;
		}

		return lines;
	}

	/// <summary>
	/// Produces the same lines as resultOutput.
	/// </summary>
	public virtual List<string> BuildResultLines()
	{
		List<string> lines = new List<string>();

		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.effectiveDepth, 0) + ResultText.GetDetailText(""));
		lines.Add("");
		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.balancedHeightRatio, 3));
		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(minReinforcementPercent, 2) + ResultText.GetDetailText(""));
		lines.Add("");
		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.ReinforcementPercent, 2) + ResultText.GetDetailText(""));

		if (this.FailureMode == Algorithm.ReinforcedBeamSection.FailureMode2.UnderReinforcedBeam)
		{
			lines.Add(ResultText.GetDetailText(""));
			lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.NeutralAxisDepth, 1) + ResultText.GetDetailText(""));
			lines.Add(ResultText.GetDetailText(""));
			if (BasicClass.isSafetyFactorEqual1)
				lines.Add(ResultText.GetDetailText(""));
			else
				lines.Add(ResultText.GetDetailText(""));
			lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));

			return lines;
		}

		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.SteelAreaForCompressionSteel, 0) + ResultText.GetDetailText(""));
		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.SteelAreaForConcrete, 0) + ResultText.GetDetailText(""));
		lines.Add(ResultText.GetDetailText("") + MathHelpers.RoundTo(this.StressBlockDepth, 1) + ResultText.GetDetailText(""));
		lines.Add("");

		switch (this.FailureMode)
		{
			case Algorithm.ReinforcedBeamSection.FailureMode2.ProperlyReinforcedBeamYielding:
				lines.Add(ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.ConcreteMoment,false) + ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.SteelMoment,false) + ResultText.GetDetailText(""));
				if (BasicClass.isSafetyFactorEqual1)
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				else
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				break;
			case Algorithm.ReinforcedBeamSection.FailureMode2.ProperlyReinforcedBeamUnyielding:
				lines.Add(ResultText.GetDetailText(""));
				if (BasicClass.isSafetyFactorEqual1)
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				else
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				break;
			case Algorithm.ReinforcedBeamSection.FailureMode2.OverReinforcedBeam:
				lines.Add(ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.SteelMoment,false) + ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.NeutralAxisDepth,false) + ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.SteelStress,false) + ResultText.GetDetailText(""));
				lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.ConcreteMoment,false) + ResultText.GetDetailText(""));
				if (BasicClass.isSafetyFactorEqual1)
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				else
					lines.Add(ResultText.GetDetailText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetDetailText(""));
				break;
		}

		return lines;
	}

	public override List<string> simpleResultOutput()
	{
		// Summary: one line naming the case, then MomentCapacity; a FailureMode outside the four
		// cases adds only the capacity line.
		List<string> lines = new List<string>();

		switch (this.FailureMode)
		{
			case Algorithm.ReinforcedBeamSection.FailureMode2.ProperlyReinforcedBeamYielding:
				lines.Add(ResultText.GetSummaryText(""));
				break;
			case Algorithm.ReinforcedBeamSection.FailureMode2.ProperlyReinforcedBeamUnyielding:
				lines.Add(ResultText.GetSummaryText(""));
				break;
			case Algorithm.ReinforcedBeamSection.FailureMode2.OverReinforcedBeam:
				lines.Add(ResultText.GetSummaryText(""));
				break;
			case Algorithm.ReinforcedBeamSection.FailureMode2.UnderReinforcedBeam:
				lines.Add(ResultText.GetSummaryText(""));
				break;
		}

		lines.Add(ResultText.GetSummaryText("") + MathHelpers.FormatDecimalPlaces(this.MomentCapacity,false) + ResultText.GetSummaryText(""));

		return lines;
	}

	}

}
