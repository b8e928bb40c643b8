using System.Collections.Generic;

namespace Algorithm
{
	public class RectangularColumnDesign : BasicClass
	{
		public enum ColumnKind
		{
			Others,
			BentStructureColumn,
			UserDefine1,
			UserDefine2
		}

		public enum EccentricityState
		{
			LargeEccentricity,
			SmallEccentricity,
			NoSolution,
			AxialCompression,
			MinmimunReinforcenmentRatio
		}

		public double BalancedRatio;

		public double AxialLoadRatio;

		public double EffectiveDepthX;

		public double EffectiveDepthY;

		public double GrossArea;

		public double LeverArmX;

		public double LeverArmY;

		public double CreepFactor;

		public double ReinforcementRatio;

		public EccentricityState StateX;

		public EccentricityState StateY;

		private BondedSection checkSectionX;

		private BondedSection checkSectionY;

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

		public double UnitFactor = 1.0;

		public double Width = 300.0;

		public double Depth = 500.0;

		public double CoverDepth = 40.0;

		public double CoverWidth = 40.0;

		public double AxialLoad = 400.0;

		public double ShortTermLoadX = 100.0;

		public double LongTermLoadX = 400.0;

		public double ShortTermLoadY = 100.0;

		public double LongTermLoadY = 400.0;

		public bool UseSlenderness = true;

		public double DesignDepthX = 700.0;

		public double DesignDepthY = 700.0;

		public double MagnifierX = 1.0;

		public double MagnifierY = 1.0;

		public double MomentX = 10.0;

		public double MomentY = 10.0;

		public double EccentricityXTotal = 1.0;

		public double EccentricityYTotal = 1.0;

		public double MinEffectiveDepthX = 1.0;

		public double MinEffectiveDepthY = 1.0;

		public double ft
		{
			get
			{
				return Concrete.TensileStrength;
			}
		}

