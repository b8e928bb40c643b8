/*
 * Designs the steel area for a rectangular column about both axes from an axial load and end
 * moments. parameterCalculate, or PrepareParameters, which follows the same steps, turns the
 * inputs into effective depths, a balanced relative depth, minimum eccentricities, magnified
 * moments and lever arms, scaling EffectiveLength, AxialLoad and the end moments in place.
 * calculation, or RunDesignCalculation, then picks a large- or small-eccentricity formula per
 * axis, raises the area to the minimum ratio if needed, multiplies it by 1.51 and checks a
 * BondedSection with twice that area, setting StateX and StateY. The output methods only read
 * these fields, so calculation must run first; a second run on the same object scales the already
 * scaled inputs again.
 */
using System.Collections.Generic;

namespace Algorithm
{
	public class RectangularColumnDesign : BasicClass
	{
		/// <summary>
		/// Selects the moment path in parameterCalculate: UserDefine1 skips the slenderness block
		/// and applies MagnifierX/Y to the total eccentricity, BentStructureColumn and Others
		/// compute magnifiers with the constants 1500 and 1300, and UserDefine2 uses the magnifiers
		/// as entered.
		/// </summary>
		public enum ColumnKind
		{
			Others,
			BentStructureColumn,
			UserDefine1,
			UserDefine2
		}

		/// <summary>
		/// Set per axis by calculation; MinmimunReinforcenmentRatio replaces the eccentricity state
		/// when the minimum ratio governs, and AxialCompression replaces any earlier state when the
		/// BondedSection check fails.
		/// </summary>
		public enum EccentricityState
		{
			LargeEccentricity,
			SmallEccentricity,
			NoSolution,
			AxialCompression,
			MinmimunReinforcenmentRatio
		}

		/// <summary>
		/// beta1 / (1 + fy / (e_cu * Es)); relative depths below it take the large-eccentricity
		/// branch in calculation.
		/// </summary>
		public double BalancedRatio;

		/// <summary>
		/// In the BentStructureColumn and Others paths it is 0.5 * fc * GrossArea / AxialLoad
		/// capped at 1; for example fc 14.3, a 300 by 500 section and a scaled load of 400000 give
		/// 0.5 * 14.3 * 150000 / 400000 ≈ 2.68, which is cut to 1.
		/// </summary>
		public double CurvatureCorrectionFactor;

		public double EffectiveDepthX;

		public double EffectiveDepthY;

		public double GrossArea;

		public double LeverArmX;

		public double LeverArmY;

		/// <summary>
		/// In the Others path it is 0.7 + 0.3 * smaller / larger, floored at 0.7 and set to 0.7
		/// when the larger moment is 0; with 100 and 400 it is 0.775. It is reused for X then Y, so
		/// afterwards it holds the Y value.
		/// </summary>
		public double EndMomentRatio;

		/// <summary>
		/// A percentage from ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt; calculation
		/// compares steelArea / GrossArea * 100 against it.
		/// </summary>
		public double MinSteelRatio;

		public EccentricityState StateX;

		public EccentricityState StateY;

		/// <summary>
		/// Rebuilt on every calculation and used only for the X-axis capacity check.
		/// </summary>
		private BondedSection checkSectionX;

		private BondedSection checkSectionY;

		/// <summary>
		/// Per-axis area after the minimum-ratio floor and the 1.51 multiplier; the BondedSection
		/// check is given twice this value.
		/// </summary>
		public double ReinforcementAreaX;

		public double ReinforcementAreaY;

		public double alpha1
		{
			get
			{
				return Concrete.Alpha1Factor;
			}
		}

		public ColumnKind SectionKind = ColumnKind.Others;

		public ConcreteMaterial Concrete = new ConcreteMaterial();

		public SteelMaterial Steel = new SteelMaterial();

		/// <summary>
		/// Multiplied by 1000 in place by parameterCalculate and divided by 1000 again when passed
		/// to the BondedSection checks.
		/// </summary>
		public double EffectiveLength = 1.0;

		public double Width = 300.0;

		public double Depth = 500.0;

		public double CoverDepth = 40.0;

		public double CoverWidth = 40.0;

		/// <summary>
		/// Multiplied by 1000 in place before any formula uses it; the capacity check compares
		/// DesignCapacity with AxialLoad / 1000, the value as entered.
		/// </summary>
		public double AxialLoad = 400.0;

		/// <summary>
		/// End moments are multiplied by 1000000 in place only when UseSlenderness is true and
		/// SectionKind is not UserDefine1.
		/// </summary>
		public double SmallerEndMomentX = 100.0;

		public double LargerEndMomentX = 400.0;

		public double SmallerEndMomentY = 100.0;

		public double LargerEndMomentY = 400.0;

		/// <summary>
		/// When false, and SectionKind is not UserDefine1, MomentEccentricityX/Y are used as
		/// entered and no magnifier is computed.
		/// </summary>
		public bool UseSlenderness = true;

		/// <summary>
		/// Overwritten as MomentX / AxialLoad when UseSlenderness is true; otherwise read as an
		/// input.
		/// </summary>
		public double MomentEccentricityX = 700.0;

