/*
 * Computes a capacity figure for a section with two steel layers, X and Y, and formats it as text.
 * calculation, or ComputeCapacity, which follows the same steps, first calls parameterCalculate to
 * derive four distances from Height, the covers and CenterOffset. It then keeps the smallest of
 * three force limits built from the steel strengths and areas. That minimum is stored in
 * CapacityResult after division by 1000 and by the shared BasicClass.SafetyFactor. The output
 * methods only read CapacityResult and the distance fields, so before a calculation runs they
 * report the default zero values.
 */
using System.Collections.Generic;

namespace Algorithm
{
	public class ColumnLoadCheck : BasicClass
	{
		public ConcreteMaterial Material = new ConcreteMaterial();

		/// <summary>
		/// SteelX pairs with SteelAreaX and CoverX; its fy feeds totalLimit and limitY.
		/// </summary>
		public SteelMaterial SteelX = new SteelMaterial();

		/// <summary>
		/// SteelY pairs with SteelAreaY and CoverY; its fy feeds totalLimit and limitX, so each
		/// cross limit mixes one layer's force with the other layer's cover.
		/// </summary>
		public SteelMaterial SteelY = new SteelMaterial();

		public double Width = 300.0;

		public double Height = 400.0;

		public double CoverX = 35.0;

		public double CoverY = 35.0;

		public double SteelAreaX = 1300.0;

		public double SteelAreaY = 2000.0;

		/// <summary>
		/// Shifts the two tension distances in opposite directions from mid-height: with Height
		/// 400, covers 35 and offset 140, TensionDistanceX is 200 - 140 - 35 = 25 and
		/// TensionDistanceY is 200 + 140 - 35 = 305.
		/// </summary>
		public double CenterOffset = 140.0;

		/// <summary>
		/// Derived by parameterCalculate or ComputeDistances; a value set by hand is overwritten at
		/// the start of each calculation.
		/// </summary>
		public double CompressionDistanceX;

		public double CompressionDistanceY;

		public double TensionDistanceX;

		public double TensionDistanceY;

		/// <summary>
		/// Holds the governing minimum after division by 1000 and by BasicClass.SafetyFactor; it
		/// stays 0 until calculation or ComputeCapacity runs.
		/// </summary>
		public double CapacityResult;

		public double ft
		{
			get
			{
				return Material.TensileStrength;
			}
		}

		/// <summary>
		/// Same derivation as parameterCalculate; the calculation methods call parameterCalculate,
		/// not this method.
		/// </summary>
		public virtual void ComputeDistances()
		{
			CompressionDistanceX = Height - CoverX;
			CompressionDistanceY = Height - CoverY;
			TensionDistanceX = Height / 2.0 - CenterOffset - CoverX;
			TensionDistanceY = Height / 2.0 + CenterOffset - CoverY;
		}

		public double Es1
		{
			get
			{
				return SteelX.Es;
			}
		}

		public double GetSteelModulusX()
		{
			return SteelX.Es;
		}

		public double beta1
		{
			get
			{
				return Material.Beta1Factor;
			}
		}

		/// <summary>
		/// Produces the same single line as simpleResultOutput: a decoded label, CapacityResult
		/// formatted by MathHelpers.FormatDecimalPlaces, and a decoded suffix.
		/// </summary>
		public virtual List<string> BuildSimpleResultLines()
		{
			List<string> list = new List<string>();
			list.Add(global::ResultText.DecodeUnit("/lHOl3k9") + MathHelpers.FormatDecimalPlaces(CapacityResult, false) + global::ResultText.DecodeUnit("uU4="));
			return list;
		}

		public double fy1
		{
			get
			{
				return SteelX.fy;
			}
		}

		public double GetTensileStrength()
		{
			return Material.TensileStrength;
		}

		public double GetBetaFactor()
		{
			return Material.Beta1Factor;
		}

		public double fy2
		{
			get
			{
				return SteelY.fy;
			}
		}

		/// <summary>
		/// Lists the four distances rounded to one decimal, a blank separator, one of two fixed
		/// label lines and finally CapacityResult; BuildResultLines returns the same list.
		/// </summary>
		public override List<string> resultOutput()
		{
			List<string> list = new List<string>();
			list.Add(global::ResultText.DecodeSuffix("jWzLl3k9") + MathHelpers.RoundTo(CompressionDistanceX, 1) + global::ResultText.DecodeSuffix("jW0="));
			list.Add(global::ResultText.DecodeSuffix("kG3LlnQ9") + MathHelpers.RoundTo(CompressionDistanceY, 1) + global::ResultText.DecodeSuffix("jW0="));
			list.Add(global::ResultText.DecodeSuffix("jmzLl3k9") + MathHelpers.RoundTo(TensionDistanceX, 1) + global::ResultText.DecodeSuffix("jW0="));
			list.Add(global::ResultText.DecodeSuffix("kGvLlnQ9") + MathHelpers.RoundTo(TensionDistanceY, 1) + global::ResultText.DecodeSuffix("jW0="));
			list.Add("");
			// The wording switches on the inherited isSafetyFactorEqual1 flag; CapacityResult is
			// printed the same way in both cases.
			if (isSafetyFactorEqual1)
			{
				list.Add(global::ResultText.DecodeSuffix("zml91E1FaW+UbMes"));
			}
			else
			{
				list.Add(global::ResultText.DecodeSuffix("YuaElH7vmLXlh4bz"));
			}
			list.Add(global::ResultText.DecodeSuffix("3Q==") + MathHelpers.FormatDecimalPlaces(CapacityResult, false) + global::ResultText.DecodeSuffix("i04="));
			return list;
		}

