/*
 * Designs the steel of a rectangular column section under an eccentric axial load and turns the
 * results into text lines. parameterCalculate rescales the stored load, length and moment inputs,
 * then works out the effective depth, the gross area, the balanced depth ratio and the minimum
 * eccentricity. For each ColumnKind it may also work out a magnified design moment, and it ends
 * with the eccentric distance that the steel formulas use. calculation then classifies the section
 * as large or small eccentricity from its relative compression depth, solves for a steel area and
 * raises it to the minimum ratio if needed. Last, it checks a BondedSection built with that steel
 * against the axial load. The output methods only read the fields that calculation leaves behind,
 * and the ones that use section need calculation to have run first.
 */
using System.Collections.Generic;

namespace Algorithm
{
	public class EccentricColumnDesign3 : BasicClass
	{
		/// <summary>
		/// Compression depth over effective depth at which the section changes from large to small
		/// eccentricity, beta1 / (1 + fy / (UltimateStrain·Es)). With beta1 0.8, fy 360, strain
		/// 0.0033 and Es 200000: 360/660 = 0.545, so the ratio is 0.8/1.545 ≈ 0.518.
		/// </summary>
		public double BalancedDepthRatio;

		/// <summary>
		/// Set only for BentStructureColumn and Others, as 0.5·fc·GrossArea/AxialLoad capped at
		/// 1.0. With fc 14.3, area 150000 and a scaled load of 400000, the raw value is 2.68, so it
		/// becomes 1.0.
		/// </summary>
		public double CurvatureCorrectionFactor;

		/// <summary>
		/// SectionDepth minus CoverDepth, which is 460 for the defaults. The compression depth and
		/// the steel lever arm EffectiveDepth − CoverDepth are both measured from it.
		/// </summary>
		public double EffectiveDepth;

		public double GrossArea;

		/// <summary>
		/// ModifiedDistance plus half the section depth minus the cover. AxialLoad times this value
		/// is the load moment that the steel formulas balance about the level at EffectiveDepth.
		/// </summary>
		public double ResultantDistance;

		/// <summary>
		/// Set only for ColumnKind.Others, as 0.7 + 0.3·Smaller/Larger end moment, with a floor of
		/// 0.7.
		/// </summary>
		public double EndMomentRatio;

		/// <summary>
		/// Minimum steel ratio in percent, taken from ConcreteDesignFormulas at the end of
		/// parameterCalculate. It is compared with SteelRatioPercent and turned back into an area
		/// by dividing by 100.
		/// </summary>
		public double MinSteelRatio;

		/// <summary>
		/// Set by calculation to LargeEccentricity or SmallEccentricity, then replaced by
		/// AxialCompression if the section check fails. Every output method branches on it.
		/// </summary>
		public EccentricColumnDesign3.EccentricityCase Outcome;

		/// <summary>
		/// A new section is built on each calculation run and stays null until then, so
		/// DesignCapacity can only be read after a run.
		/// </summary>
		private BondedSection section;

		/// <summary>
		/// Steel area from the moment equilibrium, before the minimum ratio is applied. It can come
		/// out zero or negative when the concrete term outweighs AxialLoad·ResultantDistance, and
		/// the minimum-ratio branch then sets SteelArea.
		/// </summary>
		public double RequiredSteelArea;

		/// <summary>
		/// The adopted area: RequiredSteelArea if its ratio reaches MinSteelRatio, otherwise
		/// MinSteelRatio/100 × GrossArea.
		/// </summary>
		public double SteelArea;

		/// <summary>
		/// Set only in the small-eccentricity branch, as Es·UltimateStrain·(beta1·EffectiveDepth/x
		/// − 1).
		/// </summary>
		public double SteelStress;

		/// <summary>
		/// Compression depth from equilibrium. In the large case this is RelativeDepth ×
		/// EffectiveDepth, and in the small case it is the solved ratio scaled by EffectiveDepth.
		/// </summary>
		public double NeutralAxisDepth;

		/// <summary>
		/// Compression depth that the outputs report. In the large case it is raised to at least
		/// 2·CoverDepth, and a value larger than NeutralAxisDepth switches the steel formula to its
		/// lever-arm form.
		/// </summary>
		public double x;

		/// <summary>
		/// AxialLoad / (alpha1·fc·width·EffectiveDepth). It is compared with BalancedDepthRatio to
		/// pick the eccentricity case.
		/// </summary>
		public double RelativeDepth;

		/// <summary>
		/// RequiredSteelArea as a percentage of GrossArea. For example, 2160/150000 × 100 = 1.44.
		/// </summary>
		public double SteelRatioPercent;

		/// <summary>
		/// This accessor and the ones below read Concrete and Steel live at each access. Values
		/// already stored, such as BalancedDepthRatio, do not follow later changes to those objects
		/// until parameterCalculate runs again.
		/// </summary>
		public double alpha1
		{
			get
			{
				return this.Concrete.Alpha1Factor;
			}
		}

		public double ReadSteelModulus()
		{
			return this.Steel.Es;
		}

		public double ReadConcreteStrength()
		{
			return this.Concrete.fc;
		}

		public double TensileStrength
		{
			get
			{
				return this.Concrete.TensileStrength;
			}
		}

		public double ConcreteModulus
		{
			get
			{
				return this.Concrete.Ec;
			}
		}

		public double UltimateStrain
		{
			get
			{
				return this.Concrete.UltimateStrain;
			}
		}

		public double ReadConcreteModulus()
		{
			return this.Concrete.Ec;
		}

		public double SteelModulus
		{
			get
			{
				return this.Steel.Es;
			}
		}

		public double SteelYield
		{
			get
			{
				return this.Steel.fy;
			}
		}