		public double MomentEccentricityY = 700.0;

		/// <summary>
		/// Inputs for UserDefine1 and UserDefine2, outputs for BentStructureColumn and Others.
		/// </summary>
		public double MagnifierX = 1.0;

		public double MagnifierY = 1.0;

		public double MomentX = 10.0;

		public double MomentY = 10.0;

		public double EccentricityXTotal = 1.0;

		public double EccentricityYTotal = 1.0;

		/// <summary>
		/// Overwritten as the larger of the dimension / 30 and 20: Depth 500 gives 500 / 30 ≈ 16.7,
		/// so 20 is used, while Depth 900 gives 30.
		/// </summary>
		public double MinEccentricityX = 1.0;

		public double MinEccentricityY = 1.0;

		public double ft
		{
			get
			{
				return Concrete.TensileStrength;
			}
		}

		/// <summary>
		/// Derives every intermediate value; because it scales EffectiveLength, AxialLoad and the
		/// end moments in place, it must run once on freshly set inputs, which calculation does as
		/// its first step.
		/// </summary>
		public override void parameterCalculate()
		{
			EffectiveLength *= 1000.0;
			EffectiveDepthX = Depth - CoverDepth;
			EffectiveDepthY = Width - CoverWidth;
			GrossArea = Width * Depth;
			// For example beta1 0.8, fy 360, e_cu 0.0033 and Es 200000 give 0.8 / (1 + 360 / 660)
			// ≈ 0.518.
			BalancedRatio = beta1 / (1.0 + fy / (e_cu * Es));
			MinEccentricityX = ((Depth / 30.0 >= 20.0) ? (Depth / 30.0) : 20.0);
			MinEccentricityY = ((Width / 30.0 >= 20.0) ? (Width / 30.0) : 20.0);
			// From here on AxialLoad is the scaled value, and every eccentricity below divides a
			// scaled moment by it.
			AxialLoad *= 1000.0;
			// UserDefine1 takes MomentEccentricityX/Y and MagnifierX/Y as entered and multiplies
			// the total eccentricity by the magnifier; in the other kinds the magnifier is folded
			// into MomentX instead.
			if (SectionKind == ColumnKind.UserDefine1)
			{
				EccentricityXTotal = MomentEccentricityX + MinEccentricityX;
				EccentricityYTotal = MomentEccentricityY + MinEccentricityY;
				LeverArmX = MagnifierX * EccentricityXTotal + Depth / 2.0 - CoverDepth;
				LeverArmY = MagnifierY * EccentricityYTotal + Width / 2.0 - CoverWidth;
			}
			else
			{
				if (UseSlenderness)
				{
					LargerEndMomentX *= 1000000.0;
					SmallerEndMomentX *= 1000000.0;
					LargerEndMomentY *= 1000000.0;
					SmallerEndMomentY *= 1000000.0;
					switch (SectionKind)
					{
					case ColumnKind.BentStructureColumn:
					{
						// Computed once, before the X eccentricity; it is not recomputed for Y, so
						// the second cap check sees the already capped value.
						CurvatureCorrectionFactor = 0.5 * fc * GrossArea / AxialLoad;
						EccentricityXTotal = LargerEndMomentX / AxialLoad + MinEccentricityX;
						if (CurvatureCorrectionFactor > 1.0)
						{
							CurvatureCorrectionFactor = 1.0;
						}
						// 1 + (EffectiveLength / Depth)^2 * factor / (1500 * e / h0); with the
						// defaults, e = 400000000 / 400000 + 20 = 1020 and h0 = 460, so a factor
						// of 1 gives 1 + 4 / (1500 * 2.217) ≈ 1.0012.
						MagnifierX = 1.0 + 1.0 / (1500.0 * (EccentricityXTotal / EffectiveDepthX)) * (EffectiveLength / Depth) * (EffectiveLength / Depth) * CurvatureCorrectionFactor;
						MomentX = MagnifierX * LargerEndMomentX;
						EccentricityYTotal = LargerEndMomentY / AxialLoad + MinEccentricityY;
						if (CurvatureCorrectionFactor > 1.0)
						{
							CurvatureCorrectionFactor = 1.0;
						}
						// Uses Width and EffectiveDepthY in place of Depth and EffectiveDepthX.
						MagnifierY = 1.0 + 1.0 / (1500.0 * (EccentricityYTotal / EffectiveDepthY)) * (EffectiveLength / Width) * (EffectiveLength / Width) * CurvatureCorrectionFactor;
						MomentY = MagnifierY * LargerEndMomentY;
						break;
					}
					case ColumnKind.Others:
					{
						// A negative smaller moment would push the ratio under 0.7, so the floor
						// holds it at 0.7 for opposite-sign end moments.
						EndMomentRatio = ((LargerEndMomentX == 0.0) ? 0.7 : (0.7 + 0.3 * SmallerEndMomentX / LargerEndMomentX));
						if (EndMomentRatio < 0.7)
						{
							EndMomentRatio = 0.7;
						}
						CurvatureCorrectionFactor = 0.5 * fc * GrossArea / AxialLoad;
						if (CurvatureCorrectionFactor > 1.0)
						{
							CurvatureCorrectionFactor = 1.0;
						}
						// Same form as the bent-structure magnifier, but with 1300 and with the
						// eccentricity computed inline instead of stored in EccentricityXTotal.
						MagnifierX = 1.0 + 1.0 / (1300.0 * (LargerEndMomentX / AxialLoad + MinEccentricityX) / EffectiveDepthX) * (EffectiveLength / Depth) * (EffectiveLength / Depth) * CurvatureCorrectionFactor;
						// With the defaults this is about 0.775 * 1.0014 * 400000000, below the
						// larger end moment, so the check after the switch raises it to that
						// moment.
						MomentX = EndMomentRatio * MagnifierX * LargerEndMomentX;
						EndMomentRatio = ((LargerEndMomentY == 0.0) ? 0.7 : (0.7 + 0.3 * SmallerEndMomentY / LargerEndMomentY));
						if (EndMomentRatio < 0.7)
						{
							EndMomentRatio = 0.7;
						}
						CurvatureCorrectionFactor = 0.5 * fc * GrossArea / AxialLoad;
						if (CurvatureCorrectionFactor > 1.0)
						{
							CurvatureCorrectionFactor = 1.0;
						}
						MagnifierY = 1.0 + 1.0 / (1300.0 * (LargerEndMomentY / AxialLoad + MinEccentricityY) / EffectiveDepthY) * (EffectiveLength / Width) * (EffectiveLength / Width) * CurvatureCorrectionFactor;
						MomentY = EndMomentRatio * MagnifierY * LargerEndMomentY;
						break;
					}
					// Scales the larger moments by the magnifiers as entered.
					case ColumnKind.UserDefine2:
						MomentX = MagnifierX * LargerEndMomentX;
						MomentY = MagnifierY * LargerEndMomentY;
						break;
					}
					// After the switch MomentX is never below LargerEndMomentX, so a ratio-reduced
					// moment is floored at the larger end moment before it becomes an
					// eccentricity.
					if (LargerEndMomentX > MomentX)
					{
						MomentX = LargerEndMomentX;
					}
					MomentEccentricityX = MomentX / AxialLoad;
					if (LargerEndMomentY > MomentY)
					{
						MomentY = LargerEndMomentY;
					}
					MomentEccentricityY = MomentY / AxialLoad;
				}
				// Lever arm = total eccentricity + half the section dimension - cover; with the
				// defaults and slenderness on, X gives 1000 + 20 + 250 - 40 = 1230 and Y gives
				// 1000 + 20 + 150 - 40 = 1130.
				EccentricityXTotal = MomentEccentricityX + MinEccentricityX;
				LeverArmX = EccentricityXTotal + 0.5 * Depth - CoverDepth;
				EccentricityYTotal = MomentEccentricityY + MinEccentricityY;
				LeverArmY = EccentricityYTotal + 0.5 * Width - CoverWidth;
			}
			// Set after every branch from fy and ft with ActionType.HalfCompression, so it does
			// not depend on SectionKind.
			MinSteelRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.HalfCompression, fy, ft);
		}

