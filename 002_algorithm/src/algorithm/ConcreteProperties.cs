/*
 * Derives concrete strength and stiffness values from one grade value and formats them as text
 * lines. Recalculate fills the five result fields from ConcreteGrade through static formula calls,
 * and the overrides calculation, simpleResultOutput and resultOutput only forward to virtual
 * methods that subclasses can replace. The output methods read the fields as they stand, so
 * Recalculate must run after ConcreteGrade changes, or the lines show stale values or default
 * zeros.
 */
using System.Collections.Generic;

namespace Algorithm {
	public class ConcreteProperties : BasicClass {
		/// <summary>
		/// These result fields stay at zero until Recalculate runs.
		/// </summary>
		public double CharacteristicCompressiveStrength;
		public double CharacteristicTensileStrength;
		public double DesignCompressiveStrength;
		public double DesignTensileStrength;
		public double ElasticModulus;
		/// <summary>
		/// The default of 30 lets a new instance be calculated without setting a grade first.
		/// </summary>
		public double ConcreteGrade = 30d;
		public ConcreteProperties() : base() { }
		public override void calculation() {
			Recalculate();
		}
		/// <summary>
		/// Each field depends only on ConcreteGrade, so the five assignments can run in any order.
		/// </summary>
		public virtual void Recalculate() {
			CharacteristicCompressiveStrength = ConcreteDesignFormulas.GetCharacteristicCompressiveStrengthFromCube(ConcreteGrade);
			CharacteristicTensileStrength = ConcreteDesignFormulas.GetCharacteristicTensileStrengthFromCube(ConcreteGrade);
			this.DesignCompressiveStrength = ConcreteDesignFormulas.GetDesignCompressiveStrengthFromCube(ConcreteGrade);
			this.DesignTensileStrength = ConcreteDesignFormulas.GetDesignTensileStrengthFromCube(ConcreteGrade);
			ElasticModulus = ConcreteDesignFormulas.GetElasticModulusFromCube(ConcreteGrade);
		}
		public override List<string> simpleResultOutput() {
			return SimpleResultLines();
		}
		/// <summary>
		/// Builds three lines: the two characteristic strengths, the two design strengths, then the
		/// elastic modulus, with labels from ResultText.dop.
		/// </summary>
		public virtual List<string> SimpleResultLines() {
			List<string> strlist = new List<string>();
			strlist.Add(global::ResultText.dop("2jb3OHk=") + MathHelpers.FormatDecimalPlaces(CharacteristicCompressiveStrength, false) + global::ResultText.dop("4TlbX2s=") + MathHelpers.FormatDecimalPlaces(CharacteristicTensileStrength, false) + global::ResultText.dop("1S9tbcKy"));
			strlist.Add(global::ResultText.dop("/WM9") + MathHelpers.FormatDecimalPlaces(this.DesignCompressiveStrength, false) + global::ResultText.dop("4TlcH0U=") + MathHelpers.FormatDecimalPlaces(this.DesignTensileStrength, false) + global::ResultText.dop("1S9tbcKy"));
			strlist.Add(global::ResultText.dop("3mM9") + MathHelpers.FormatDecimalPlaces(ElasticModulus, false) + global::ResultText.dop("1S9tbcKy"));
			return strlist;
		}
		public override List<string> resultOutput() {
			return ResultLines();
		}
		/// <summary>
		/// Builds five blocks, each a header line and a value line, with a blank line between
		/// blocks but none after the last, so 14 lines in total.
		/// </summary>
		public virtual List<string> ResultLines() {
			List<string> strlist = new List<string>();
			strlist.Add(global::ResultText.doq("Fg=="));
			strlist.Add(global::ResultText.doq("1w==") + MathHelpers.FormatDecimalPlaces(CharacteristicCompressiveStrength, false) + global::ResultText.doq("3g=="));
			strlist.Add("");
			strlist.Add(global::ResultText.doq("Fg=="));
			strlist.Add(global::ResultText.doq("1w==") + MathHelpers.FormatDecimalPlaces(CharacteristicTensileStrength, false) + global::ResultText.doq("3g=="));
			strlist.Add("");
			strlist.Add(global::ResultText.doq("Fg=="));
			strlist.Add(global::ResultText.doq("1w==") + MathHelpers.FormatDecimalPlaces(this.DesignCompressiveStrength, false) + global::ResultText.doq("3g=="));
			strlist.Add("");
			strlist.Add(global::ResultText.doq("Fg=="));
			strlist.Add(global::ResultText.doq("1w==") + MathHelpers.FormatDecimalPlaces(this.DesignTensileStrength, false) + global::ResultText.doq("3g=="));
			strlist.Add("");
			strlist.Add(global::ResultText.doq("Fg=="));
			strlist.Add(global::ResultText.doq("1w==") + MathHelpers.FormatDecimalPlaces(ElasticModulus, false) + global::ResultText.doq("3g=="));
			return strlist;
		}
	}
}