		/// <summary>
		/// Short summary lines: a case label and, for the two eccentricity cases, the adopted steel
		/// area. NoSolution and AxialCompression return right after their own messages, without any
		/// area.
		/// </summary>
		public virtual List<string> BuildBriefOutput()
		{
			List<string> list = new List<string>();
			// LargeEccentricity and SmallEccentricity break out of the switch and fall through to
			// the area lines below. The other two cases return from inside it.
			switch (this.Outcome)
			{
			case EccentricColumnDesign3.EccentricityCase.LargeEccentricity:
				list.Add(ResultText.dqk("mri1zrbiiaTOtmI="));
				break;
			case EccentricColumnDesign3.EccentricityCase.SmallEccentricity:
				list.Add(ResultText.dqk("mri1zrbiiaTJuDPlj5nnv7E="));
				break;
			case EccentricColumnDesign3.EccentricityCase.NoSolution:
				list.Add(ResultText.dqk("65eg5rOV5rGC6Kej6K+l5oiq6Z2iCuivt+ajgOafpeaVsOaNruWQjumHjeaWsOi+k+WFpQ=="));
				return list;
			case EccentricColumnDesign3.EccentricityCase.AxialCompression:
				list.Add(ResultText.dqk("Yc+rlfy1njzSAiQ="));
				list.Add(ResultText.dqk("2K+e"));
				return list;
			}
			// SteelArea is formatted by MathHelpers.FormatDecimalPlaces with its flag set to
			// false.
			list.Add(ResultText.dqk("mri1rK+0eP98") + MathHelpers.FormatDecimalPlaces(this.SteelArea, false) + ResultText.dqk("YG3Csg=="));
			list.Add(ResultText.dqk("mri1rK+0eP98") + MathHelpers.FormatDecimalPlaces(this.SteelArea, false) + ResultText.dqk("YG3Csg=="));
			return list;
		}

		/// <summary>
		/// Runs the same steps as calculation: parameterCalculate, then the classification, the
		/// steel solution and the section check. Because parameterCalculate rescales the inputs in
		/// place, only one of these entry points should run per set of fresh inputs.
		/// </summary>
		public virtual void ComputeSectionDesign()
		{
			this.parameterCalculate();
			// Worked defaults: a scaled load of 400000 N over 1.0·14.3·300·460 = 1973400 gives
			// 0.203. That is below 0.518, so the large case applies.
			this.RelativeDepth = this.AxialLoad / (this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.EffectiveDepth);
			if (this.RelativeDepth < this.BalancedDepthRatio)
			{
				this.Outcome = EccentricColumnDesign3.EccentricityCase.LargeEccentricity;
				this.NeutralAxisDepth = this.RelativeDepth * this.EffectiveDepth;
				// With the defaults, 0.203·460 = 93.2 exceeds 2·40 = 80, so x keeps the
				// equilibrium depth. A shallower block would be replaced by 80.
				if (this.NeutralAxisDepth > 2.0 * this.CoverDepth)
				{
					this.x = this.NeutralAxisDepth;
				}
				else
				{
					this.x = 2.0 * this.CoverDepth;
				}
				// When x was raised above NeutralAxisDepth, the concrete-block moment is replaced
				// by AxialLoad·(EffectiveDepth − CoverDepth). Defaults: (400000·1230 − 400000·(460
				// − 46.6)) / 360 / 420 ≈ 2160.
				this.RequiredSteelArea = (this.AxialLoad * this.ResultantDistance - (this.x > this.NeutralAxisDepth ? this.AxialLoad * (this.EffectiveDepth - this.CoverDepth) : this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.NeutralAxisDepth * (this.EffectiveDepth - 0.5 * this.NeutralAxisDepth))) / this.SteelYield / (this.EffectiveDepth - this.CoverDepth);
				this.SteelRatioPercent = this.RequiredSteelArea / this.GrossArea * 100.0;
				// 2160 is 1.44 % of 150000. If that is at least MinSteelRatio, the computed area
				// stands; otherwise the minimum area is used.
				if (this.SteelRatioPercent >= this.MinSteelRatio)
				{
					this.SteelArea = this.RequiredSteelArea;
				}
				else
				{
					this.SteelArea = this.MinSteelRatio / 100.0 * this.GrossArea;
				}
			}
			else
			{
				this.Outcome = EccentricColumnDesign3.EccentricityCase.SmallEccentricity;
				// This value is overwritten a few lines down, before it is ever read.
				this.RequiredSteelArea = this.MinSteelRatio / 100.0 * this.GrossArea;
				// Solves the relative compression depth as BalancedDepthRatio plus a correction.
				// The correction is the load in excess of the balanced-block force, divided by a
				// stiffness term built from AxialLoad·ResultantDistance, the 0.43 coefficient,
				// (beta1 − BalancedDepthRatio) and the lever arm. The result is still a ratio at
				// this point.
				this.NeutralAxisDepth = this.BalancedDepthRatio + (this.AxialLoad - this.BalancedDepthRatio * this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.EffectiveDepth) / ((this.AxialLoad * this.ResultantDistance - 0.43 * this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.EffectiveDepth * this.EffectiveDepth) / (this.beta1 - this.BalancedDepthRatio) / (this.EffectiveDepth - this.CoverDepth) + this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.EffectiveDepth);
				// Converts the ratio into a depth, so the x and steel formulas below work in
				// lengths.
				this.NeutralAxisDepth *= this.EffectiveDepth;
				this.x = this.NeutralAxisDepth;
				this.SteelStress = this.SteelModulus * this.UltimateStrain * (this.beta1 * this.EffectiveDepth / this.x - 1.0);
				this.RequiredSteelArea = (this.AxialLoad * this.ResultantDistance - this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.NeutralAxisDepth * (this.EffectiveDepth - 0.5 * this.NeutralAxisDepth)) / this.SteelYield / (this.EffectiveDepth - this.CoverDepth);
				this.SteelRatioPercent = this.RequiredSteelArea / this.GrossArea * 100.0;
				if (this.SteelRatioPercent >= this.MinSteelRatio)
				{
					this.SteelArea = this.RequiredSteelArea;
				}
				else
				{
					this.SteelArea = this.MinSteelRatio / 100.0 * this.GrossArea;
				}
			}
			// Builds the check section from the geometry and from copies of both materials, so any
			// change made through the section does not touch this object's Concrete or Steel.
			// EffectiveLength is divided by 1000 to undo the scaling in parameterCalculate.
			this.section = new BondedSection();
			this.section.Depth = this.SectionDepth;
			this.section.Width = this.SectionWidth;
			this.section.EffectiveLength = this.EffectiveLength / 1000.0;
			this.section.Concrete = new ConcreteMaterial(this.Concrete);
			this.section.Steel = new SteelMaterial(this.Steel);
			// The section is given twice SteelArea.
			this.section.SteelArea = this.SteelArea * 2.0;
			this.section.Steel.fy = this.SteelYield;
			this.section.calculation();
			// AxialLoad is divided by 1000 to compare it at the same scale as DesignCapacity. A
			// shortfall overrides the eccentricity case with AxialCompression, and the outputs
			// then report the capacity instead of the steel.
			if (this.section.DesignCapacity < this.AxialLoad / 1000.0)
			{
				this.Outcome = EccentricColumnDesign3.EccentricityCase.AxialCompression;
			}
		}