		public override void parameterCalculate()
		{
			UnitFactor *= 1000.0;
			EffectiveDepthX = Depth - CoverDepth;
			EffectiveDepthY = Width - CoverWidth;
			GrossArea = Width * Depth;
			BalancedRatio = beta1 / (1.0 + fy / (e_cu * Es));
			MinEffectiveDepthX = ((Depth / 30.0 >= 20.0) ? (Depth / 30.0) : 20.0);
			MinEffectiveDepthY = ((Width / 30.0 >= 20.0) ? (Width / 30.0) : 20.0);
			AxialLoad *= 1000.0;
			if (SectionKind == ColumnKind.UserDefine1)
			{
				EccentricityXTotal = DesignDepthX + MinEffectiveDepthX;
				EccentricityYTotal = DesignDepthY + MinEffectiveDepthY;
				LeverArmX = MagnifierX * EccentricityXTotal + Depth / 2.0 - CoverDepth;
				LeverArmY = MagnifierY * EccentricityYTotal + Width / 2.0 - CoverWidth;
			}
			else
			{
				if (UseSlenderness)
				{
					LongTermLoadX *= 1000000.0;
					ShortTermLoadX *= 1000000.0;
					LongTermLoadY *= 1000000.0;
					ShortTermLoadY *= 1000000.0;
					switch (SectionKind)
					{
					case ColumnKind.BentStructureColumn:
					{
						AxialLoadRatio = 0.5 * fc * GrossArea / AxialLoad;
						EccentricityXTotal = LongTermLoadX / AxialLoad + MinEffectiveDepthX;
						if (AxialLoadRatio > 1.0)
						{
							AxialLoadRatio = 1.0;
						}
						MagnifierX = 1.0 + 1.0 / (1500.0 * (EccentricityXTotal / EffectiveDepthX)) * (UnitFactor / Depth) * (UnitFactor / Depth) * AxialLoadRatio;
						MomentX = MagnifierX * LongTermLoadX;
						EccentricityYTotal = LongTermLoadY / AxialLoad + MinEffectiveDepthY;
						if (AxialLoadRatio > 1.0)
						{
							AxialLoadRatio = 1.0;
						}
						MagnifierY = 1.0 + 1.0 / (1500.0 * (EccentricityYTotal / EffectiveDepthY)) * (UnitFactor / Width) * (UnitFactor / Width) * AxialLoadRatio;
						MomentY = MagnifierY * LongTermLoadY;
						break;
					}
					case ColumnKind.Others:
					{
						CreepFactor = 0.7 + 0.3 * ShortTermLoadX / LongTermLoadX;
						if (CreepFactor < 0.7)
						{
							CreepFactor = 0.7;
						}
						AxialLoadRatio = 0.5 * fc * GrossArea / AxialLoad;
						if (AxialLoadRatio > 1.0)
						{
							AxialLoadRatio = 1.0;
						}
						MagnifierX = 1.0 + 1.0 / (1300.0 * (LongTermLoadX / AxialLoad + MinEffectiveDepthX) / EffectiveDepthX) * (UnitFactor / Depth) * (UnitFactor / Depth) * AxialLoadRatio;
						MomentX = CreepFactor * MagnifierX * LongTermLoadX;
						CreepFactor = 0.7 + 0.3 * ShortTermLoadY / LongTermLoadY;
						if (CreepFactor < 0.7)
						{
							CreepFactor = 0.7;
						}
						AxialLoadRatio = 0.5 * fc * GrossArea / AxialLoad;
						if (AxialLoadRatio > 1.0)
						{
							AxialLoadRatio = 1.0;
						}
						MagnifierY = 1.0 + 1.0 / (1300.0 * (LongTermLoadY / AxialLoad + MinEffectiveDepthY) / EffectiveDepthY) * (UnitFactor / Width) * (UnitFactor / Width) * AxialLoadRatio;
						MomentY = CreepFactor * MagnifierY * LongTermLoadY;
						break;
					}
					case ColumnKind.UserDefine2:
						MomentX = MagnifierX * LongTermLoadX;
						MomentY = MagnifierY * LongTermLoadY;
						break;
					}
					if (LongTermLoadX > MomentX)
					{
						MomentX = LongTermLoadX;
					}
					DesignDepthX = MomentX / AxialLoad;
					if (LongTermLoadY > MomentY)
					{
						MomentY = LongTermLoadY;
					}
					DesignDepthY = MomentY / AxialLoad;
				}
				EccentricityXTotal = DesignDepthX + MinEffectiveDepthX;
				LeverArmX = EccentricityXTotal + 0.5 * Depth - CoverDepth;
				EccentricityYTotal = DesignDepthY + MinEffectiveDepthY;
				LeverArmY = EccentricityYTotal + 0.5 * Width - CoverWidth;
			}
			ReinforcementRatio = ConcreteDesignFormulas.GetStressRatioAlt(ActionType.HalfCompression, fy, ft);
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

		public override void calculation()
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
				if (steelRatio >= ReinforcementRatio)
				{
					ReinforcementAreaX = steelArea;
				}
				else
				{
					ReinforcementAreaX = ReinforcementRatio / 100.0 * GrossArea;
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
				if (steelRatio >= ReinforcementRatio)
				{
					ReinforcementAreaX = steelArea;
				}
				else
				{
					ReinforcementAreaX = ReinforcementRatio / 100.0 * GrossArea;
					StateX = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			ReinforcementAreaX *= 1.51;
			checkSectionX = new BondedSection();
			checkSectionX.Depth = Depth;
			checkSectionX.Width = Width;
			checkSectionX.ReinforcementFactor = UnitFactor / 1000.0;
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
				if (steelRatio >= ReinforcementRatio)
				{
					ReinforcementAreaY = steelArea;
				}
				else
				{
					ReinforcementAreaY = ReinforcementRatio / 100.0 * GrossArea;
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
				if (steelRatio >= ReinforcementRatio)
				{
					ReinforcementAreaY = steelArea;
				}
				else
				{
					ReinforcementAreaY = ReinforcementRatio / 100.0 * GrossArea;
					StateY = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			ReinforcementAreaY *= 1.51;
			checkSectionY = new BondedSection();
			checkSectionY.Depth = Depth;
			checkSectionY.Width = Width;
			checkSectionY.ReinforcementFactor = UnitFactor / 1000.0;
			checkSectionY.Concrete = new ConcreteMaterial(Concrete);
			checkSectionY.Steel = new SteelMaterial(Steel);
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

		public virtual List<string> BuildReinforcementLines()
		{
			List<string> list = new List<string>();
			list.Add(global::ResultText.DecodeText("w+WQkeWNlei+uemFjeeti+mdouenr0FzX3g9") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaX, false) + global::ResultText.DecodeText(".uUg="));
			list.Add(global::ResultText.DecodeText("wuWQkeWNlei+uemFjeeti+mdouenr0FzX3k9") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaY, false) + global::ResultText.DecodeText(".uUg="));
			return list;
		}

		public override List<string> resultOutput()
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

		public virtual void PrepareParameters()
		{
			UnitFactor *= 1000.0;
			EffectiveDepthX = Depth - CoverDepth;
			EffectiveDepthY = Width - CoverWidth;
			GrossArea = Width * Depth;
			BalancedRatio = beta1 / (1.0 + fy / (e_cu * Es));
			MinEffectiveDepthX = ((Depth / 30.0 >= 20.0) ? (Depth / 30.0) : 20.0);
			MinEffectiveDepthY = ((Width / 30.0 >= 20.0) ? (Width / 30.0) : 20.0);
			AxialLoad *= 1000.0;
			if (SectionKind == ColumnKind.UserDefine1)
			{
				EccentricityXTotal = DesignDepthX + MinEffectiveDepthX;
				EccentricityYTotal = DesignDepthY + MinEffectiveDepthY;
				LeverArmX = MagnifierX * EccentricityXTotal + Depth / 2.0 - CoverDepth;
				LeverArmY = MagnifierY * EccentricityYTotal + Width / 2.0 - CoverWidth;
			}
			else
			{
				if (UseSlenderness)
				{
					LongTermLoadX *= 1000000.0;
					ShortTermLoadX *= 1000000.0;
					LongTermLoadY *= 1000000.0;
					ShortTermLoadY *= 1000000.0;
					switch (SectionKind)
					{
					case ColumnKind.BentStructureColumn:
					{
						AxialLoadRatio = 0.5 * fc * GrossArea / AxialLoad;
						EccentricityXTotal = LongTermLoadX / AxialLoad + MinEffectiveDepthX;
						if (AxialLoadRatio > 1.0)
						{
							AxialLoadRatio = 1.0;
						}
						MagnifierX = 1.0 + 1.0 / (1500.0 * (EccentricityXTotal / EffectiveDepthX)) * (UnitFactor / Depth) * (UnitFactor / Depth) * AxialLoadRatio;
						MomentX = MagnifierX * LongTermLoadX;
						EccentricityYTotal = LongTermLoadY / AxialLoad + MinEffectiveDepthY;
						if (AxialLoadRatio > 1.0)
						{
							AxialLoadRatio = 1.0;
						}
						MagnifierY = 1.0 + 1.0 / (1500.0 * (EccentricityYTotal / EffectiveDepthY)) * (UnitFactor / Width) * (UnitFactor / Width) * AxialLoadRatio;
						MomentY = MagnifierY * LongTermLoadY;
						break;
					}
					case ColumnKind.Others:
					{
						CreepFactor = 0.7 + 0.3 * ShortTermLoadX / LongTermLoadX;
						if (CreepFactor < 0.7)
						{
							CreepFactor = 0.7;
						}
						AxialLoadRatio = 0.5 * fc * GrossArea / AxialLoad;
						if (AxialLoadRatio > 1.0)
						{
							AxialLoadRatio = 1.0;
						}
						MagnifierX = 1.0 + 1.0 / (1300.0 * (LongTermLoadX / AxialLoad + MinEffectiveDepthX) / EffectiveDepthX) * (UnitFactor / Depth) * (UnitFactor / Depth) * AxialLoadRatio;
						MomentX = CreepFactor * MagnifierX * LongTermLoadX;
						CreepFactor = 0.7 + 0.3 * ShortTermLoadY / LongTermLoadY;
						if (CreepFactor < 0.7)
						{
							CreepFactor = 0.7;
						}
						AxialLoadRatio = 0.5 * fc * GrossArea / AxialLoad;
						if (AxialLoadRatio > 1.0)
						{
							AxialLoadRatio = 1.0;
						}
						MagnifierY = 1.0 + 1.0 / (1300.0 * (LongTermLoadY / AxialLoad + MinEffectiveDepthY) / EffectiveDepthY) * (UnitFactor / Width) * (UnitFactor / Width) * AxialLoadRatio;
						MomentY = CreepFactor * MagnifierY * LongTermLoadY;
						break;
					}
					case ColumnKind.UserDefine2:
						MomentX = MagnifierX * LongTermLoadX;
						MomentY = MagnifierY * LongTermLoadY;
						break;
					}
					if (LongTermLoadX > MomentX)
					{
						MomentX = LongTermLoadX;
					}
					DesignDepthX = MomentX / AxialLoad;
					if (LongTermLoadY > MomentY)
					{
						MomentY = LongTermLoadY;
					}
					DesignDepthY = MomentY / AxialLoad;
				}
				EccentricityXTotal = DesignDepthX + MinEffectiveDepthX;
				LeverArmX = EccentricityXTotal + 0.5 * Depth - CoverDepth;
				EccentricityYTotal = DesignDepthY + MinEffectiveDepthY;
				LeverArmY = EccentricityYTotal + 0.5 * Width - CoverWidth;
			}
			ReinforcementRatio = ConcreteDesignFormulas.GetStressRatioAlt(ActionType.HalfCompression, fy, ft);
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

		public override List<string> simpleResultOutput()
		{
			List<string> list = new List<string>();
			list.Add(global::ResultText.DecodeText("w+WQkeWNlei+uemFjeeti+mdouenr0FzX3g9") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaX, false) + global::ResultText.DecodeText(".uUg="));
			list.Add(global::ResultText.DecodeText("wuWQkeWNlei+uemFjeeti+mdouenr0FzX3k9") + MathHelpers.FormatDecimalPlaces(ReinforcementAreaY, false) + global::ResultText.DecodeText(".uUg="));
			return list;
		}

		public virtual void RunDesignCalculation()
		{
			parameterCalculate();
			double relativeDepth = AxialLoad / (alpha1 * fc * Width * EffectiveDepthX);
			double compressionDepth;
			if (relativeDepth < BalancedRatio)
			{
				StateX = EccentricityState.LargeEccentricity;
				compressionDepth = relativeDepth * EffectiveDepthX;
				double steelArea = ((AxialLoad * LeverArmX - alpha1 * fc * Width * compressionDepth * (EffectiveDepthX - 0.5 * compressionDepth)) / fy / (EffectiveDepthX - CoverDepth));
				double steelRatio = steelArea / GrossArea * 100.0;
				if (steelRatio >= ReinforcementRatio)
				{
					ReinforcementAreaX = steelArea;
				}
				else
				{
					ReinforcementAreaX = ReinforcementRatio / 100.0 * GrossArea;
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
				if (steelRatio >= ReinforcementRatio)
				{
					ReinforcementAreaX = steelArea;
				}
				else
				{
					ReinforcementAreaX = ReinforcementRatio / 100.0 * GrossArea;
					StateX = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			ReinforcementAreaX *= 1.51;
			checkSectionX = new BondedSection();
			checkSectionX.Depth = Depth;
			checkSectionX.Width = Width;
			checkSectionX.ReinforcementFactor = UnitFactor / 1000.0;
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
				double steelArea = ((AxialLoad * LeverArmY - alpha1 * fc * Depth * compressionDepth * (EffectiveDepthY - 0.5 * compressionDepth)) / fy / (EffectiveDepthY - CoverWidth));
				double steelRatio = steelArea / GrossArea * 100.0;
				if (steelRatio >= ReinforcementRatio)
				{
					ReinforcementAreaY = steelArea;
				}
				else
				{
					ReinforcementAreaY = ReinforcementRatio / 100.0 * GrossArea;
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
				if (steelRatio >= ReinforcementRatio)
				{
					ReinforcementAreaY = steelArea;
				}
				else
				{
					ReinforcementAreaY = ReinforcementRatio / 100.0 * GrossArea;
					StateY = EccentricityState.MinmimunReinforcenmentRatio;
				}
			}
			ReinforcementAreaY *= 1.51;
			checkSectionY = new BondedSection();
			checkSectionY.Depth = Depth;
			checkSectionY.Width = Width;
			checkSectionY.ReinforcementFactor = UnitFactor / 1000.0;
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