		public double GetSteelStrength()
		{
			return Steel.fy;
		}

		public double fy
		{
			get
			{
				return Steel.fy;
			}
		}

		public double GetConcreteStrength()
		{
			return Concrete.fc;
		}

		public double GetAlphaFactor()
		{
			return Concrete.Alpha1Factor;
		}

		public double Es
		{
			get
			{
				return Steel.Es;
			}
		}

		/// <summary>
		/// Runs parameterCalculate, then designs each axis with the same steps: X uses Width,
		/// EffectiveDepthX and CoverDepth, while Y uses Depth, EffectiveDepthY and CoverWidth;
		/// GrossArea serves both ratio checks.
		/// </summary>
		public override void calculation()
		{
			parameterCalculate();
			// Load over alpha1 * fc * b * h0; for example alpha1 1, fc 14.3, Width 300 and h0 460
			// give 400000 / 1973400 ≈ 0.203, below a balanced ratio near 0.518, so X takes the
			// large-eccentricity branch.
			double relativeDepth = AxialLoad / (alpha1 * fc * Width * EffectiveDepthX);
			double compressionDepth;
			if (relativeDepth < BalancedRatio)
			{
				StateX = EccentricityState.LargeEccentricity;
				// About 0.203 * 460 ≈ 93 in that example, above 2 * CoverDepth = 80, so the
				// concrete-block term is subtracted.
				compressionDepth = relativeDepth * EffectiveDepthX;
				// Below twice the cover the subtracted term becomes AxialLoad * (h0 - cover); the
				// remainder is divided by fy and by h0 - cover. With fy 360 the example gives
				// (492000000 - 165300000) / 360 / 420 ≈ 2161.
				double steelArea = ((AxialLoad * LeverArmX - (compressionDepth < 2.0 * CoverDepth ? AxialLoad * (EffectiveDepthX - CoverDepth) : alpha1 * fc * Width * compressionDepth * (EffectiveDepthX - 0.5 * compressionDepth))) / fy / (EffectiveDepthX - CoverDepth));
				double steelRatio = steelArea / GrossArea * 100.0;
				// A negative steelArea, which occurs when the subtracted term exceeds AxialLoad *
				// LeverArmX, also falls below the minimum and is replaced.
				if (steelRatio >= MinSteelRatio)
				{
					ReinforcementAreaX = steelArea;
				}
				else
				{
					// MinSteelRatio is a percentage, so dividing by 100 gives the fraction of
					// GrossArea.
					ReinforcementAreaX = MinSteelRatio / 100.0 * GrossArea;
					StateX = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			else
			{
				StateX = EccentricityState.SmallEccentricity;
				// Relative depth from a closed form in BalancedRatio, beta1 and the constant 0.43;
				// it becomes a depth once multiplied by EffectiveDepthX.
				compressionDepth = BalancedRatio + (AxialLoad - BalancedRatio * alpha1 * fc * Width * EffectiveDepthX) / ((AxialLoad * LeverArmX - 0.43 * alpha1 * fc * Width * EffectiveDepthX * EffectiveDepthX) / (beta1 - BalancedRatio) / (EffectiveDepthX - CoverDepth) + alpha1 * fc * Width * EffectiveDepthX);
				compressionDepth *= EffectiveDepthX;
				double steelArea = ((AxialLoad * LeverArmX - alpha1 * fc * Width * compressionDepth * (EffectiveDepthX - 0.5 * compressionDepth)) / fy / (EffectiveDepthX - CoverDepth));
				double steelRatio = steelArea / GrossArea * 100.0;
				if (steelRatio >= MinSteelRatio)
				{
					ReinforcementAreaX = steelArea;
				}
				else
				{
					ReinforcementAreaX = MinSteelRatio / 100.0 * GrossArea;
					StateX = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			// Applied after the minimum-ratio floor, so a floored area is raised too, and the
			// stored and printed area is the multiplied one.
			ReinforcementAreaX *= 1.51;
			// The check section gets this section's dimensions, materials built from this object's
			// materials, EffectiveLength at its entered scale and twice the per-axis area.
			checkSectionX = new BondedSection();
			checkSectionX.Depth = Depth;
			checkSectionX.Width = Width;
			checkSectionX.EffectiveLength = EffectiveLength / 1000.0;
			checkSectionX.Concrete = new ConcreteMaterial(Concrete);
			checkSectionX.Steel = new SteelMaterial(Steel);
			checkSectionX.SteelArea = 2.0 * ReinforcementAreaX;
			checkSectionX.calculation();
			// When the check capacity is below the entered load, AxialCompression replaces the
			// state the branch set, while ReinforcementAreaX keeps its value.
			if (checkSectionX.DesignCapacity < AxialLoad / 1000.0)
			{
				StateX = EccentricityState.AxialCompression;
			}
			// Y swaps the roles of the dimensions: with the defaults 400000 / (14.3 * 500 * 260) ≈
			// 0.215.
			relativeDepth = AxialLoad / (alpha1 * fc * Depth * EffectiveDepthY);
			if (relativeDepth < BalancedRatio)
			{
				StateY = EccentricityState.LargeEccentricity;
				compressionDepth = relativeDepth * EffectiveDepthY;
				// Same threshold test as X, against 2 * CoverWidth.
				double steelArea = ((AxialLoad * LeverArmY - (compressionDepth < 2.0 * CoverWidth ? AxialLoad * (EffectiveDepthY - CoverWidth) : alpha1 * fc * Depth * compressionDepth * (EffectiveDepthY - 0.5 * compressionDepth))) / fy / (EffectiveDepthY - CoverWidth));
				double steelRatio = steelArea / GrossArea * 100.0;
				if (steelRatio >= MinSteelRatio)
				{
					ReinforcementAreaY = steelArea;
				}
				else
				{
					ReinforcementAreaY = MinSteelRatio / 100.0 * GrossArea;
					StateY = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			else
			{
				StateY = EccentricityState.SmallEccentricity;
				compressionDepth = BalancedRatio + (AxialLoad - BalancedRatio * alpha1 * fc * Depth * EffectiveDepthY) / ((AxialLoad * LeverArmY - 0.43 * alpha1 * fc * Depth * EffectiveDepthY * EffectiveDepthY) / (beta1 - BalancedRatio) / (EffectiveDepthY - CoverWidth) + alpha1 * fc * Depth * EffectiveDepthY);
				compressionDepth *= EffectiveDepthY;
				double steelArea = ((AxialLoad * LeverArmY - alpha1 * fc * Depth * compressionDepth * (EffectiveDepthY - 0.5 * compressionDepth)) / fy / (EffectiveDepthY - CoverWidth));
				double steelRatio = steelArea / GrossArea * 100.0;
				if (steelRatio >= MinSteelRatio)
				{
					ReinforcementAreaY = steelArea;
				}
				else
				{
					ReinforcementAreaY = MinSteelRatio / 100.0 * GrossArea;
					StateY = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			ReinforcementAreaY *= 1.51;
			checkSectionY = new BondedSection();
			checkSectionY.Depth = Depth;
			checkSectionY.Width = Width;
			checkSectionY.EffectiveLength = EffectiveLength / 1000.0;
			checkSectionY.Concrete = new ConcreteMaterial(Concrete);
			checkSectionY.Steel = new SteelMaterial(Steel);
			// The Y check uses the same Depth and Width as the X check; only SteelArea differs.
			checkSectionY.SteelArea = 2.0 * ReinforcementAreaY;
			checkSectionY.calculation();
			if (checkSectionY.DesignCapacity < AxialLoad / 1000.0)
			{
				StateY = EccentricityState.AxialCompression;
			}
		}

		public double GetConcreteModulus()
		{
			return Concrete.Ec;
		}

		/// <summary>
		/// Same two lines as simpleResultOutput, one per axis, showing the area after the 1.51
		/// multiplier.
		/// </summary>
		public virtual List<string> BuildReinforcementLines()
		{
			List<string> list = new List<string>();
			list.Add(global::ResultText.DecodeText("w+WQkeWNlei+uemFjeeti+mdouenr0FzX3g9") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaX, false) + global::ResultText.DecodeText(".uUg="));
			list.Add(global::ResultText.DecodeText("wuWQkeWNlei+uemFjeeti+mdouenr0FzX3k9") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaY, false) + global::ResultText.DecodeText(".uUg="));
			return list;
		}

		/// <summary>
		/// BalancedRatio to three decimals, then for each axis two decoded lines chosen by its
		/// state and its area line, then two closing lines; a state never set reads as
		/// LargeEccentricity, the enum's default. BuildResultLines returns the same list.
		/// </summary>
		public override List<string> resultOutput()
		{
			List<string> list = new List<string>();
			list.Add(global::ResultText.DecodeLabel("eF9zOnk=") + MathHelpers.RoundTo(BalancedRatio, 3));
			list.Add("");
			// NoSolution has no case, so for it only the area line follows.
			switch (StateX)
			{
			case EccentricityState.LargeEccentricity:
				list.Add(global::ResultText.DecodeLabel("OnpzZSx2IGwPIox9nw=="));
				list.Add(global::ResultText.DecodeLabel("T0V2d3ecW2kPes8ueg=="));
				break;
			case EccentricityState.SmallEccentricity:
				list.Add(global::ResultText.DecodeLabel("OnpzZSx9r3KbXg=="));
				list.Add(global::ResultText.DecodeLabel("YGywc1R1WnJAcB0u21M="));
				break;
			case EccentricityState.MinmimunReinforcenmentRatio:
				list.Add(global::ResultText.DecodeLabel("YOaWueWQkeaMieeFp+acgOWwj+mFjeeti+eOh+mFjeetiw=="));
				list.Add(global::ResultText.DecodeLabel("YGywc1R1WnJAcB1zWQ=="));
				break;
			case EccentricityState.AxialCompression:
				list.Add(global::ResultText.DecodeLabel("h2pzZSx9r3KbXg=="));
				list.Add(global::ResultText.DecodeLabel("3b6XWOWQkeWNlei+uemFjeeti+mdouenr++8mg=="));
				break;
			}
			list.Add(global::ResultText.DecodeLabel("eXNfeD0=") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaX, false) + global::ResultText.DecodeLabel("VW3Csg=="));
			list.Add("");
			switch (StateY)
			{
			case EccentricityState.LargeEccentricity:
				list.Add(global::ResultText.DecodeLabel("OnpzZSx2IGwPMdsuSYs="));
				list.Add(global::ResultText.DecodeLabel("Vn+Dgg=="));
				break;
			case EccentricityState.SmallEccentricity:
				list.Add(global::ResultText.DecodeLabel("OnpzZSx2IGwPMdsuao8="));
				list.Add(global::ResultText.DecodeLabel("VHOM+pST5rCy6IOc"));
				break;
			case EccentricityState.MinmimunReinforcenmentRatio:
				list.Add(global::ResultText.DecodeLabel("YeaWueWQkeaMieeFp+acgOWwj+mFjeeti+eOh+mFjeetiw=="));
				list.Add(global::ResultText.DecodeLabel("YGywc1R1WnJAcB1zWQ=="));
				break;
			case EccentricityState.AxialCompression:
				list.Add(global::ResultText.DecodeLabel("gGpzZSx2IGwPMdsueYs="));
				list.Add(global::ResultText.DecodeLabel("3b6XWeWQkeWNlei+uemFjeeti+mdouenr++8mg=="));
				break;
			}
			list.Add(global::ResultText.DecodeLabel("eXNfeT0=") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaY, false) + global::ResultText.DecodeLabel("VW3Csg=="));
			list.Add("");
			list.Add(global::ResultText.DecodeLabel("eH0OlGR9gw=="));
			list.Add(global::ResultText.DecodeLabel("bUlzeT48C1NARg=="));
			return list;
		}

		/// <summary>
		/// Follows the same steps as parameterCalculate, including the in-place scaling; calling it
		/// before calculation scales the inputs twice, because calculation calls parameterCalculate
		/// itself.
		/// </summary>
		public virtual void PrepareParameters()
		{
			EffectiveLength *= 1000.0;
			EffectiveDepthX = Depth - CoverDepth;
			EffectiveDepthY = Width - CoverWidth;
			GrossArea = Width * Depth;
			BalancedRatio = beta1 / (1.0 + fy / (e_cu * Es));
			MinEccentricityX = ((Depth / 30.0 >= 20.0) ? (Depth / 30.0) : 20.0);
			MinEccentricityY = ((Width / 30.0 >= 20.0) ? (Width / 30.0) : 20.0);
			AxialLoad *= 1000.0;
			if (SectionKind == ColumnKind.UserDefine1)
			{
				EccentricityXTotal = MomentEccentricityX + MinEccentricityX;
				EccentricityYTotal = MomentEccentricityY + MinEccentricityY;
				LeverArmX = MagnifierX * EccentricityXTotal + Depth / 2.0 - CoverDepth;
				LeverArmY = MagnifierY * EccentricityYTotal + Width / 2.0 - CoverWidth;
			}
			else
			{
				if (UseSlenderness)
				{
					LargerEndMomentX *= 1000000.0;
					SmallerEndMomentX *= 1000000.0;
					LargerEndMomentY *= 1000000.0;
					SmallerEndMomentY *= 1000000.0;
					switch (SectionKind)
					{
					case ColumnKind.BentStructureColumn:
					{
						CurvatureCorrectionFactor = 0.5 * fc * GrossArea / AxialLoad;
						EccentricityXTotal = LargerEndMomentX / AxialLoad + MinEccentricityX;
						if (CurvatureCorrectionFactor > 1.0)
						{
							CurvatureCorrectionFactor = 1.0;
						}
						MagnifierX = 1.0 + 1.0 / (1500.0 * (EccentricityXTotal / EffectiveDepthX)) * (EffectiveLength / Depth) * (EffectiveLength / Depth) * CurvatureCorrectionFactor;
						MomentX = MagnifierX * LargerEndMomentX;
						EccentricityYTotal = LargerEndMomentY / AxialLoad + MinEccentricityY;
						if (CurvatureCorrectionFactor > 1.0)
						{
							CurvatureCorrectionFactor = 1.0;
						}
						MagnifierY = 1.0 + 1.0 / (1500.0 * (EccentricityYTotal / EffectiveDepthY)) * (EffectiveLength / Width) * (EffectiveLength / Width) * CurvatureCorrectionFactor;
						MomentY = MagnifierY * LargerEndMomentY;
						break;
					}
					case ColumnKind.Others:
					{
						EndMomentRatio = ((LargerEndMomentX == 0.0) ? 0.7 : (0.7 + 0.3 * SmallerEndMomentX / LargerEndMomentX));
						if (EndMomentRatio < 0.7)
						{
							EndMomentRatio = 0.7;
						}
						CurvatureCorrectionFactor = 0.5 * fc * GrossArea / AxialLoad;
						if (CurvatureCorrectionFactor > 1.0)
						{
							CurvatureCorrectionFactor = 1.0;
						}
						MagnifierX = 1.0 + 1.0 / (1300.0 * (LargerEndMomentX / AxialLoad + MinEccentricityX) / EffectiveDepthX) * (EffectiveLength / Depth) * (EffectiveLength / Depth) * CurvatureCorrectionFactor;
						MomentX = EndMomentRatio * MagnifierX * LargerEndMomentX;
						EndMomentRatio = ((LargerEndMomentY == 0.0) ? 0.7 : (0.7 + 0.3 * SmallerEndMomentY / LargerEndMomentY));
						if (EndMomentRatio < 0.7)
						{
							EndMomentRatio = 0.7;
						}
						CurvatureCorrectionFactor = 0.5 * fc * GrossArea / AxialLoad;
						if (CurvatureCorrectionFactor > 1.0)
						{
							CurvatureCorrectionFactor = 1.0;
						}
						MagnifierY = 1.0 + 1.0 / (1300.0 * (LargerEndMomentY / AxialLoad + MinEccentricityY) / EffectiveDepthY) * (EffectiveLength / Width) * (EffectiveLength / Width) * CurvatureCorrectionFactor;
						MomentY = EndMomentRatio * MagnifierY * LargerEndMomentY;
						break;
					}
					case ColumnKind.UserDefine2:
						MomentX = MagnifierX * LargerEndMomentX;
						MomentY = MagnifierY * LargerEndMomentY;
						break;
					}
					if (LargerEndMomentX > MomentX)
					{
						MomentX = LargerEndMomentX;
					}
					MomentEccentricityX = MomentX / AxialLoad;
					if (LargerEndMomentY > MomentY)
					{
						MomentY = LargerEndMomentY;
					}
					MomentEccentricityY = MomentY / AxialLoad;
				}
				EccentricityXTotal = MomentEccentricityX + MinEccentricityX;
				LeverArmX = EccentricityXTotal + 0.5 * Depth - CoverDepth;
				EccentricityYTotal = MomentEccentricityY + MinEccentricityY;
				LeverArmY = EccentricityYTotal + 0.5 * Width - CoverWidth;
			}
			MinSteelRatio = ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(ActionType.HalfCompression, fy, ft);
		}

		public double Ec
		{
			get
			{
				return Concrete.Ec;
			}
		}

		public double GetUltimateStrain()
		{
			return Concrete.UltimateStrain;
		}

		public double GetTensileStrength()
		{
			return Concrete.TensileStrength;
		}

		/// <summary>
		/// Returns the same lines as resultOutput.
		/// </summary>
		public virtual List<string> BuildResultLines()
		{
			List<string> list = new List<string>();
			list.Add(global::ResultText.DecodeLabel("eF9zOnk=") + MathHelpers.RoundTo(BalancedRatio, 3));
			list.Add("");
			switch (StateX)
			{
			case EccentricityState.LargeEccentricity:
				list.Add(global::ResultText.DecodeLabel("OnpzZSx2IGwPIox9nw=="));
				list.Add(global::ResultText.DecodeLabel("T0V2d3ecW2kPes8ueg=="));
				break;
			case EccentricityState.SmallEccentricity:
				list.Add(global::ResultText.DecodeLabel("OnpzZSx9r3KbXg=="));
				list.Add(global::ResultText.DecodeLabel("YGywc1R1WnJAcB0u21M="));
				break;
			case EccentricityState.MinmimunReinforcenmentRatio:
				list.Add(global::ResultText.DecodeLabel("YOaWueWQkeaMieeFp+acgOWwj+mFjeeti+eOh+mFjeetiw=="));
				list.Add(global::ResultText.DecodeLabel("YGywc1R1WnJAcB1zWQ=="));
				break;
			case EccentricityState.AxialCompression:
				list.Add(global::ResultText.DecodeLabel("h2pzZSx9r3KbXg=="));
				list.Add(global::ResultText.DecodeLabel("3b6XWOWQkeWNlei+uemFjeeti+mdouenr++8mg=="));
				break;
			}
			list.Add(global::ResultText.DecodeLabel("eXNfeD0=") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaX, false) + global::ResultText.DecodeLabel("VW3Csg=="));
			list.Add("");
			switch (StateY)
			{
			case EccentricityState.LargeEccentricity:
				list.Add(global::ResultText.DecodeLabel("OnpzZSx2IGwPMdsuSYs="));
				list.Add(global::ResultText.DecodeLabel("Vn+Dgg=="));
				break;
			case EccentricityState.SmallEccentricity:
				list.Add(global::ResultText.DecodeLabel("OnpzZSx2IGwPMdsuao8="));
				list.Add(global::ResultText.DecodeLabel("VHOM+pST5rCy6IOc"));
				break;
			case EccentricityState.MinmimunReinforcenmentRatio:
				list.Add(global::ResultText.DecodeLabel("YeaWueWQkeaMieeFp+acgOWwj+mFjeeti+eOh+mFjeetiw=="));
				list.Add(global::ResultText.DecodeLabel("YGywc1R1WnJAcB1zWQ=="));
				break;
			case EccentricityState.AxialCompression:
				list.Add(global::ResultText.DecodeLabel("gGpzZSx2IGwPMdsueYs="));
				list.Add(global::ResultText.DecodeLabel("3b6XWeWQkeWNlei+uemFjeeti+mdouenr++8mg=="));
				break;
			}
			list.Add(global::ResultText.DecodeLabel("eXNfeT0=") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaY, false) + global::ResultText.DecodeLabel("VW3Csg=="));
			list.Add("");
			list.Add(global::ResultText.DecodeLabel("eH0OlGR9gw=="));
			list.Add(global::ResultText.DecodeLabel("bUlzeT48C1NARg=="));
			return list;
		}

		public double GetSteelModulus()
		{
			return Steel.Es;
		}

		/// <summary>
		/// One line per axis: a decoded label, the area formatted by
		/// MathHelpers.FormatDecimalPlaces and a decoded suffix.
		/// </summary>
		public override List<string> simpleResultOutput()
		{
			List<string> list = new List<string>();
			list.Add(global::ResultText.DecodeText("w+WQkeWNlei+uemFjeeti+mdouenr0FzX3g9") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaX, false) + global::ResultText.DecodeText(".uUg="));
			list.Add(global::ResultText.DecodeText("wuWQkeWNlei+uemFjeeti+mdouenr0FzX3k9") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaY, false) + global::ResultText.DecodeText(".uUg="));
			return list;
		}