		/// <summary>
		/// Produces the same lines as BuildBriefOutput, as the override that the base class
		/// exposes.
		/// </summary>
		public override List<string> simpleResultOutput()
		{
			List<string> list = new List<string>();
			switch (this.Outcome)
			{
			case EccentricColumnDesign3.EccentricityCase.LargeEccentricity:
				list.Add(ResultText.dqk("mri1zrbiiaTOtmI="));
				break;
			case EccentricColumnDesign3.EccentricityCase.SmallEccentricity:
				list.Add(ResultText.dqk("mri1zrbiiaTJuDPlj5nnv7E="));
				break;
			case EccentricColumnDesign3.EccentricityCase.NoSolution:
				list.Add(ResultText.dqk("65eg5rOV5rGC6Kej6K+l5oiq6Z2iCuivt+ajgOafpeaVsOaNruWQjumHjeaWsOi+k+WFpQ=="));
				return list;
			case EccentricColumnDesign3.EccentricityCase.AxialCompression:
				list.Add(ResultText.dqk("Yc+rlfy1njzSAiQ="));
				list.Add(ResultText.dqk("2K+e"));
				return list;
			}
			list.Add(ResultText.dqk("mri1rK+0eP98") + MathHelpers.FormatDecimalPlaces(this.SteelArea, false) + ResultText.dqk("YG3Csg=="));
			list.Add(ResultText.dqk("mri1rK+0eP98") + MathHelpers.FormatDecimalPlaces(this.SteelArea, false) + ResultText.dqk("YG3Csg=="));
			return list;
		}

