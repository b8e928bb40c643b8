/*
 * Checks a rectangular concrete section under shear acting along both axes and sizes its
 * transverse reinforcement per unit spacing for each axis. A run starts with parameterCalculate
 * (or PrepareInputs), which derives effective depths, area and load angle and rescales the input
 * fields in place. Next, calculation or PerformDesignCheck compares the loads with a section upper
 * limit, picks a shape factor from LoadType, computes required and provided reinforcement, checks
 * the combined capacity and sets ResultState. Both end by dividing forces by 1000 and turning
 * Angle into degrees, so the report methods must run afterward; because inputs are overwritten,
 * one object holds one run.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
	/// <summary>
	/// Overrides the virtual steps calculation, parameterCalculate, resultOutput and
	/// simpleResultOutput of BasicClass; SafetyFactor and isSafetyFactorEqual1 are static on
	/// BasicClass, so every instance shares them.
	/// </summary>
	public class ColumnSection : BasicClass
	{
		/// <summary>
		/// Set by the preparation step as SectionHeight minus CoverX, which is 500 − 30 = 470 with
		/// the defaults; it drives the X section limit, shape factor and reinforcement.
		/// </summary>
		public double EffectiveDepthX;

		/// <summary>
		/// SectionWidth minus CoverY, which is 300 − 30 = 270 with the defaults.
		/// </summary>
		public double EffectiveDepthY;

		/// <summary>
		/// SectionWidth × SectionHeight, 150000 with the defaults; the axial force is capped at
		/// 0.3·fc·GrossArea.
		/// </summary>
		public double GrossArea;

		/// <summary>
		/// Stays at its default, HaveSolution, until calculation or PerformDesignCheck runs; both
		/// summary outputs switch on it.
		/// </summary>
		public ColumnSection.DesignResult ResultState;

		/// <summary>
		/// Holds atan(DesignLoadY/DesignLoadX) in radians while the design runs and in degrees
		/// afterward; the default loads 50/20 give about 1.19 rad, reported as about 68.2.
		/// </summary>
		public double Angle;

		/// <summary>
		/// Factor returned by ConcreteDesignFormulas for the cube strength; it multiplies both
		/// section upper limits.
		/// </summary>
		public double ConcreteStrengthFactor;

		/// <summary>
		/// X section upper limit, 0.25·factor·fc·SectionWidth·EffectiveDepthX·cos(Angle), divided
		/// by 1000 once the run ends.
		/// </summary>
		public double CapacityX;

		public double CapacityY;

		/// <summary>
		/// 1.75/(ShapeFactorX + 1), so it ranges from 0.4375 at factor 3 to 0.875 at factor 1.
		/// </summary>
		public double ConfinementFactorX;

		public double ConfinementFactorY;

		/// <summary>
		/// X reinforcement per unit spacing from the formula before the minimum is applied; it is
		/// negative when the concrete and axial terms alone exceed the load.
		/// </summary>
		public double RequiredAreaX;

		public double RequiredAreaY;

		/// <summary>
		/// The larger of RequiredAreaX and the minimum LimitRatio/100 × SectionWidth.
		/// </summary>
		public double ProvidedAreaX;

		public double ProvidedAreaY;

		/// <summary>
		/// Combined concrete, reinforcement and axial resistance along X, built from ProvidedAreaX.
		/// </summary>
		public double ShearCapacityX;

		public double ShearCapacityY;

		/// <summary>
		/// X resistance reduced for interaction with the Y load; compared with DesignLoadX to
		/// decide OverMin.
		/// </summary>
		public double LimitX;

		public double LimitY;

		/// <summary>
		/// Returns the same value as the TensileStrength property, which the design formulas use.
		/// </summary>
		public double TensileStrengthValue()
		{
			return this.Material.TensileStrength;
		}

		public double ConcreteStrength
		{
			get
			{
				return this.Material.fc;
			}
		}

		/// <summary>
		/// Builds the same short lines as simpleResultOutput from ResultState: two fixed lines when
		/// the section limit failed, the provided X and Y amounts plus one extra line when the
		/// interaction check failed, and just the two provided amounts otherwise. It only reads
		/// fields, so it reflects whatever the last run left.
		/// </summary>
		public virtual List<string> GetReinforcementSummary()
		{
			List<string> list = new List<string>();
			switch (this.ResultState)
			{
			case ColumnSection.DesignResult.OverMax:
				list.Add(ResultText.dor(""));
				list.Add(ResultText.dor(""));
				return list;
			case ColumnSection.DesignResult.OverMin:
				list.Add(ResultText.dor("LXN2eC9zPQ==") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaX, false) + ResultText.dor("AW0="));
				list.Add(ResultText.dor("LXN2eS9zPQ==") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaY, false) + ResultText.dor("AW0="));
				list.Add(ResultText.dor(""));
				return list;
			default:
				list.Add(ResultText.dor("LXN2eC9zPQ==") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaX, false) + ResultText.dor("AW0="));
				list.Add(ResultText.dor("LXN2eS9zPQ==") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaY, false) + ResultText.dor("AW0="));
				return list;
			}
		}

		public double CubeStrength
		{
			get
			{
				return this.Material.CubeStrength;
			}
		}

		public double ElasticModulus
		{
			get
			{
				return this.Material.Ec;
			}
		}

		/// <summary>
		/// Same value as SteelYieldStrength, so it also sees the 360 cap once preparation has run.
		/// </summary>
		public double ReadSteelYield()
		{
			return this.Steel.fy;
		}

		public double ReadConcreteStrength()
		{
			return this.Material.fc;
		}

		public double ReadCubeStrength()
		{
			return this.Material.CubeStrength;
		}

		/// <summary>
		/// All inputs come from field initialisers; callers set fields before running a design
		/// method.
		/// </summary>
		public ColumnSection()
		{
		}

		/// <summary>
		/// Derives geometry and the load angle, then rescales inputs in place: layer spacing and
		/// axial force by 1000, moments by 10^6, design loads by 1000 and SafetyFactor. Nothing
		/// guards against a repeat, so calling it twice on one object scales the fields twice.
		/// </summary>
		public override void parameterCalculate()
		{
			this.EffectiveDepthX = this.SectionHeight - this.CoverX;
			this.EffectiveDepthY = this.SectionWidth - this.CoverY;
			this.GrossArea = this.SectionWidth * this.SectionHeight;
			// Taken before scaling; both loads get the same factor, so the ratio is unchanged. A
			// zero DesignLoadX with positive DesignLoadY gives an infinite ratio, for which Atan
			// returns π/2.
			this.Angle = Math.Atan(this.DesignLoadY / this.DesignLoadX);
			this.LayerSpacing *= 1000.0;
			this.AxialForce *= 1000.0;
			this.MomentX *= 1000000.0;
			this.MomentY *= 1000000.0;
			// The safety factor is folded in here, so later steps and the reported loads include
			// it.
			this.DesignLoadX = this.DesignLoadX * 1000.0 * BasicClass.SafetyFactor;
			this.DesignLoadY = this.DesignLoadY * 1000.0 * BasicClass.SafetyFactor;
			// A yield strength above 360 is replaced inside Steel itself, so SteelYieldStrength
			// returns 360 from then on; YieldCapped records this for the report.
			if (this.SteelYieldStrength > 360.0)
			{
				this.YieldCapped = true;
				this.Steel.fy = 360.0;
			}
		}

		/// <summary>
		/// Produces the same line list as resultOutput: geometry and angle, optional warnings, the
		/// section-limit check per axis, shape factor, confinement factor and reinforcement for X
		/// and Y, then the interaction check. Values must already be back in reported units, so
		/// call it after a design run.
		/// </summary>
		public virtual List<string> BuildDetailedReport()
		{
			List<string> list = new List<string>();
			// text and text2 are per-axis labels appended to load terms; another label is used
			// when the shared safety factor is not 1.
			string text = ResultText.dos("CHg=");
			if (!BasicClass.isSafetyFactorEqual1)
			{
				text = ResultText.dos("");
			}
			string text2 = ResultText.dos("CHk=");
			if (!BasicClass.isSafetyFactorEqual1)
			{
				text2 = ResultText.dos("");
			}
			if (this.YieldCapped)
			{
				list.Add(ResultText.dos(""));
			}
			list.Add(ResultText.dos("") + MathHelpers.RoundTo(this.EffectiveDepthX, 1) + ResultText.dos("M20="));
			list.Add(ResultText.dos("") + MathHelpers.RoundTo(this.EffectiveDepthY, 1) + ResultText.dos("M20="));
			list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.Angle, false) + ResultText.dos("nLA="));
			// Angle is in degrees here; an extra note is added when the load direction lies within
			// 10 of either axis, for example at 5 or 85.
			if (this.Angle >= 0.0 && this.Angle <= 10.0)
			{
				list.Add(ResultText.dos("u72T5pac5ZCR5Ymq5Yqb6K6+6K6h5YC8VueahOS9nOeUqOaWueWQkeS4jljovbTnmoTlpLnop5LlnKgwwrB+MTDCsOaXtu+8jOW7uuiuruaMieeFp+WNleWQkeWPl+WJquaehOS7tui/m+ihjOiuoeeulw=="));
			}
			else if (this.Angle >= 80.0 && this.Angle <= 90.0)
			{
				list.Add(ResultText.dos("u72T5pac5ZCR5Ymq5Yqb6K6+6K6h5YC8VueahOS9nOeUqOaWueWQkeS4jljovbTnmoTlpLnop5LlnKg4MMKwfjkwwrDml7bvvIzlu7rorq7mjInnhafljZXlkJHlj5fliarmnoTku7bov5vooYzorqHnrpc="));
			}
			// Same cap as in the design methods; the full design path has already clamped
			// AxialForce to it, so this note can appear after the OverMax early return, which
			// skips that clamp.
			double num = 0.3 * this.ConcreteStrength * this.GrossArea;
			if (this.AxialForce > num)
			{
				list.Add(ResultText.dos("Hz1iw5doPQ==") + MathHelpers.RoundTo(this.GrossArea, 1) + ResultText.dos(""));
				// AxialForce is still in the scaled unit, hence the division by 1000.
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.AxialForce / 1000.0, false) + ResultText.dos("NU4="));
			}
			list.Add("");
			list.Add(ResultText.dos("") + MathHelpers.RoundTo(this.ConcreteStrengthFactor, 3));
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.CapacityX, false) + ResultText.dos("NU4="));
			// Both sides were divided by 1000 at the end of the run, so this matches the
			// comparison that set OverMax.
			if (this.DesignLoadX > this.CapacityX)
			{
				list.Add(text + ResultText.dos("sbyeVngsbWF4"));
				list.Add(ResultText.dos(""));
			}
			else
			{
				list.Add(ResultText.dos("vIi0") + text + ResultText.dos("vImkVngsbWF4"));
			}
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.CapacityY, false) + ResultText.dos("NU4="));
			if (this.DesignLoadY > this.CapacityY)
			{
				list.Add(text2 + ResultText.dos("sbyeVnksbWF4"));
				list.Add(ResultText.dos(""));
			}
			else
			{
				list.Add(ResultText.dos("vIi0") + text2 + ResultText.dos("vImkVnksbWF4"));
			}
			list.Add("");
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("vIi1zrt4PQ==") + MathHelpers.RoundTo(this.ShapeFactorX, 3));
			list.Add(ResultText.dos("") + MathHelpers.RoundTo(this.ConfinementFactorX, 3));
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("uZSx") + text + ResultText.dos(""));
			// Repeats the minimum test from the design: below the minimum, both the computed and
			// the adopted minimum are listed, otherwise only the computed value.
			if (this.RequiredAreaX < this.LimitRatio / 100.0 * this.SectionWidth)
			{
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.RequiredAreaX, false) + ResultText.dos(""));
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaX, false) + ResultText.dos("M20="));
			}
		    else
			{
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.RequiredAreaX, false) + ResultText.dos(""));
			}
			list.Add(ResultText.dos("duWFtuS4re+8jM+BbWluPQ==") + MathHelpers.FormatDecimalPlaces(this.LimitRatio, false) + ResultText.dos("eyk="));
			list.Add("");
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("vIi1zrt5PQ==") + MathHelpers.RoundTo(this.ShapeFactorY, 3));
			list.Add(ResultText.dos("") + MathHelpers.RoundTo(this.ConfinementFactorY, 3));
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("uZSx") + text2 + ResultText.dos(""));
			if (this.RequiredAreaY < this.LimitRatio / 100.0 * this.SectionHeight)
			{
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.RequiredAreaY, false) + ResultText.dos(""));
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaY, false) + ResultText.dos("M20="));
			}
			else
			{
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.RequiredAreaY, false) + ResultText.dos(""));
			}
			list.Add("");
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.ShearCapacityX, false) + ResultText.dos("NU4="));
			list.Add(ResultText.dos(""));
			// When the X interaction limit fails, the Y interaction lines are not added at all.
			if (this.DesignLoadX > this.LimitX)
			{
				list.Add(ResultText.dos("Yw==") + MathHelpers.FormatDecimalPlaces(this.LimitX, false) + ResultText.dos("") + text);
				list.Add(ResultText.dos(""));
			}
			else
			{
				list.Add(ResultText.dos("Yw==") + MathHelpers.FormatDecimalPlaces(this.LimitX, false) + ResultText.dos("NU7iiaU=") + text);
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.ShearCapacityY, false) + ResultText.dos("NU4="));
				list.Add(ResultText.dos(""));
				if (this.DesignLoadY > this.LimitY)
				{
					list.Add(ResultText.dos("Yw==") + MathHelpers.FormatDecimalPlaces(this.LimitY, false) + ResultText.dos("") + text2);
					list.Add(ResultText.dos(""));
				}
				else
				{
					list.Add(ResultText.dos("Yw==") + MathHelpers.FormatDecimalPlaces(this.LimitY, false) + ResultText.dos("NU7iiaU=") + text2);
					list.Add(ResultText.dos(""));
				}
			}
			return list;
		}

		public double ReadBeta1()
		{
			return this.Material.Beta1Factor;
		}

		public double TensileStrength
		{
			get
			{
				return this.Material.TensileStrength;
			}
		}

		/// <summary>
		/// Full design pass; it calls parameterCalculate first, so it needs unscaled inputs and
		/// leaves ResultState set and forces back in the reported scale.
		/// </summary>
		public override void calculation()
		{
			this.parameterCalculate();
			this.ConcreteStrengthFactor = ConcreteDesignFormulas.GetConcreteStrengthFactor(this.CubeStrength);
			this.CapacityX = 0.25 * this.ConcreteStrengthFactor * this.ConcreteStrength * this.SectionWidth * this.EffectiveDepthX * Math.Cos(this.Angle);
			this.CapacityY = 0.25 * this.ConcreteStrengthFactor * this.ConcreteStrength * this.SectionHeight * this.EffectiveDepthY * Math.Sin(this.Angle);
			// Section too small: the run stops with OverMax and skips shape factors, the axial
			// clamp and reinforcement; only capacities, loads and Angle are converted back.
			if (this.DesignLoadX > this.CapacityX || this.DesignLoadY > this.CapacityY)
			{
				this.ResultState = ColumnSection.DesignResult.OverMax;
				this.CapacityX /= 1000.0;
				this.CapacityY /= 1000.0;
				this.DesignLoadX /= 1000.0;
				this.DesignLoadY /= 1000.0;
				this.Angle = MathHelpers.RadiansToDegrees(this.Angle);
				return;
			}
			// Chooses the shape factor per axis; UserDefine has no case, so ShapeFactorX/Y keep
			// the values they already held (1.5 by default).
			switch (this.LoadType)
			{
			case ColumnSection.LoadType2.FrameColumn:
			case ColumnSection.LoadType2.FrameColumnInLayer:
			case ColumnSection.LoadType2.ConcentratedLoad:
				// The shared case tests LoadType again: FrameColumn uses moment over load and
				// depth, FrameColumnInLayer half the layer spacing over depth, ConcentratedLoad
				// ShearSpan over depth.
				if (this.LoadType != ColumnSection.LoadType2.FrameColumn)
				{
					if (this.LoadType != ColumnSection.LoadType2.FrameColumnInLayer)
					{
						if (this.LoadType == ColumnSection.LoadType2.ConcentratedLoad)
						{
							// Clamped to 1.5..3; with the defaults 1000/470 ≈ 2.13 stays, while
							// 1000/270 ≈ 3.70 for Y becomes 3.
							this.ShapeFactorX = this.ShearSpan / this.EffectiveDepthX;
							if (this.ShapeFactorX < 1.5)
							{
								this.ShapeFactorX = 1.5;
							}
							else if (this.ShapeFactorX > 3.0)
							{
								this.ShapeFactorX = 3.0;
							}
							this.ShapeFactorY = this.ShearSpan / this.EffectiveDepthY;
							if (this.ShapeFactorY < 1.5)
							{
								this.ShapeFactorY = 1.5;
							}
							else if (this.ShapeFactorY > 3.0)
							{
								this.ShapeFactorY = 3.0;
							}
						}
					}
					else
					{
						// LayerSpacing was multiplied by 1000, so the default 3 becomes 3000;
						// 3000/940 ≈ 3.19 and 3000/540 ≈ 5.56 both clamp to 3. This branch's range
						// is 1..3.
						this.ShapeFactorX = this.LayerSpacing / (2.0 * this.EffectiveDepthX);
						if (this.ShapeFactorX < 1.0)
						{
							this.ShapeFactorX = 1.0;
						}
						else if (this.ShapeFactorX > 3.0)
						{
							this.ShapeFactorX = 3.0;
						}
						this.ShapeFactorY = this.LayerSpacing / (2.0 * this.EffectiveDepthY);
						if (this.ShapeFactorY < 1.0)
						{
							this.ShapeFactorY = 1.0;
						}
						else if (this.ShapeFactorY > 3.0)
						{
							this.ShapeFactorY = 3.0;
						}
					}
				}
				else
				{
					// MomentX is multiplied by SafetyFactor to match DesignLoadX, which already
					// carries it. Defaults: 5×10^7 / 20000 / 470 ≈ 5.32, clamped to 3.
					this.ShapeFactorX = this.MomentX * BasicClass.SafetyFactor / this.DesignLoadX / this.EffectiveDepthX;
					if (this.ShapeFactorX < 1.0)
					{
						this.ShapeFactorX = 1.0;
					}
					else if (this.ShapeFactorX > 3.0)
					{
						this.ShapeFactorX = 3.0;
					}
					this.ShapeFactorY = this.MomentY * BasicClass.SafetyFactor / this.DesignLoadY / this.EffectiveDepthY;
					if (this.ShapeFactorY < 1.0)
					{
						this.ShapeFactorY = 1.0;
					}
					else if (this.ShapeFactorY > 3.0)
					{
						this.ShapeFactorY = 3.0;
					}
				}
				break;
			case ColumnSection.LoadType2.UniformLoad:
				// Fixed 1.5 for both axes, giving a confinement factor of 0.7.
				this.ShapeFactorX = 1.5;
				this.ShapeFactorY = this.ShapeFactorX;
				break;
			}
			this.ConfinementFactorX = 1.75 / (this.ShapeFactorX + 1.0);
			this.ConfinementFactorY = 1.75 / (this.ShapeFactorY + 1.0);
			// The axial force is limited to 0.3·fc·GrossArea before entering the 0.07·N terms; the
			// field is overwritten, so the report shows the clamped value.
			double num = 0.3 * this.ConcreteStrength * this.GrossArea;
			this.AxialForce = ((this.AxialForce < num) ? this.AxialForce : num);
			// num2 is tan(Angle); sqrt(1 + num2²) equals 1/cos(Angle) and sqrt(1 + 1/num2²) equals
			// 1/sin(Angle), so each axis designs for its load divided by its direction cosine.
			double num2 = this.DesignLoadY / this.DesignLoadX;
			double num3 = num2 * num2;
			// Subtracts the concrete and axial contributions from the magnified load, then divides
			// by yield strength and depth to get area per unit spacing.
			this.RequiredAreaX = (this.DesignLoadX * Math.Sqrt(1.0 + num3) - this.ConfinementFactorX * this.TensileStrength * this.SectionWidth * this.EffectiveDepthX - 0.07 * this.AxialForce) / this.SteelYieldStrength / this.EffectiveDepthX;
			// The minimum is LimitRatio percent of SectionWidth; the default 0.4 gives 0.004 × 300
			// = 1.2.
			if (this.RequiredAreaX < this.LimitRatio / 100.0 * this.SectionWidth)
			{
				this.ProvidedAreaX = this.LimitRatio / 100.0 * this.SectionWidth;
			}
			else
			{
				this.ProvidedAreaX = this.RequiredAreaX;
			}
			this.RequiredAreaY = (this.DesignLoadY * Math.Sqrt(1.0 + 1.0 / num3) - this.ConfinementFactorY * this.TensileStrength * this.SectionHeight * this.EffectiveDepthY - 0.07 * this.AxialForce) / this.SteelYieldStrength / this.EffectiveDepthY;
			// The Y minimum uses SectionHeight: 0.004 × 500 = 2.0 with the defaults.
			if (this.RequiredAreaY < this.LimitRatio / 100.0 * this.SectionHeight)
			{
				this.ProvidedAreaY = this.LimitRatio / 100.0 * this.SectionHeight;
			}
			else
			{
				this.ProvidedAreaY = this.RequiredAreaY;
			}
			// Resistance is rebuilt from ProvidedArea, so when the minimum governs it exceeds the
			// load term used for the required area.
			this.ShearCapacityX = this.ConfinementFactorX * this.TensileStrength * this.SectionWidth * this.EffectiveDepthX + this.SteelYieldStrength * this.ProvidedAreaX * this.EffectiveDepthX + 0.07 * this.AxialForce;
			this.ShearCapacityY = this.ConfinementFactorY * this.TensileStrength * this.SectionHeight * this.EffectiveDepthY + this.SteelYieldStrength * this.ProvidedAreaY * this.EffectiveDepthY + 0.07 * this.AxialForce;
			// Interaction limit Vux / sqrt(1 + (Vux·tanθ / Vuy)²); with equal capacities and tanθ
			// = 1, each limit is the capacity divided by √2.
			this.LimitX = this.ShearCapacityX / Math.Sqrt(1.0 + this.ShearCapacityX * num2 / this.ShearCapacityY * (this.ShearCapacityX * num2 / this.ShearCapacityY));
			this.LimitY = this.ShearCapacityY / Math.Sqrt(1.0 + this.ShearCapacityY / num2 / this.ShearCapacityX * (this.ShearCapacityY / num2 / this.ShearCapacityX));
			// A load over its limit by no more than MathHelpers.Tolerance still passes;
			// PerformDesignCheck compares without this tolerance.
			if (this.DesignLoadX - this.LimitX > MathHelpers.Tolerance || this.DesignLoadY - this.LimitY > MathHelpers.Tolerance)
			{
				this.ResultState = ColumnSection.DesignResult.OverMin;
			}
			else
			{
				this.ResultState = ColumnSection.DesignResult.HaveSolution;
			}
			// Scaled results return to the input scale; DesignLoadX/Y keep the safety factor,
			// while AxialForce, the moments and LayerSpacing stay scaled.
			this.CapacityX /= 1000.0;
			this.ShearCapacityX /= 1000.0;
			this.LimitX /= 1000.0;
			this.DesignLoadX /= 1000.0;
			this.CapacityY /= 1000.0;
			this.ShearCapacityY /= 1000.0;
			this.LimitY /= 1000.0;
			this.DesignLoadY /= 1000.0;
			this.Angle = MathHelpers.RadiansToDegrees(this.Angle);
		}

		public double ReadAlpha1()
		{
			return this.Material.Alpha1Factor;
		}

		public double UltimateStrain
		{
			get
			{
				return this.Material.UltimateStrain;
			}
		}

		/// <summary>
		/// Override for BasicClass callers; it yields the same lines as GetReinforcementSummary.
		/// </summary>
		public override List<string> simpleResultOutput()
		{
			List<string> list = new List<string>();
			switch (this.ResultState)
			{
			case ColumnSection.DesignResult.OverMax:
				list.Add(ResultText.dor(""));
				list.Add(ResultText.dor(""));
				return list;
			case ColumnSection.DesignResult.OverMin:
				list.Add(ResultText.dor("LXN2eC9zPQ==") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaX, false) + ResultText.dor("AW0="));
				list.Add(ResultText.dor("LXN2eS9zPQ==") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaY, false) + ResultText.dor("AW0="));
				list.Add(ResultText.dor(""));
				return list;
			default:
				list.Add(ResultText.dor("LXN2eC9zPQ==") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaX, false) + ResultText.dor("AW0="));
				list.Add(ResultText.dor("LXN2eS9zPQ==") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaY, false) + ResultText.dor("AW0="));
				return list;
			}
		}

		public double ReadElasticModulus()
		{
			return this.Material.Ec;
		}

		public double beta1
		{
			get
			{
				return this.Material.Beta1Factor;
			}
		}

		/// <summary>
		/// Same sequence as calculation, written with an else branch in place of the early return;
		/// the only difference is the final interaction test, which uses plain &gt; with no
		/// tolerance.
		/// </summary>
		public virtual void PerformDesignCheck()
		{
			this.parameterCalculate();
			this.ConcreteStrengthFactor = ConcreteDesignFormulas.GetConcreteStrengthFactor(this.CubeStrength);
			this.CapacityX = 0.25 * this.ConcreteStrengthFactor * this.ConcreteStrength * this.SectionWidth * this.EffectiveDepthX * Math.Cos(this.Angle);
			this.CapacityY = 0.25 * this.ConcreteStrengthFactor * this.ConcreteStrength * this.SectionHeight * this.EffectiveDepthY * Math.Sin(this.Angle);
			if (this.DesignLoadX > this.CapacityX || this.DesignLoadY > this.CapacityY)
			{
				this.ResultState = ColumnSection.DesignResult.OverMax;
				this.CapacityX /= 1000.0;
				this.CapacityY /= 1000.0;
				this.DesignLoadX /= 1000.0;
				this.DesignLoadY /= 1000.0;
				this.Angle = MathHelpers.RadiansToDegrees(this.Angle);
			}
			else
			{
				switch (this.LoadType)
				{
				case ColumnSection.LoadType2.FrameColumn:
				case ColumnSection.LoadType2.FrameColumnInLayer:
				case ColumnSection.LoadType2.ConcentratedLoad:
				{
					if (this.LoadType != ColumnSection.LoadType2.FrameColumn)
					{
						if (this.LoadType != ColumnSection.LoadType2.FrameColumnInLayer)
						{
							if (this.LoadType == ColumnSection.LoadType2.ConcentratedLoad)
							{
								this.ShapeFactorX = this.ShearSpan / this.EffectiveDepthX;
								if (this.ShapeFactorX < 1.5)
								{
									this.ShapeFactorX = 1.5;
								}
								else if (this.ShapeFactorX > 3.0)
								{
									this.ShapeFactorX = 3.0;
								}
								this.ShapeFactorY = this.ShearSpan / this.EffectiveDepthY;
								if (this.ShapeFactorY < 1.5)
								{
									this.ShapeFactorY = 1.5;
								}
								else if (this.ShapeFactorY > 3.0)
								{
									this.ShapeFactorY = 3.0;
								}
							}
						}
						else
						{
							this.ShapeFactorX = this.LayerSpacing / (2.0 * this.EffectiveDepthX);
							if (this.ShapeFactorX < 1.0)
							{
								this.ShapeFactorX = 1.0;
							}
							else if (this.ShapeFactorX > 3.0)
							{
								this.ShapeFactorX = 3.0;
							}
							this.ShapeFactorY = this.LayerSpacing / (2.0 * this.EffectiveDepthY);
							if (this.ShapeFactorY < 1.0)
							{
								this.ShapeFactorY = 1.0;
							}
							else if (this.ShapeFactorY > 3.0)
							{
								this.ShapeFactorY = 3.0;
							}
						}
					}
					else
					{
						this.ShapeFactorX = this.MomentX * BasicClass.SafetyFactor / this.DesignLoadX / this.EffectiveDepthX;
						if (this.ShapeFactorX < 1.0)
						{
							this.ShapeFactorX = 1.0;
						}
						else if (this.ShapeFactorX > 3.0)
						{
							this.ShapeFactorX = 3.0;
						}
						this.ShapeFactorY = this.MomentY * BasicClass.SafetyFactor / this.DesignLoadY / this.EffectiveDepthY;
						if (this.ShapeFactorY < 1.0)
						{
							this.ShapeFactorY = 1.0;
						}
						else if (this.ShapeFactorY > 3.0)
						{
							this.ShapeFactorY = 3.0;
						}
					}
					break;
				}
				case ColumnSection.LoadType2.UniformLoad:
					this.ShapeFactorX = 1.5;
					this.ShapeFactorY = this.ShapeFactorX;
					break;
				}
				// From here the confinement, axial clamp, reinforcement and interaction steps
				// match calculation line for line.
				this.ConfinementFactorX = 1.75 / (this.ShapeFactorX + 1.0);
				this.ConfinementFactorY = 1.75 / (this.ShapeFactorY + 1.0);
				double num = 0.3 * this.ConcreteStrength * this.GrossArea;
				this.AxialForce = ((this.AxialForce < num) ? this.AxialForce : num);
				double num2 = this.DesignLoadY / this.DesignLoadX;
				double num3 = num2 * num2;
				this.RequiredAreaX = (this.DesignLoadX * Math.Sqrt(1.0 + num3) - this.ConfinementFactorX * this.TensileStrength * this.SectionWidth * this.EffectiveDepthX - 0.07 * this.AxialForce) / this.SteelYieldStrength / this.EffectiveDepthX;
				if (this.RequiredAreaX < this.LimitRatio / 100.0 * this.SectionWidth)
				{
					this.ProvidedAreaX = this.LimitRatio / 100.0 * this.SectionWidth;
				}
				else
				{
					this.ProvidedAreaX = this.RequiredAreaX;
				}
				this.RequiredAreaY = (this.DesignLoadY * Math.Sqrt(1.0 + 1.0 / num3) - this.ConfinementFactorY * this.TensileStrength * this.SectionHeight * this.EffectiveDepthY - 0.07 * this.AxialForce) / this.SteelYieldStrength / this.EffectiveDepthY;
				if (this.RequiredAreaY < this.LimitRatio / 100.0 * this.SectionHeight)
				{
					this.ProvidedAreaY = this.LimitRatio / 100.0 * this.SectionHeight;
				}
				else
				{
					this.ProvidedAreaY = this.RequiredAreaY;
				}
				this.ShearCapacityX = this.ConfinementFactorX * this.TensileStrength * this.SectionWidth * this.EffectiveDepthX + this.SteelYieldStrength * this.ProvidedAreaX * this.EffectiveDepthX + 0.07 * this.AxialForce;
				this.ShearCapacityY = this.ConfinementFactorY * this.TensileStrength * this.SectionHeight * this.EffectiveDepthY + this.SteelYieldStrength * this.ProvidedAreaY * this.EffectiveDepthY + 0.07 * this.AxialForce;
				this.LimitX = this.ShearCapacityX / Math.Sqrt(1.0 + this.ShearCapacityX * num2 / this.ShearCapacityY * (this.ShearCapacityX * num2 / this.ShearCapacityY));
				this.LimitY = this.ShearCapacityY / Math.Sqrt(1.0 + this.ShearCapacityY / num2 / this.ShearCapacityX * (this.ShearCapacityY / num2 / this.ShearCapacityX));
				if (this.DesignLoadX > this.LimitX || this.DesignLoadY > this.LimitY)
				{
					this.ResultState = ColumnSection.DesignResult.OverMin;
				}
				else
				{
					this.ResultState = ColumnSection.DesignResult.HaveSolution;
				}
				this.CapacityX /= 1000.0;
				this.ShearCapacityX /= 1000.0;
				this.LimitX /= 1000.0;
				this.DesignLoadX /= 1000.0;
				this.CapacityY /= 1000.0;
				this.ShearCapacityY /= 1000.0;
				this.LimitY /= 1000.0;
				this.DesignLoadY /= 1000.0;
				this.Angle = MathHelpers.RadiansToDegrees(this.Angle);
			}
		}

		/// <summary>
		/// Performs the same derivation and in-place rescaling as parameterCalculate, including the
		/// yield cap; both design methods already call parameterCalculate, so running this before
		/// them scales the inputs twice.
		/// </summary>
		public virtual void PrepareInputs()
		{
			this.EffectiveDepthX = this.SectionHeight - this.CoverX;
			this.EffectiveDepthY = this.SectionWidth - this.CoverY;
			this.GrossArea = this.SectionWidth * this.SectionHeight;
			this.Angle = Math.Atan(this.DesignLoadY / this.DesignLoadX);
			this.LayerSpacing *= 1000.0;
			this.AxialForce *= 1000.0;
			this.MomentX *= 1000000.0;
			this.MomentY *= 1000000.0;
			this.DesignLoadX = this.DesignLoadX * 1000.0 * BasicClass.SafetyFactor;
			this.DesignLoadY = this.DesignLoadY * 1000.0 * BasicClass.SafetyFactor;
			if (this.SteelYieldStrength > 360.0)
			{
				this.YieldCapped = true;
				this.Steel.fy = 360.0;
			}
		}

		public double ReadUltimateStrain()
		{
			return this.Material.UltimateStrain;
		}

		/// <summary>
		/// Override BasicClass uses for the detailed report; it builds the same lines as
		/// BuildDetailedReport.
		/// </summary>
		public override List<string> resultOutput()
		{
			List<string> list = new List<string>();
			string text = ResultText.dos("CHg=");
			if (!BasicClass.isSafetyFactorEqual1)
			{
				text = ResultText.dos("");
			}
			string text2 = ResultText.dos("CHk=");
			if (!BasicClass.isSafetyFactorEqual1)
			{
				text2 = ResultText.dos("");
			}
			if (this.YieldCapped)
			{
				list.Add(ResultText.dos(""));
			}
			list.Add(ResultText.dos("") + MathHelpers.RoundTo(this.EffectiveDepthX, 1) + ResultText.dos("M20="));
			list.Add(ResultText.dos("") + MathHelpers.RoundTo(this.EffectiveDepthY, 1) + ResultText.dos("M20="));
			list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.Angle, false) + ResultText.dos("nLA="));
			if (this.Angle >= 0.0 && this.Angle <= 10.0)
			{
				list.Add(ResultText.dos("u72T5pac5ZCR5Ymq5Yqb6K6+6K6h5YC8VueahOS9nOeUqOaWueWQkeS4jljovbTnmoTlpLnop5LlnKgwwrB+MTDCsOaXtu+8jOW7uuiuruaMieeFp+WNleWQkeWPl+WJquaehOS7tui/m+ihjOiuoeeulw=="));
			}
			else if (this.Angle >= 80.0 && this.Angle <= 90.0)
			{
				list.Add(ResultText.dos("u72T5pac5ZCR5Ymq5Yqb6K6+6K6h5YC8VueahOS9nOeUqOaWueWQkeS4jljovbTnmoTlpLnop5LlnKg4MMKwfjkwwrDml7bvvIzlu7rorq7mjInnhafljZXlkJHlj5fliarmnoTku7bov5vooYzorqHnrpc="));
			}
			double num = 0.3 * this.ConcreteStrength * this.GrossArea;
			if (this.AxialForce > num)
			{
				list.Add(ResultText.dos("Hz1iw5doPQ==") + MathHelpers.RoundTo(this.GrossArea, 1) + ResultText.dos(""));
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.AxialForce / 1000.0, false) + ResultText.dos("NU4="));
			}
			list.Add("");
			list.Add(ResultText.dos("") + MathHelpers.RoundTo(this.ConcreteStrengthFactor, 3));
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.CapacityX, false) + ResultText.dos("NU4="));
			if (this.DesignLoadX > this.CapacityX)
			{
				list.Add(text + ResultText.dos("sbyeVngsbWF4"));
				list.Add(ResultText.dos(""));
			}
			else
			{
				list.Add(ResultText.dos("vIi0") + text + ResultText.dos("vImkVngsbWF4"));
			}
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.CapacityY, false) + ResultText.dos("NU4="));
			if (this.DesignLoadY > this.CapacityY)
			{
				list.Add(text2 + ResultText.dos("sbyeVnksbWF4"));
				list.Add(ResultText.dos(""));
			}
			else
			{
				list.Add(ResultText.dos("vIi0") + text2 + ResultText.dos("vImkVnksbWF4"));
			}
			list.Add("");
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("vIi1zrt4PQ==") + MathHelpers.RoundTo(this.ShapeFactorX, 3));
			list.Add(ResultText.dos("") + MathHelpers.RoundTo(this.ConfinementFactorX, 3));
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("uZSx") + text + ResultText.dos(""));
			if (this.RequiredAreaX < this.LimitRatio / 100.0 * this.SectionWidth)
			{
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.RequiredAreaX, false) + ResultText.dos(""));
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaX, false) + ResultText.dos("M20="));
			}
			else
			{
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.RequiredAreaX, false) + ResultText.dos(""));
			}
			list.Add(ResultText.dos("duWFtuS4re+8jM+BbWluPQ==") + MathHelpers.FormatDecimalPlaces(this.LimitRatio, false) + ResultText.dos("eyk="));
			list.Add("");
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("vIi1zrt5PQ==") + MathHelpers.RoundTo(this.ShapeFactorY, 3));
			list.Add(ResultText.dos("") + MathHelpers.RoundTo(this.ConfinementFactorY, 3));
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("uZSx") + text2 + ResultText.dos(""));
			if (this.RequiredAreaY < this.LimitRatio / 100.0 * this.SectionHeight)
			{
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.RequiredAreaY, false) + ResultText.dos(""));
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.ProvidedAreaY, false) + ResultText.dos("M20="));
			}
			else
			{
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.RequiredAreaY, false) + ResultText.dos(""));
			}
			list.Add("");
			list.Add(ResultText.dos(""));
			list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.ShearCapacityX, false) + ResultText.dos("NU4="));
			list.Add(ResultText.dos(""));
			// A failing X limit suppresses the Y interaction lines, as in BuildDetailedReport.
			if (this.DesignLoadX > this.LimitX)
			{
				list.Add(ResultText.dos("Yw==") + MathHelpers.FormatDecimalPlaces(this.LimitX, false) + ResultText.dos("") + text);
				list.Add(ResultText.dos(""));
			}
			else
			{
				list.Add(ResultText.dos("Yw==") + MathHelpers.FormatDecimalPlaces(this.LimitX, false) + ResultText.dos("NU7iiaU=") + text);
				list.Add(ResultText.dos("") + MathHelpers.FormatDecimalPlaces(this.ShearCapacityY, false) + ResultText.dos("NU4="));
				list.Add(ResultText.dos(""));
				if (this.DesignLoadY > this.LimitY)
				{
					list.Add(ResultText.dos("Yw==") + MathHelpers.FormatDecimalPlaces(this.LimitY, false) + ResultText.dos("") + text2);
					list.Add(ResultText.dos(""));
				}
				else
				{
					list.Add(ResultText.dos("Yw==") + MathHelpers.FormatDecimalPlaces(this.LimitY, false) + ResultText.dos("NU7iiaU=") + text2);
					list.Add(ResultText.dos(""));
				}
			}
			return list;
		}

		/// <summary>
		/// Reads Steel.fy, so after preparation it reflects the 360 cap.
		/// </summary>
		public double SteelYieldStrength
		{
			get
			{
				return this.Steel.fy;
			}
		}

		public double alpha1
		{
			get
			{
				return this.Material.Alpha1Factor;
			}
		}

		/// <summary>
		/// Selects the shape-factor rule in the design methods; UserDefine leaves ShapeFactorX/Y as
		/// the caller set them.
		/// </summary>
		public ColumnSection.LoadType2 LoadType = ColumnSection.LoadType2.FrameColumn;

		/// <summary>
		/// Read only by the ConcentratedLoad rule, where it is divided directly by each effective
		/// depth.
		/// </summary>
		public double ShearSpan = 1000.0;

		public double SectionWidth = 300.0;

		public double SectionHeight = 500.0;

		public double CoverX = 30.0;

		public double CoverY = 30.0;

		/// <summary>
		/// Multiplied by 1000 during preparation before FrameColumnInLayer uses it.
		/// </summary>
		public double LayerSpacing = 3.0;

		/// <summary>
		/// Scaled by 1000, then clamped to 0.3·fc·GrossArea by the design methods.
		/// </summary>
		public double AxialForce = 100.0;

		/// <summary>
		/// Scaled by 10^6; only the FrameColumn rule reads the moments.
		/// </summary>
		public double MomentX = 50.0;

		public double MomentY = 50.0;

		/// <summary>
		/// Overwritten in place: multiplied by 1000 and SafetyFactor during the run and divided by
		/// 1000 at the end, so afterward it holds the factored load.
		/// </summary>
		public double DesignLoadX = 20.0;

		public double DesignLoadY = 50.0;

		/// <summary>
		/// A percentage, divided by 100 before it multiplies the section width or height.
		/// </summary>
		public double LimitRatio = 0.4;

		/// <summary>
		/// Set during preparation when yield strength exceeds 360; no shown code resets it.
		/// </summary>
		public bool YieldCapped = false;

		/// <summary>
		/// The default 1.5 equals the UniformLoad value and is what UserDefine uses unless changed.
		/// </summary>
		public double ShapeFactorX = 1.5;

		public double ShapeFactorY = 1.5;

		public ConcreteMaterial Material = new ConcreteMaterial();

		public SteelMaterial Steel = new SteelMaterial(0);

		/// <summary>
		/// OverMax means a load exceeded the section upper limit, OverMin means a load exceeded its
		/// interaction limit even with the provided reinforcement, and HaveSolution means both
		/// checks pass.
		/// </summary>
		public enum DesignResult
		{
			HaveSolution,
			OverMax,
			OverMin
		}

		/// <summary>
		/// UserDefine has no branch in the design switch.
		/// </summary>
		public enum LoadType2
		{
			FrameColumn,
			FrameColumnInLayer,
			UniformLoad,
			ConcentratedLoad,
			UserDefine
		}
	}
}