		/// <summary>
		/// Follows the same steps as calculation, including its call to parameterCalculate, and
		/// sets the same fields.
		/// </summary>
		public virtual void RunDesignCalculation()
		{
			parameterCalculate();
			double relativeDepth = AxialLoad / (alpha1 * fc * Width * EffectiveDepthX);
			double compressionDepth;
			if (relativeDepth < BalancedRatio)
			{
				StateX = EccentricityState.LargeEccentricity;
				compressionDepth = relativeDepth * EffectiveDepthX;
				double steelArea = ((AxialLoad * LeverArmX - (compressionDepth < 2.0 * CoverDepth ? AxialLoad * (EffectiveDepthX - CoverDepth) : alpha1 * fc * Width * compressionDepth * (EffectiveDepthX - 0.5 * compressionDepth))) / fy / (EffectiveDepthX - CoverDepth));
				double steelRatio = steelArea / GrossArea * 100.0;
				if (steelRatio >= MinSteelRatio)
				{
					ReinforcementAreaX = steelArea;
				}
				else
				{
					ReinforcementAreaX = MinSteelRatio / 100.0 * GrossArea;
					StateX = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			else
			{
				StateX = EccentricityState.SmallEccentricity;
				compressionDepth = BalancedRatio + (AxialLoad - BalancedRatio * alpha1 * fc * Width * EffectiveDepthX) / ((AxialLoad * LeverArmX - 0.43 * alpha1 * fc * Width * EffectiveDepthX * EffectiveDepthX) / (beta1 - BalancedRatio) / (EffectiveDepthX - CoverDepth) + alpha1 * fc * Width * EffectiveDepthX);
				compressionDepth *= EffectiveDepthX;
				double steelArea = ((AxialLoad * LeverArmX - alpha1 * fc * Width * compressionDepth * (EffectiveDepthX - 0.5 * compressionDepth)) / fy / (EffectiveDepthX - CoverDepth));
				double steelRatio = steelArea / GrossArea * 100.0;
				if (steelRatio >= MinSteelRatio)
				{
					ReinforcementAreaX = steelArea;
				}
				else
				{
					ReinforcementAreaX = MinSteelRatio / 100.0 * GrossArea;
					StateX = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			ReinforcementAreaX *= 1.51;
			checkSectionX = new BondedSection();
			checkSectionX.Depth = Depth;
			checkSectionX.Width = Width;
			checkSectionX.EffectiveLength = EffectiveLength / 1000.0;
			checkSectionX.Concrete = new ConcreteMaterial(Concrete);
			checkSectionX.Steel = new SteelMaterial(Steel);
			checkSectionX.SteelArea = 2.0 * ReinforcementAreaX;
			checkSectionX.calculation();
			if (checkSectionX.DesignCapacity < AxialLoad / 1000.0)
			{
				StateX = EccentricityState.AxialCompression;
			}
			relativeDepth = AxialLoad / (alpha1 * fc * Depth * EffectiveDepthY);
			if (relativeDepth < BalancedRatio)
			{
				StateY = EccentricityState.LargeEccentricity;
				compressionDepth = relativeDepth * EffectiveDepthY;
				double steelArea = ((AxialLoad * LeverArmY - (compressionDepth < 2.0 * CoverWidth ? AxialLoad * (EffectiveDepthY - CoverWidth) : alpha1 * fc * Depth * compressionDepth * (EffectiveDepthY - 0.5 * compressionDepth))) / fy / (EffectiveDepthY - CoverWidth));
				double steelRatio = steelArea / GrossArea * 100.0;
				if (steelRatio >= MinSteelRatio)
				{
					ReinforcementAreaY = steelArea;
				}
				else
				{
					ReinforcementAreaY = MinSteelRatio / 100.0 * GrossArea;
					StateY = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			else
			{
				StateY = EccentricityState.SmallEccentricity;
				compressionDepth = BalancedRatio + (AxialLoad - BalancedRatio * alpha1 * fc * Depth * EffectiveDepthY) / ((AxialLoad * LeverArmY - 0.43 * alpha1 * fc * Depth * EffectiveDepthY * EffectiveDepthY) / (beta1 - BalancedRatio) / (EffectiveDepthY - CoverWidth) + alpha1 * fc * Depth * EffectiveDepthY);
				compressionDepth *= EffectiveDepthY;
				double steelArea = ((AxialLoad * LeverArmY - alpha1 * fc * Depth * compressionDepth * (EffectiveDepthY - 0.5 * compressionDepth)) / fy / (EffectiveDepthY - CoverWidth));
				double steelRatio = steelArea / GrossArea * 100.0;
				if (steelRatio >= MinSteelRatio)
				{
					ReinforcementAreaY = steelArea;
				}
				else
				{
					ReinforcementAreaY = MinSteelRatio / 100.0 * GrossArea;
					StateY = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			ReinforcementAreaY *= 1.51;
			checkSectionY = new BondedSection();
			checkSectionY.Depth = Depth;
			checkSectionY.Width = Width;
			checkSectionY.EffectiveLength = EffectiveLength / 1000.0;
			checkSectionY.Concrete = new ConcreteMaterial(Concrete);
			checkSectionY.Steel = new SteelMaterial(Steel);
			checkSectionY.SteelArea = 2.0 * ReinforcementAreaY;
			checkSectionY.calculation();
			if (checkSectionY.DesignCapacity < AxialLoad / 1000.0)
			{
				StateY = EccentricityState.AxialCompression;
			}
		}

		public double fc
		{
			get
			{
				return Concrete.fc;
			}
		}

		public double GetBetaFactor()
		{
			return Concrete.Beta1Factor;
		}

		public double beta1
		{
			get
			{
				return Concrete.Beta1Factor;
			}
		}

		public double e_cu
		{
			get
			{
				return Concrete.UltimateStrain;
			}
		}
	}
}