		/// <summary>
		/// Full report. It lists the eccentricity derivation, the balanced ratio, the case-specific
		/// steel derivation and the section capacity. It reads section.DesignCapacity both in the
		/// AxialCompression branch and at the end, so calculation must already have run or section
		/// is null.
		/// </summary>
		public override List<string> resultOutput()
		{
			List<string> list = new List<string>();
			// MinEccentricity is at least 20, or SectionDepth/30 for deeper sections, and is
			// rounded to one place for display.
			list.Add(ResultText.dql("Yc+rlfy1nj45O") + MathHelpers.RoundTo(this.MinEccentricity, 1) + ResultText.dql("FW0="));
			// This branch follows the same condition that parameterCalculate uses for its
			// moment-magnification branch, so the values shown here are ones that method actually
			// computed.
			if (this.ConsiderSlenderness && this.Kind != EccentricColumnDesign3.ColumnKind.UserDefine1)
			{
				switch (this.Kind)
				{
				case EccentricColumnDesign3.ColumnKind.BentStructureColumn:
					// LargerEndMoment and AxialLoad were both rescaled, so their ratio is already
					// an eccentricity in length units.
					list.Add(ResultText.dql("HTA9TTIvTmN1PQ==") + MathHelpers.RoundTo(this.LargerEndMoment / this.AxialLoad, 1) + ResultText.dql("FW0="));
					list.Add(ResultText.dql("HWk9ZTArZWE9") + MathHelpers.RoundTo(this.LargerEndMoment / this.AxialLoad + this.MinEccentricity, 1) + ResultText.dql("FW0="));
					list.Add(ResultText.dql("Yc+rlfy1nlSCmA==") + MathHelpers.RoundTo(this.CurvatureCorrectionFactor, 3));
					list.Add(ResultText.dql("Yc+rlfy1nlSCoA==") + MathHelpers.RoundTo(this.MagnificationFactor, 3));
					// DesignMoment is divided by 1e6 to undo the moment scaling applied in
					// parameterCalculate.
					list.Add(ResultText.dql("Yc+rlfy1nlSDmA==") + MathHelpers.RoundTo(this.DesignMoment / 1000000.0, 1) + ResultText.dql("E07Ct20="));
					break;
				case EccentricColumnDesign3.ColumnKind.Others:
					list.Add(ResultText.dql("Yc+rlfy1nlSCmA==") + MathHelpers.RoundTo(this.EndMomentRatio, 3));
					list.Add(ResultText.dql("Yc+rlfy1nlSCoA==") + MathHelpers.RoundTo(this.CurvatureCorrectionFactor, 3));
					list.Add(ResultText.dql("Yc+rlfy1nlSCmA==") + MathHelpers.RoundTo(this.MagnificationFactor, 3));
					list.Add(ResultText.dql("Yc+rlfy1nlSDmA==") + MathHelpers.RoundTo(this.DesignMoment / 1000000.0, 1) + ResultText.dql("E07Ct20="));
					break;
				case EccentricColumnDesign3.ColumnKind.UserDefine2:
					list.Add(ResultText.dql("Yc+rlfy1nlSDmA==") + MathHelpers.RoundTo(this.DesignMoment / 1000000.0, 1) + ResultText.dql("E07Ct20="));
					break;
				}
				// For all slender kinds the report ends with the final eccentricity chain:
				// MomentEccentricity, ModifiedDistance and ResultantDistance.
				list.Add(ResultText.dql("HTA9TS9OY3U9") + MathHelpers.RoundTo(this.MomentEccentricity, 1) + ResultText.dql("FW0="));
				list.Add(ResultText.dql("HWk9ZTArZWE9") + MathHelpers.RoundTo(this.ModifiedDistance, 1) + ResultText.dql("FW0="));
				list.Add(ResultText.dql("moi0ZT1laStoLzItYXM9") + MathHelpers.RoundTo(this.ResultantDistance, 1) + ResultText.dql("FW0="));
			}
			else
			{
				list.Add(ResultText.dql("HWk9ZTArZWE9") + MathHelpers.RoundTo(this.ModifiedDistance, 1) + ResultText.dql("FW0="));
				list.Add(ResultText.dql("moi0ZT1laStoLzItYXM9") + MathHelpers.RoundTo(this.ResultantDistance, 1) + ResultText.dql("FW0="));
			}
			list.Add("");
			list.Add(ResultText.dql("2b+DndOArlSCmA==") + MathHelpers.RoundTo(this.BalancedDepthRatio, 3));
			list.Add("");
			// NoSolution stops the report after the balanced ratio, with no steel or capacity
			// lines.
			if (this.Outcome == EccentricColumnDesign3.EccentricityCase.NoSolution)
			{
				list.Add(ResultText.dql("npeg5rOV5rGC6Kej6K+l5oiq6Z2iCuivt+ajgOafpeaVsOaNruWQjumHjeaWsOi+k+WFpQ=="));
				return list;
			}
			// On a failed section check, the report shows the capacity and then stops.
			if (this.Outcome == EccentricColumnDesign3.EccentricityCase.AxialCompression)
			{
				list.Add(ResultText.dql("Yc+rlfy1njzSAiQ=") + MathHelpers.FormatDecimalPlaces(this.section.DesignCapacity, false) + ResultText.dql("46KyY+mHjeR6jyk="));
				list.Add(ResultText.dql("2K+e"));
				return list;
			}
			// RelativeDepth here is the value from the classification test, shown before the case
			// label.
			list.Add(ResultText.dql("Yc+rlfy1niQ=") + MathHelpers.RoundTo(this.RelativeDepth, 3));
			if (this.Outcome == EccentricColumnDesign3.EccentricityCase.LargeEccentricity)
			{
				list.Add(ResultText.dql("moi1zrbiiaTOtmI="));
				list.Add(ResultText.dql("moi1zrZoMOe6pk2LpTJhcydOsOWOi/ADlafnn6/ph43pn5vliY3ppp7li50="));
				// The same 2·CoverDepth test as in calculation picks which wording and which x
				// value are printed.
				if (this.NeutralAxisDepth > 2.0 * this.CoverDepth)
				{
					list.Add(ResultText.dql("moi1zrZoMOKJpTJhcyc="));
					list.Add(ResultText.dql("moi0eD3OtmgwPQ==") + MathHelpers.FormatDecimalPlaces(this.x, false) + ResultText.dql("FW0="));
				}
				else
				{
					list.Add(ResultText.dql("moi1zrZoMO+8nDJhcyc="));
					list.Add(ResultText.dql("moi05Y+WeD0yYXMnPQ==") + MathHelpers.FormatDecimalPlaces(this.x, false) + ResultText.dql("FW0="));
				}
				list.Add(ResultText.dql("2K+e"));
				// The percentage is recomputed here instead of read from SteelRatioPercent. The
				// same formula gives the same value.
				double num = this.RequiredSteelArea / this.GrossArea * 100.0;
				if (num >= this.MinSteelRatio)
				{
					list.Add(ResultText.dql("2KGA2KCH") + MathHelpers.FormatDecimalPlaces(this.SteelArea, false) + ResultText.dql("FW3CsuKJpXAnbWluw5dB"));
				}
				else
				{
					list.Add(ResultText.dql("kKej5b6XQXM9QXMnPQ==") + MathHelpers.FormatDecimalPlaces(this.RequiredSteelArea, false) + ResultText.dql("2KowK1NzKT3LnDN4"));
					list.Add(ResultText.dql("kJvkvY5QU0o9") + MathHelpers.RoundTo(this.MinSteelRatio, 2) + ResultText.dql("XcOXQT0=") + MathHelpers.RoundToDecimalPlaces(this.SteelArea) + ResultText.dql("FW3Csg=="));
				}
			}
			else
			{
				list.Add(ResultText.dql("Yc+rlfy1nlSCmA=="));
				list.Add(ResultText.dql("Yc+rlfy1nlSCqpen6L+R6L6557G755Sx5o6l6L+R6YeOkc6o0rpFaA=="));
				list.Add(ResultText.dql("Yc+rlfy1nlSCqo2177+UM385"));
				list.Add(ResultText.dql("mri0ZT3lrqLlsY/pgILpmpU="));
				list.Add(ResultText.dql("mri1ZT3kuqTovbTlkJHlubMo"));
				// In the small case x equals NeutralAxisDepth, so this prints the solved relative
				// depth.
				list.Add(ResultText.dql("Yc+rlfy1niQ=") + MathHelpers.RoundTo(this.x / this.EffectiveDepth, 3));
				list.Add(ResultText.dql("moi0eD3OtmhvPQ==") + MathHelpers.FormatDecimalPlaces(this.x, false) + ResultText.dql("FW0="));
				double num = this.RequiredSteelArea / this.GrossArea * 100.0;
				if (num >= this.MinSteelRatio)
				{
					list.Add(ResultText.dql("2KGA2KCH") + MathHelpers.FormatDecimalPlaces(this.SteelArea, false) + ResultText.dql("FW3CsuKJpXAnbWluw5dB"));
				}
				else
				{
					list.Add(ResultText.dql("OXM9QXMnPQ==") + MathHelpers.FormatDecimalPlaces(this.RequiredSteelArea, false) + ResultText.dql("2KowK1NzKT3LnDN4"));
					list.Add(ResultText.dql("kJvkvY5QU0o9") + MathHelpers.RoundTo(this.MinSteelRatio, 2) + ResultText.dql("XcOXQT0=") + MathHelpers.RoundToDecimalPlaces(this.SteelArea) + ResultText.dql("FW3Csg=="));
				}
			}
			list.Add("");
			// The closing capacity line needs section to be non-null.
			if (BasicClass.isSafetyFactorEqual1)
			{
				list.Add(ResultText.dql("Yc+rlfy1nij9") + MathHelpers.FormatDecimalPlaces(this.section.DesignCapacity, false) + ResultText.dql("E04="));
			}
			else
			{
				list.Add(ResultText.dql("Yc+rlfy1nij9") + MathHelpers.FormatDecimalPlaces(this.section.DesignCapacity, false) + ResultText.dql("E04="));
			}
			list.Add(ResultText.dql("2K+e"));
			return list;
		}

		public double ReadUltimateStrain()
		{
			return this.Concrete.UltimateStrain;
		}