		public double GetSteelStrengthY()
		{
			return SteelY.fy;
		}

		public double GetAlphaFactor()
		{
			return Material.Alpha1Factor;
		}

		public override List<string> simpleResultOutput()
		{
			List<string> list = new List<string>();
			list.Add(global::ResultText.DecodeUnit("/lHOl3k9") + MathHelpers.FormatDecimalPlaces(CapacityResult, false) + global::ResultText.DecodeUnit("uU4="));
			return list;
		}

		public double alpha1
		{
			get
			{
				return Material.Alpha1Factor;
			}
		}

		public double e_cu
		{
			get
			{
				return Material.UltimateStrain;
			}
		}

		public double GetConcreteStrength()
		{
			return Material.fc;
		}

		public virtual List<string> BuildResultLines()
		{
			List<string> list = new List<string>();
			list.Add(global::ResultText.DecodeSuffix("jWzLl3k9") + MathHelpers.RoundTo(CompressionDistanceX, 1) + global::ResultText.DecodeSuffix("jW0="));
			list.Add(global::ResultText.DecodeSuffix("kG3LlnQ9") + MathHelpers.RoundTo(CompressionDistanceY, 1) + global::ResultText.DecodeSuffix("jW0="));
			list.Add(global::ResultText.DecodeSuffix("jmzLl3k9") + MathHelpers.RoundTo(TensionDistanceX, 1) + global::ResultText.DecodeSuffix("jW0="));
			list.Add(global::ResultText.DecodeSuffix("kGvLlnQ9") + MathHelpers.RoundTo(TensionDistanceY, 1) + global::ResultText.DecodeSuffix("jW0="));
			list.Add("");
			if (isSafetyFactorEqual1)
			{
				list.Add(global::ResultText.DecodeSuffix("zml91E1FaW+UbMes"));
			}
			else
			{
				list.Add(global::ResultText.DecodeSuffix("YuaElH7vmLXlh4bz"));
			}
			list.Add(global::ResultText.DecodeSuffix("3Q==") + MathHelpers.FormatDecimalPlaces(CapacityResult, false) + global::ResultText.DecodeSuffix("i04="));
			return list;
		}

		public double GetSteelStrengthX()
		{
			return SteelX.fy;
		}

		public double GetUltimateStrain()
		{
			return Material.UltimateStrain;
		}

		public double GetSteelModulusY2()
		{
			return SteelY.Es;
		}

		public double GetConcreteModulus()
		{
			return Material.Ec;
		}

		public double Es2
		{
			get
			{
				return SteelY.Es;
			}
		}

		public double fc
		{
			get
			{
				return Material.fc;
			}
		}

		public double Ec
		{
			get
			{
				return Material.Ec;
			}
		}

		public override void calculation()
		{
			parameterCalculate();
			// Both layers at yield: with the default areas this is fy1 * 1300 + fy2 * 2000.
			double totalLimit = fy1 * SteelAreaX + fy2 * SteelAreaY;
			// Scales the Y layer's force by (CompressionDistanceX - CoverY) / TensionDistanceX;
			// with the defaults that is (365 - 35) / 25 = 13.2, so limitX = fy2 * 26400. A zero
			// TensionDistanceX with a positive numerator gives positive infinity, which never wins
			// the minimum; a negative one gives a negative limit, which always wins it.
			double limitX = fy2 * SteelAreaY * (CompressionDistanceX - CoverY) / TensionDistanceX;
			// Mirrors limitX for the X layer: (365 - 35) / 305 ≈ 1.082 with the defaults, so
			// limitY ≈ fy1 * 1406.6.
			double limitY = fy1 * SteelAreaX * (CompressionDistanceY - CoverX) / TensionDistanceY;
			// The two conditional steps keep the smallest of the three limits; on a tie the
			// earlier one is kept, which is the same value.
			CapacityResult = ((totalLimit < limitX) ? totalLimit : limitX);
			CapacityResult = ((CapacityResult < limitY) ? CapacityResult : limitY);
			// BasicClass.SafetyFactor is static, so one value applies to every BasicClass
			// instance.
			CapacityResult = CapacityResult / 1000.0 / BasicClass.SafetyFactor;
		}

		/// <summary>
		/// Recomputes all four distances from the current inputs on every call, so changing Height,
		/// covers or CenterOffset needs no separate reset.
		/// </summary>
		public override void parameterCalculate()
		{
			CompressionDistanceX = Height - CoverX;
			CompressionDistanceY = Height - CoverY;
			TensionDistanceX = Height / 2.0 - CenterOffset - CoverX;
			TensionDistanceY = Height / 2.0 + CenterOffset - CoverY;
		}

		/// <summary>
		/// Follows the same steps as calculation and leaves the same CapacityResult.
		/// </summary>
		public virtual void ComputeCapacity()
		{
			parameterCalculate();
			double totalLimit = fy1 * SteelAreaX + fy2 * SteelAreaY;
			double limitX = fy2 * SteelAreaY * (CompressionDistanceX - CoverY) / TensionDistanceX;
			double limitY = fy1 * SteelAreaX * (CompressionDistanceY - CoverX) / TensionDistanceY;
			CapacityResult = ((totalLimit < limitX) ? totalLimit : limitX);
			CapacityResult = ((CapacityResult < limitY) ? CapacityResult : limitY);
			CapacityResult = CapacityResult / 1000.0 / BasicClass.SafetyFactor;
		}
	}
}