		/// <summary>
		/// Entry point that the base class exposes. It runs parameterCalculate and then follows the
		/// same steps as ComputeSectionDesign. It overwrites Outcome, the areas, the depths and
		/// section on each run. It also rescales the inputs in place each time, so the inputs must
		/// be reset before it is run again.
		/// </summary>
		public override void calculation()
		{
			this.parameterCalculate();
			this.RelativeDepth = this.AxialLoad / (this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.EffectiveDepth);
			if (this.RelativeDepth < this.BalancedDepthRatio)
			{
				this.Outcome = EccentricColumnDesign3.EccentricityCase.LargeEccentricity;
				this.NeutralAxisDepth = this.RelativeDepth * this.EffectiveDepth;
				if (this.NeutralAxisDepth > 2.0 * this.CoverDepth)
				{
					this.x = this.NeutralAxisDepth;
				}
				else
				{
					this.x = 2.0 * this.CoverDepth;
				}
				// Worked defaults: x = 93.2 is not above NeutralAxisDepth, so the concrete term is
				// 400000·(460 − 46.6) = 1.6536e8. Subtracting it from 4.92e8 leaves 3.2664e8, and
				// dividing by 360 and by 420 gives an area of about 2160.
				this.RequiredSteelArea = (this.AxialLoad * this.ResultantDistance - (this.x > this.NeutralAxisDepth ? this.AxialLoad * (this.EffectiveDepth - this.CoverDepth) : this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.NeutralAxisDepth * (this.EffectiveDepth - 0.5 * this.NeutralAxisDepth))) / this.SteelYield / (this.EffectiveDepth - this.CoverDepth);
				this.SteelRatioPercent = this.RequiredSteelArea / this.GrossArea * 100.0;
				if (this.SteelRatioPercent >= this.MinSteelRatio)
				{
					this.SteelArea = this.RequiredSteelArea;
				}
				else
				{
					this.SteelArea = this.MinSteelRatio / 100.0 * this.GrossArea;
				}
			}
			else
			{
				this.Outcome = EccentricColumnDesign3.EccentricityCase.SmallEccentricity;
				this.RequiredSteelArea = this.MinSteelRatio / 100.0 * this.GrossArea;
				// In this branch the relative depth is at or above BalancedDepthRatio by the test
				// above, and the correction term moves it from the balanced value.
				this.NeutralAxisDepth = this.BalancedDepthRatio + (this.AxialLoad - this.BalancedDepthRatio * this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.EffectiveDepth) / ((this.AxialLoad * this.ResultantDistance - 0.43 * this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.EffectiveDepth * this.EffectiveDepth) / (this.beta1 - this.BalancedDepthRatio) / (this.EffectiveDepth - this.CoverDepth) + this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.EffectiveDepth);
				this.NeutralAxisDepth *= this.EffectiveDepth;
				this.x = this.NeutralAxisDepth;
				this.SteelStress = this.SteelModulus * this.UltimateStrain * (this.beta1 * this.EffectiveDepth / this.x - 1.0);
				this.RequiredSteelArea = (this.AxialLoad * this.ResultantDistance - this.alpha1 * this.ConcreteStrength * this.SectionWidth * this.NeutralAxisDepth * (this.EffectiveDepth - 0.5 * this.NeutralAxisDepth)) / this.SteelYield / (this.EffectiveDepth - this.CoverDepth);
				this.SteelRatioPercent = this.RequiredSteelArea / this.GrossArea * 100.0;
				if (this.SteelRatioPercent >= this.MinSteelRatio)
				{
					this.SteelArea = this.RequiredSteelArea;
				}
				else
				{
					this.SteelArea = this.MinSteelRatio / 100.0 * this.GrossArea;
				}
			}
			// The check section is rebuilt here, so any earlier section and its DesignCapacity are
			// discarded.
			this.section = new BondedSection();
			this.section.Depth = this.SectionDepth;
			this.section.Width = this.SectionWidth;
			this.section.EffectiveLength = this.EffectiveLength / 1000.0;
			this.section.Concrete = new ConcreteMaterial(this.Concrete);
			this.section.Steel = new SteelMaterial(this.Steel);
			this.section.SteelArea = this.SteelArea * 2.0;
			this.section.Steel.fy = this.SteelYield;
			this.section.calculation();
			// If this condition fails, the Outcome set in the branches above stands.
			if (this.section.DesignCapacity < this.AxialLoad / 1000.0)
			{
				this.Outcome = EccentricColumnDesign3.EccentricityCase.AxialCompression;
			}
		}

		/// <summary>
		/// Returns the tensile strength that parameterCalculate passes on to the minimum-ratio
		/// lookup.
		/// </summary>
		public double ReadTensileStrength()
		{
			return this.Concrete.TensileStrength;
		}

		/// <summary>
		/// Prepares every derived input for calculation. It multiplies EffectiveLength and
		/// AxialLoad by 1000, and the end moments by 1e6 when slenderness applies. These changes
		/// are made to the stored fields, so each call rescales them again.
		/// </summary>
		public override void parameterCalculate()
		{
			// Default 1.0 becomes 1000, which together with SectionDepth 500 gives a
			// length-to-depth ratio of 2 in the magnification formulas.
			this.EffectiveLength *= 1000.0;
			this.EffectiveDepth = this.SectionDepth - this.CoverDepth;
			this.GrossArea = this.SectionWidth * this.SectionDepth;
			// This depends on the material values and not on the load, so it is computed before
			// any branch.
			this.BalancedDepthRatio = this.beta1 / (1.0 + this.SteelYield / (this.UltimateStrain * this.SteelModulus));
			// The 20 threshold is crossed at a SectionDepth of 600. At 500 the result is 20, and
			// at 900 it is 30.
			if (this.SectionDepth / 30.0 >= 20.0)
			{
				this.MinEccentricity = this.SectionDepth / 30.0;
			}
			else
			{
				this.MinEccentricity = 20.0;
			}
			// Every later division by AxialLoad uses the scaled value. A zero load makes those
			// eccentricities infinite.
			this.AxialLoad *= 1000.0;
			// UserDefine1 takes MomentEccentricity and MagnificationFactor as given. Defaults:
			// 1.0·(700 + 20) + 250 − 40 = 930.
			if (this.Kind == EccentricColumnDesign3.ColumnKind.UserDefine1)
			{
				this.ModifiedDistance = this.MomentEccentricity + this.MinEccentricity;
				this.ResultantDistance = this.MagnificationFactor * this.ModifiedDistance + this.SectionDepth / 2.0 - this.CoverDepth;
			}
			else
			{
				// With slenderness off, MomentEccentricity keeps its input value and only the
				// minimum eccentricity is added.
				if (this.ConsiderSlenderness)
				{
					this.LargerEndMoment *= 1000000.0;
					this.SmallerEndMoment *= 1000000.0;
					switch (this.Kind)
					{
					case EccentricColumnDesign3.ColumnKind.BentStructureColumn:
						// Defaults: 4e8/400000 + 20 = 1020.
						this.ModifiedDistance = this.LargerEndMoment / this.AxialLoad + this.MinEccentricity;
						this.CurvatureCorrectionFactor = 0.5 * this.ConcreteStrength * this.GrossArea / this.AxialLoad;
						if (this.CurvatureCorrectionFactor > 1.0)
						{
							this.CurvatureCorrectionFactor = 1.0;
						}
						// Computed as 1 + (l0/h)²·factor / (1500·ei/h0). Defaults: 1500·1020/460 ≈
						// 3326, and 4·1.0/3326 ≈ 0.0012, so the factor is about 1.0012.
						this.MagnificationFactor = 1.0 + 1.0 / (1500.0 * (this.ModifiedDistance / this.EffectiveDepth)) * (this.EffectiveLength / this.SectionDepth) * (this.EffectiveLength / this.SectionDepth) * this.CurvatureCorrectionFactor;
						this.DesignMoment = this.MagnificationFactor * this.LargerEndMoment;
						break;
					case EccentricColumnDesign3.ColumnKind.Others:
						// A zero LargerEndMoment gives 0.7 directly, which avoids dividing by
						// zero. Defaults: 0.7 + 0.3·1e8/4e8 = 0.775.
						this.EndMomentRatio = ((this.LargerEndMoment == 0.0) ? 0.7 : (0.7 + 0.3 * this.SmallerEndMoment / this.LargerEndMoment));
						// A smaller end moment of opposite sign, for example a ratio of −0.5,
						// gives 0.55 and is raised to 0.7.
						if (this.EndMomentRatio < 0.7)
						{
							this.EndMomentRatio = 0.7;
						}
						this.CurvatureCorrectionFactor = 0.5 * this.ConcreteStrength * this.GrossArea / this.AxialLoad;
						if (this.CurvatureCorrectionFactor > 1.0)
						{
							this.CurvatureCorrectionFactor = 1.0;
						}
						// Uses 1300 where the bent-structure path uses 1500, and computes the
						// eccentricity inline. Defaults: 1300·1020/460 ≈ 2883, which gives a
						// factor of about 1.0014.
						this.MagnificationFactor = 1.0 + 1.0 / (1300.0 * (this.LargerEndMoment / this.AxialLoad + this.MinEccentricity) / this.EffectiveDepth) * (this.EffectiveLength / this.SectionDepth) * (this.EffectiveLength / this.SectionDepth) * this.CurvatureCorrectionFactor;
						// Defaults: 0.775·1.0014·4e8 ≈ 3.10e8, which is below 4e8, so the floor
						// below applies.
						this.DesignMoment = this.EndMomentRatio * this.MagnificationFactor * this.LargerEndMoment;
						break;
					// UserDefine2 scales the larger end moment by the MagnificationFactor supplied
					// by the user, with no computed correction.
					case EccentricColumnDesign3.ColumnKind.UserDefine2:
						this.DesignMoment = this.MagnificationFactor * this.LargerEndMoment;
						break;
					}
					// The design moment is never taken below the larger end moment.
					if (this.LargerEndMoment > this.DesignMoment)
					{
						this.DesignMoment = this.LargerEndMoment;
					}
					// Defaults: 4e8/400000 = 1000, which replaces the input MomentEccentricity of
					// 700.
					this.MomentEccentricity = this.DesignMoment / this.AxialLoad;
				}
				if (this.SectionDepth / 30.0 >= 20.0)
				{
					this.MinEccentricity = this.SectionDepth / 30.0;
				}
				else
				{
					this.MinEccentricity = 20.0;
				}
				// Defaults on the Others path: 1000 + 20 = 1020. The next line then gives 1020 +
				// 250 − 40 = 1230.
				this.ModifiedDistance = this.MomentEccentricity + this.MinEccentricity;
				this.ResultantDistance = this.ModifiedDistance + 0.5 * this.SectionDepth - this.CoverDepth;
			}
			// The value returned is used as a percentage everywhere below.
			this.MinSteelRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.HalfCompression, this.SteelYield, this.TensileStrength);
		}

		/// <summary>
		/// Picks the moment-magnification path in parameterCalculate and the matching lines in the
		/// reports.
		/// </summary>
		public EccentricColumnDesign3.ColumnKind Kind = EccentricColumnDesign3.ColumnKind.Others;

		/// <summary>
		/// Both materials are copied into the check section, so the object's own instances are the
		/// ones this class reads.
		/// </summary>
		public ConcreteMaterial Concrete = new ConcreteMaterial();

		public SteelMaterial Steel = new SteelMaterial();

		/// <summary>
		/// Input at the unscaled level. parameterCalculate multiplies it by 1000, and the section
		/// receives it divided by 1000 again.
		/// </summary>
		public double EffectiveLength = 1.0;

		public double SectionWidth = 300.0;

		public double SectionDepth = 500.0;

		public double CoverDepth = 40.0;

		/// <summary>
		/// Input at the unscaled level; it becomes 400000 after parameterCalculate.
		/// </summary>
		public double AxialLoad = 400.0;

		public double SmallerEndMoment = 100.0;

		public double LargerEndMoment = 400.0;

		public bool ConsiderSlenderness = true;

		/// <summary>
		/// Used as given when slenderness is off or Kind is UserDefine1. Otherwise
		/// parameterCalculate replaces it with DesignMoment/AxialLoad.
		/// </summary>
		public double MomentEccentricity = 700.0;

		/// <summary>
		/// Supplied by the user for UserDefine1 and UserDefine2, and computed for
		/// BentStructureColumn and Others.
		/// </summary>
		public double MagnificationFactor = 1.0;

		public double DesignMoment = 10.0;

		public double ModifiedDistance = 1.0;

		/// <summary>
		/// Replaced by parameterCalculate before any use, so this default has no effect on the
		/// results.
		/// </summary>
		public double MinEccentricity = 1.0;

		/// <summary>
		/// Builds a detailed report in the same order as resultOutput, with its own label strings.
		/// It also reads section, so calculation must have run first.
		/// </summary>
		public virtual List<string> BuildDetailedOutput()
		{
			List<string> list = new List<string>();
			list.Add(ResultText.dql("Yc+rlfy1nlSCmA==") + MathHelpers.RoundTo(this.MinEccentricity, 1) + ResultText.dql("FW0="));
			if (this.ConsiderSlenderness && this.Kind != EccentricColumnDesign3.ColumnKind.UserDefine1)
			{
				switch (this.Kind)
				{
				case EccentricColumnDesign3.ColumnKind.BentStructureColumn:
					list.Add(ResultText.dql("HTA9TTIvTmN1PQ==") + MathHelpers.RoundTo(this.LargerEndMoment / this.AxialLoad, 1) + ResultText.dql("FW0="));
					list.Add(ResultText.dql("HWk9ZTArZWE9") + MathHelpers.RoundTo(this.LargerEndMoment / this.AxialLoad + this.MinEccentricity, 1) + ResultText.dql("FW0="));
					list.Add(ResultText.dql("Yc+rlfy1njSB8CE=") + MathHelpers.RoundTo(this.CurvatureCorrectionFactor, 3));
					list.Add(ResultText.dql("Yc+rlfy1njSC8A==") + MathHelpers.RoundTo(this.MagnificationFactor, 3));
					list.Add(ResultText.dql("Yc+rlfy1njSDsA==") + MathHelpers.RoundTo(this.DesignMoment / 1000000.0, 1) + ResultText.dql("E07Ct20="));
					break;
				case EccentricColumnDesign3.ColumnKind.Others:
					list.Add(ResultText.dql("Yc+rlfy1njSCwg==") + MathHelpers.RoundTo(this.EndMomentRatio, 3));
					list.Add(ResultText.dql("Yc+rlfy1njSB8CE=") + MathHelpers.RoundTo(this.CurvatureCorrectionFactor, 3));
					list.Add(ResultText.dql("Yc+rlfy1njSC8A==") + MathHelpers.RoundTo(this.MagnificationFactor, 3));
					list.Add(ResultText.dql("Yc+rlfy1njSDsA==") + MathHelpers.RoundTo(this.DesignMoment / 1000000.0, 1) + ResultText.dql("E07Ct20="));
					break;
				case EccentricColumnDesign3.ColumnKind.UserDefine2:
					list.Add(ResultText.dql("Yc+rlfy1njSDsA==") + MathHelpers.RoundTo(this.DesignMoment / 1000000.0, 1) + ResultText.dql("E07Ct20="));
					break;
				}
				list.Add(ResultText.dql("HTA9TS9OY3U9") + MathHelpers.RoundTo(this.MomentEccentricity, 1) + ResultText.dql("FW0="));
				list.Add(ResultText.dql("HWk9ZTArZWE9") + MathHelpers.RoundTo(this.ModifiedDistance, 1) + ResultText.dql("FW0="));
				list.Add(ResultText.dql("moi0ZT1laStoLzItYXM9") + MathHelpers.RoundTo(this.ResultantDistance, 1) + ResultText.dql("FW0="));
			}
			else
			{
				list.Add(ResultText.dql("HWk9ZTArZWE9") + MathHelpers.RoundTo(this.ModifiedDistance, 1) + ResultText.dql("FW0="));
				list.Add(ResultText.dql("Yc+rlfy1njSBg==") + MathHelpers.RoundTo(this.ResultantDistance, 1) + ResultText.dql("FW0="));
			}
			list.Add("");
			list.Add(ResultText.dql("2b+DndOArlSCmA==") + MathHelpers.RoundTo(this.BalancedDepthRatio, 3));
			list.Add("");
			if (this.Outcome == EccentricColumnDesign3.EccentricityCase.NoSolution)
			{
				list.Add(ResultText.dql("npeg5rOV5rGC6Kej6K+l5oiq6Z2iCuivt+ajgOafpeaVsOaNruWQjumHjeaWsOi+k+WFpQ=="));
				return list;
			}
			if (this.Outcome == EccentricColumnDesign3.EccentricityCase.AxialCompression)
			{
				// Prints the section capacity beside the failure message, at the scale that
				// calculation compared against AxialLoad/1000.
				list.Add(ResultText.dql("Yc+rlfy1njzSAiQ=") + MathHelpers.FormatDecimalPlaces(this.section.DesignCapacity, false) + ResultText.dql("2Kaw"));
				list.Add(ResultText.dql("2K+e"));
				return list;
			}
			list.Add(ResultText.dql("Yc+rlfy1nlSCmA==") + MathHelpers.RoundTo(this.RelativeDepth, 3));
			if (this.Outcome == EccentricColumnDesign3.EccentricityCase.LargeEccentricity)
			{
				list.Add(ResultText.dql("moi1zrbiiaTOtmI="));
				list.Add(ResultText.dql("moi1zrZoMOe6pk2LpTJhcydOsOWOi/ADlafnn6/ph43pn5vliY3ppp7li50="));
				if (this.NeutralAxisDepth > 2.0 * this.CoverDepth)
				{
					list.Add(ResultText.dql("moi1zrZoMOKJpTJhcyc="));
					list.Add(ResultText.dql("moi0eD3OtmgwPQ==") + MathHelpers.FormatDecimalPlaces(this.x, false) + ResultText.dql("FW0="));
				}
				else
				{
					list.Add(ResultText.dql("moi1zrZoMO+8nDJhcyc="));
					list.Add(ResultText.dql("moi05Y+WeD0yYXMnPQ==") + MathHelpers.FormatDecimalPlaces(this.x, false) + ResultText.dql("FW0="));
				}
				list.Add(ResultText.dql("2K+e"));
				double num = this.RequiredSteelArea / this.GrossArea * 100.0;
				if (num >= this.MinSteelRatio)
				{
					list.Add(ResultText.dql("2KGA2KCH") + MathHelpers.FormatDecimalPlaces(this.SteelArea, false) + ResultText.dql("FW3CsuKJpXAnbWluw5dB"));
				}
				else
				{
					list.Add(ResultText.dql("kKej5b6XQXM9QXMnPQ==") + MathHelpers.FormatDecimalPlaces(this.RequiredSteelArea, false) + ResultText.dql("2KowK1NzKT3LnDN4"));
					list.Add(ResultText.dql("kJvkvY5QU0o9") + MathHelpers.RoundTo(this.MinSteelRatio, 2) + ResultText.dql("XcOXQT0=") + MathHelpers.RoundToDecimalPlaces(this.SteelArea) + ResultText.dql("FW3Csg=="));
				}
			}
			else
			{
				list.Add(ResultText.dql("Yc+rlfy1niQ="));
				list.Add(ResultText.dql("Yc+rlfy1nij9oz6Hg726"));
				list.Add(ResultText.dql("Yc+rlfy1nig9Ki6Z+b5Yol5rer5aS56Zu35bWM5byv552A6buP55uS5Lia6ZuG"));
				list.Add(ResultText.dql("mri0ZT3lrqLlsY/pgILpmpU="));
				list.Add(ResultText.dql("2K+e"));
				// x/EffectiveDepth here is the solved relative depth of the small-eccentricity
				// case.
				list.Add(ResultText.dql("mri1ZT3kuqTovbTlkJHlubMo") + MathHelpers.RoundTo(this.x / this.EffectiveDepth, 3));
				list.Add(ResultText.dql("moi0eD3OtmhvPQ==") + MathHelpers.FormatDecimalPlaces(this.x, false) + ResultText.dql("FW0="));
				double num = this.RequiredSteelArea / this.GrossArea * 100.0;
				if (num >= this.MinSteelRatio)
				{
					list.Add(ResultText.dql("2KGA2KCH") + MathHelpers.FormatDecimalPlaces(this.SteelArea, false) + ResultText.dql("FW3CsuKJpXAnbWluw5dB"));
				}
				else
				{
					list.Add(ResultText.dql("OXM9QXMnPQ==") + MathHelpers.FormatDecimalPlaces(this.RequiredSteelArea, false) + ResultText.dql("2KowK1NzKT3LnDN4"));
					list.Add(ResultText.dql("kJvkvY5QU0o9") + MathHelpers.RoundTo(this.MinSteelRatio, 2) + ResultText.dql("XcOXQT0=") + MathHelpers.RoundToDecimalPlaces(this.SteelArea) + ResultText.dql("FW3Csg=="));
				}
			}
			list.Add("");
			if (BasicClass.isSafetyFactorEqual1)
			{
				list.Add(ResultText.dql("Yc+rlfy1nij9") + MathHelpers.FormatDecimalPlaces(this.section.DesignCapacity, false) + ResultText.dql("E04="));
			}
			else
			{
				list.Add(ResultText.dql("Yc+rlfy1nij9") + MathHelpers.FormatDecimalPlaces(this.section.DesignCapacity, false) + ResultText.dql("E04="));
			}
			list.Add(ResultText.dql("2K+e"));
			return list;
		}

		public double ReadSteelYield()
		{
			return this.Steel.fy;
		}

		public double ReadBeta1()
		{
			return this.Concrete.Beta1Factor;
		}

		public double ConcreteStrength
		{
			get
			{
				return this.Concrete.fc;
			}
		}

		public double ReadAlphaFactor()
		{
			return this.Concrete.Alpha1Factor;
		}

		public double beta1
		{
			get
			{
				return this.Concrete.Beta1Factor;
			}
		}

		/// <summary>
		/// Performs the same steps as parameterCalculate, including the in-place rescaling. Running
		/// both, or either one twice, on the same inputs multiplies the load, length and moments
		/// again.
		/// </summary>
		public virtual void PrepareParameters()
		{
			this.EffectiveLength *= 1000.0;
			this.EffectiveDepth = this.SectionDepth - this.CoverDepth;
			this.GrossArea = this.SectionWidth * this.SectionDepth;
			this.BalancedDepthRatio = this.beta1 / (1.0 + this.SteelYield / (this.UltimateStrain * this.SteelModulus));
			if (this.SectionDepth / 30.0 >= 20.0)
			{
				this.MinEccentricity = this.SectionDepth / 30.0;
			}
			else
			{
				this.MinEccentricity = 20.0;
			}
			this.AxialLoad *= 1000.0;
			if (this.Kind == EccentricColumnDesign3.ColumnKind.UserDefine1)
			{
				this.ModifiedDistance = this.MomentEccentricity + this.MinEccentricity;
				this.ResultantDistance = this.MagnificationFactor * this.ModifiedDistance + this.SectionDepth / 2.0 - this.CoverDepth;
			}
			else
			{
				if (this.ConsiderSlenderness)
				{
					this.LargerEndMoment *= 1000000.0;
					this.SmallerEndMoment *= 1000000.0;
					switch (this.Kind)
					{
					case EccentricColumnDesign3.ColumnKind.BentStructureColumn:
						this.ModifiedDistance = this.LargerEndMoment / this.AxialLoad + this.MinEccentricity;
						this.CurvatureCorrectionFactor = 0.5 * this.ConcreteStrength * this.GrossArea / this.AxialLoad;
						if (this.CurvatureCorrectionFactor > 1.0)
						{
							this.CurvatureCorrectionFactor = 1.0;
						}
						this.MagnificationFactor = 1.0 + 1.0 / (1500.0 * (this.ModifiedDistance / this.EffectiveDepth)) * (this.EffectiveLength / this.SectionDepth) * (this.EffectiveLength / this.SectionDepth) * this.CurvatureCorrectionFactor;
						this.DesignMoment = this.MagnificationFactor * this.LargerEndMoment;
						break;
					case EccentricColumnDesign3.ColumnKind.Others:
						this.EndMomentRatio = ((this.LargerEndMoment == 0.0) ? 0.7 : (0.7 + 0.3 * this.SmallerEndMoment / this.LargerEndMoment));
						if (this.EndMomentRatio < 0.7)
						{
							this.EndMomentRatio = 0.7;
						}
						this.CurvatureCorrectionFactor = 0.5 * this.ConcreteStrength * this.GrossArea / this.AxialLoad;
						if (this.CurvatureCorrectionFactor > 1.0)
						{
							this.CurvatureCorrectionFactor = 1.0;
						}
						this.MagnificationFactor = 1.0 + 1.0 / (1300.0 * (this.LargerEndMoment / this.AxialLoad + this.MinEccentricity) / this.EffectiveDepth) * (this.EffectiveLength / this.SectionDepth) * (this.EffectiveLength / this.SectionDepth) * this.CurvatureCorrectionFactor;
						this.DesignMoment = this.EndMomentRatio * this.MagnificationFactor * this.LargerEndMoment;
						break;
					case EccentricColumnDesign3.ColumnKind.UserDefine2:
						this.DesignMoment = this.MagnificationFactor * this.LargerEndMoment;
						break;
					}
					if (this.LargerEndMoment > this.DesignMoment)
					{
						this.DesignMoment = this.LargerEndMoment;
					}
					this.MomentEccentricity = this.DesignMoment / this.AxialLoad;
				}
				if (this.SectionDepth / 30.0 >= 20.0)
				{
					this.MinEccentricity = this.SectionDepth / 30.0;
				}
				else
				{
					this.MinEccentricity = 20.0;
				}
				this.ModifiedDistance = this.MomentEccentricity + this.MinEccentricity;
				this.ResultantDistance = this.ModifiedDistance + 0.5 * this.SectionDepth - this.CoverDepth;
			}
			this.MinSteelRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.HalfCompression, this.SteelYield, this.TensileStrength);
		}

		/// <summary>
		/// Selects the moment path: Others uses the end-moment ratio and the 1300 formula,
		/// BentStructureColumn uses the 1500 formula, UserDefine1 skips magnification entirely, and
		/// UserDefine2 uses the supplied factor.
		/// </summary>
		public enum ColumnKind
		{
			Others,
			BentStructureColumn,
			UserDefine1,
			UserDefine2
		}

		/// <summary>
		/// calculation sets the first two directly and switches to AxialCompression when the
		/// section check fails. The output methods end early for NoSolution and AxialCompression.
		/// </summary>
		public enum EccentricityCase
		{
			LargeEccentricity,
			SmallEccentricity,
			NoSolution,
			AxialCompression
		}
	}
}
