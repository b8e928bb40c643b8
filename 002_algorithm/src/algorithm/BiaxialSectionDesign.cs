/*
 * Computes the axial capacity of a symmetrically reinforced rectangular column that is compressed
 * eccentrically about both axes, and turns the results into text lines. parameterCalculate derives
 * effective depths, the boundary relative compression depth and the design eccentricities from the
 * input fields. calculation then runs a BondedSection for the axial capacity and solves an
 * equilibrium polynomial for the compression depth in each direction. It classifies each direction
 * as large or small eccentricity and merges the two one-way capacities with the axial one by the
 * reciprocal formula. The output methods only read stored result fields, so they give meaningful
 * text only after calculation has run.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 对称配筋偏心受压柱承载力计算
    /// </summary>
    public class BiaxialSectionDesign : BasicClass
    {
        /// <summary>
        /// Supplies fc, alpha1, beta1, Ec, the tensile strength and the ultimate strain through the
        /// read-only properties below; calculation also hands a new ConcreteMaterial built from it
        /// to BondedSection.
        /// </summary>
        public ConcreteMaterial Concrete = new ConcreteMaterial();
        /// <summary>
        /// Supplies fy and Es through SteelYieldStrength and SteelModulus; calculation builds a new
        /// SteelMaterial from it for BondedSection.
        /// </summary>
        public SteelMaterial Steel = new SteelMaterial();

        /// <summary>
        /// 构建物系数
        /// </summary>
        public double EffectiveLength = 1;    
        
        /// <summary>
        /// 矩形b,T型下翼缘宽b'f,I型下翼缘宽bf与上翼缘宽bf
        /// </summary>        
        public double SectionWidth = 300;
            

        /// <summary>
        /// 矩形h，T型下翼缘厚h'f，I型下翼缘厚hf的值
        /// </summary>
        public double SectionHeight = 500;
            

        /// <summary>
        /// 受拉钢筋合力点到受拉区壁边边缘的距离
        /// </summary>
        public double TensionCover = 40;
            
        /// <summary>
        /// 受压钢筋合力点到受压区壁边边缘的距离
        /// </summary>
        public double CompressionCover = 40;
 
        /// <summary>
        /// 受拉钢筋合力点到受拉区壁边边缘的距离
        /// </summary>
        public double SecondaryTensionCover = 40;
            
        /// <summary>
        /// 受压钢筋合力点到受压区壁边边缘的距离
        /// </summary>
        public double SecondaryCompressionCover = 40;

        /// <summary>
        /// 长边的受压钢筋面积
        /// </summary>
        public double CompressionSteelArea = 1256;
            
        /// <summary>
        /// 长边的受拉钢筋面积
        /// </summary>
        public double TensionSteelArea = 1256;

        /// <summary>
        /// 短边的受压钢筋面积
        /// </summary>
        public double SecondaryCompressionSteelArea = 1256;
            
        /// <summary>
        /// 短边的受拉钢筋面积
        /// </summary>
        public double SecondaryTensionSteelArea = 1256;
        
        /// <summary>
        /// 侧壁边钢筋面积
        /// </summary>
        public double TotalSteelArea = 2512;

        /// <summary>
        /// 长边方向轴向力偏心距
        /// </summary>
        public double TensionOffsetBase = 700;

        /// <summary>
        /// Short-side counterpart of TensionOffsetBase; parameterCalculate adds MinEccentricityY to
        /// it to get SecondaryCentroidOffset, so with the default 700 and a 300 wide section it
        /// becomes 720.
        /// </summary>
        public double SecondaryOffsetBase = 700;
        
        /// <summary>
        /// Leaves every field at its initializer value, so a fresh instance can be calculated at
        /// once with the 300 x 500 defaults.
        /// </summary>
        public BiaxialSectionDesign() { }

        /// <summary>
        /// These properties forward to Steel and Concrete on every read, so replacing or editing
        /// either material object changes all later calculations without copying anything here.
        /// </summary>
        public double SteelYieldStrength { get { return Steel.fy; } }        

        public double TensileStrength { get { return Concrete.TensileStrength; } }

        public double ConcreteStrength { get { return Concrete.fc; } }        

        public double SteelModulus { get { return Steel.Es; } }
        
        /// <summary>
        /// 混凝土极限压应变
        /// </summary>
        public double UltimateConcreteStrain { get { return Concrete.UltimateStrain; } }
        
        /// <summary>
        /// Used twice: in the boundary ratio in parameterCalculate, and in the small-eccentricity
        /// cubic and steel-stress expressions in calculation.
        /// </summary>
        public double beta1 { get { return Concrete.Beta1Factor; } }

        public double ConcreteModulus { get { return Concrete.Ec; } }

        public double alpha1{ get { return Concrete.Alpha1Factor; } }
        
        #region 计算输出结果

        /// <summary>
        /// Long-direction effective depth h0 = SectionHeight - TensionCover, set by
        /// parameterCalculate; with the defaults 500 - 40 = 460. Compression depths are divided by
        /// it to get the relative depth that calculation compares with NeutralAxisRatio.
        /// </summary>
        public double TensionDepth;

        /// <summary>
        /// 长边受拉与受压钢筋合力点距离短边边缘距离
        /// </summary>
        public double SecondaryTensionDepth;
        
        /// <summary>
        /// 构件截面面积
        /// </summary>
        public double SectionArea;

        /// <summary>
        /// 受压区界线相对高度
        /// </summary>
        public double NeutralAxisRatio;

        /// <summary>
        /// 长边方向附加偏心距
        /// </summary>
        public double MinEccentricityX;

        /// <summary>
        /// 长边方向初始偏心距
        /// </summary>
        public double TensionCentroidOffset;

        /// <summary>
        /// 短边方向附加偏心距
        /// </summary>
        public double MinEccentricityY;
        
        /// <summary>
        /// 短边方向初始偏心距
        /// </summary>
        public double SecondaryCentroidOffset;

        /// <summary>
        /// 长边轴向力偏心距计算距离
        /// </summary>
        public double TensionCentroidDistance;

        /// <summary>
        /// 短边轴向力偏心距计算距离
        /// </summary>
        public double SecondaryCentroidDistance;

        /// <summary>
        /// Result class of the solve in one direction, stored per direction in
        /// TensionEccentricityCase and SecondaryEccentricityCase and read by the output methods to
        /// pick a heading line.
        /// </summary>
        public enum EccentricityCase
        {
            /// <summary>
            /// Large eccentricity with the solved depth x at least 2 x compression cover, so the
            /// capacity uses x directly in the force balance.
            /// </summary>
            LargeEccentricity1,
            /// <summary>
            /// Large eccentricity with x below 2 x compression cover; x is fixed at 2 x cover and
            /// the capacity comes from the moment equation about the compression steel.
            /// </summary>
            LargeEccentricity2,
            /// <summary>
            /// Relative depth above NeutralAxisRatio; the depth is re-solved from a cubic with the
            /// compression-steel stress taken from strain compatibility.
            /// </summary>
            SmallEccentricity,
            /// <summary>
            /// Set when a solver returns null or no positive root; any output method that sees this
            /// in either direction prints only one message line and no capacities.
            /// </summary>
            NoSolution,
            AxialCompression
        }

        /// <summary>
        /// Both fields start at the enum default (the first member) until calculation assigns them.
        /// </summary>
        public EccentricityCase TensionEccentricityCase;
        public EccentricityCase SecondaryEccentricityCase;
        
        /// <summary>
        /// 轴心受压承载力
        /// </summary>
        public double NominalCapacity = 400;

        /// <summary>
        /// 双向偏心受压承载力
        /// </summary>
        public double CombinedCapacity = 400;

        /// <summary>
        /// 垂直于短边方向的偏心受压承载力
        /// </summary>
        public double CapacityY = 400;

        /// <summary>
        /// 垂直于长边方向的偏心受压承载力
        /// </summary>
        public double CapacityX = 400;

        /// <summary>
        /// Built anew on each calculation run; it supplies DesignCapacity and StabilityFactor for
        /// NominalCapacity.
        /// </summary>
        private BondedSection bondedSection;

        /// <summary>
        /// Reads only stored fields, so it must be called after calculation; when either direction
        /// is NoSolution it adds just a message line after the boundary-ratio header.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> text = new List<string>();
            text.Add(ResultText.dps("v/mqoObkk3VoaksASFKHkqHQ="));
            // NeutralAxisRatio is rounded to three places for display, e.g. 0.5176 prints as
            // 0.518.
            text.Add(ResultText.dps("d/ml9Obkk3VoaksASFKHkqHQ=") + MathHelpers.RoundTo(NeutralAxisRatio, 3).ToString());
            text.Add("");
            // A failure in either direction suppresses all capacities, because CombinedCapacity is
            // only written when both solves succeed.
            if (((TensionEccentricityCase == BiaxialSectionDesign.EccentricityCase.NoSolution) || (SecondaryEccentricityCase == BiaxialSectionDesign.EccentricityCase.NoSolution)))
            {
                text.Add(ResultText.dps("zZeg5rOV5rGC6Kej6K+l5oiq6Z2iCuivt+ajgOafpeaVsOaNruWQjumHjeaWsOi+k+WFpQ=="));
            }
            else
            {
                // The default branch also covers AxialCompression, for which no heading is added.
                switch (TensionEccentricityCase)
                {
                    case BiaxialSectionDesign.EccentricityCase.LargeEccentricity1:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sDif7Qx9vVeDQMhiYwuWNrdBdI8k6MfxLIrV/vclW6AgD5fRS6YDd9Y6StjdG/vbdiYwuX3wXJlLOUyA=="));
                        break;
                    case BiaxialSectionDesign.EccentricityCase.LargeEccentricity2:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sDif7Qx9vVeDQMhiYwuWNrdBdI8k6MfxLIrV/vclW6AgD5fRS6YDc9tJfJHkVtMN/zLvhjztMSdRQh8VQ3kq0J0QNqP7h6pK/Yfh6NN9nTVPQyYmFPcsqSoLhgKoP+DGypAZ/k9Ml4pXIZrnjx8o="));
                        break;
                    case BiaxialSectionDesign.EccentricityCase.SmallEccentricity:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sLv5208r8fgkMMhiYwu9j9vwkIzOQNm4KPMTNA=="));
                        break;
                    default:
                        break;
                }
                // CapacityX is formatted by MathHelpers.FormatDecimalPlaces and followed by a unit
                // suffix string.
                text.Add(ResultText.dps("d/ngRLvP4lvV5rmoZkJ7nr78z/BvImxitubi0uPDMJoBKpZn/+K77ZZl2Nv4/1f+nV5iCd3+T1P0fZ1qCXt5Q0JnQpPni357F72vT1Cl3ZMqNS6Npm+FKvb8oHytLgsodz4GnEt2kKztYgyXyIoBKgZiYwuX3wWW3mdxawuDL/ZPKX78tYMqkKwuY2LiRzbcyM0uhh4y9ni3u6A==") + MathHelpers.FormatDecimalPlaces(CapacityX, false) + ResultText.dps("QE4="));
                switch (SecondaryEccentricityCase)
                {
                    case BiaxialSectionDesign.EccentricityCase.LargeEccentricity1:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sDif7Qx9vVeDQMhiYwuWNrdBdI8k6MfxLIrV/vclW6AgD5fRS6YDd9Y6StjdG/vbdiYwuX3wXJlLOUyA=="));
                        break;
                    case BiaxialSectionDesign.EccentricityCase.LargeEccentricity2:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sDif7Qx9vVeDQMhiYwuWNrdBdI8k6MfxLIrV/vclW6AgD5fRS6YDc9tJfJHkVtMN/zLvhjztMSdRQh8VQ3kq0J0QNqP7h6pK/Yfh6NN9nTVPQyYmFPcsqSoLhgKoP+DGypAZ/k9Ml4pXIZrnjx8o="));
                        break;
                    case BiaxialSectionDesign.EccentricityCase.SmallEccentricity:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sLv5208r8fgkMMhiYwu9j9vwkIzOQNm4KPMTNA=="));
                        break;
                    default:
                        break;
                }
                text.Add(ResultText.dps("d/ngRLvP4lvV5rmoZkJ7nr78z/BvImxitubi0uPDMJoBKpZn/+K77ZZl2Nv4/1f+nV5iCd3+T1P0fZ1qCXt5Q0JnQpPni357F72vT1Cl3ZMqNS6Npm+FKvb8oHytLgsodz4GnEt2kKztYgyXyIoBKgZiYwuX3wWW3mdxawuDL/ZPKX58tYMqkKwuY2LiRzbcyM0uhh4y9ni3u6A==") + MathHelpers.FormatDecimalPlaces(CapacityY, false) + ResultText.dps("QE4="));
                text.Add(ResultText.dps("d/nsXUP1kgh2v5BQmCaGs6GJ8m8iZwtuebe0TyFpSOTvz/1Ho5ZBxA=="));
                // isSafetyFactorEqual1 comes from BasicClass and only selects which label precedes
                // NominalCapacity; the number printed is the same.
                if (isSafetyFactorEqual1)
                {
                    text.Add(ResultText.dps("9SD8BNBI5zEj/PYzL6zcXEtCVxFe7e8pESUpIFqLGC7MdBWdoxY2UWEoXJAQUSuOrv7zUvm1RLglD8fgkAtPOUdhQTudDQ==")
                        + MathHelpers.FormatDecimalPlaces(NominalCapacity, false)
                        + ResultText.dps("QE4="));
                }
                else
                {
                    text.Add(ResultText.dps("d/nwRkLo4iI927BXvkPjJEq68BuB5TMl/YpPAt83Zo4wCeRTtoiUpYUiQ1ZJ5CynzXtXIDl8bIpTR8dCp/xI5oLVTlymK6DTvKnjTIIC+eSQvPVktBCIVAsb+L7kE3bBkRW9jvtzD7o=") + MathHelpers.FormatDecimalPlaces(NominalCapacity, false) + ResultText.dps("QE4="));
                }
                text.Add("");
                // A blank line and a heading separate the one-way results from the combined
                // biaxial capacity.
                text.Add(ResultText.dps("dPnL6ijjnCBN0Q=="));
                text.Add(ResultText.dps("d/n4STr6cG0N3EJcuiRc+mOziDfnLWGlQUwNdpte1Km/sr8d9yD89IBM+DuAnIBDwJvXIDl8bIpTR8dCp/xr0+G0n4PkLt+fQHRT7yR5e+ZihWgvuB7fyrV5/8UmZhv3VRKi/bGxl4QDMq4uITMVOJXXCO9jfLqG6fZkkV/j1JzE7p4ivbGOrg==") + MathHelpers.FormatDecimalPlaces(CombinedCapacity, false) + ResultText.dps("QE4="));
            }
            return text;
        }        

        /// <summary>
        /// Compact form of resultOutput: four label-value lines for CapacityX, CapacityY,
        /// NominalCapacity and CombinedCapacity, or one message line when either direction is
        /// NoSolution. It uses ResultText.dpr where resultOutput uses dps.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> text = new List<string>();

            if (((TensionEccentricityCase == BiaxialSectionDesign.EccentricityCase.NoSolution) || (SecondaryEccentricityCase == BiaxialSectionDesign.EccentricityCase.NoSolution)))
            {
                text.Add(ResultText.dpr("Upeg5rOV5rGC6Kej6K+l5oiq6Z2iCuivt+ajgOafpeaVsOaNruWQjumHjeaWsOi+k+WFpQ=="));
            }
            else
            {
                text.Add(ResultText.dpr("+nV4PQ==") + MathHelpers.FormatDecimalPlaces(CapacityX, false) + ResultText.dpr("304="));
                text.Add(ResultText.dpr("+nV5PQ==") + MathHelpers.FormatDecimalPlaces(CapacityY, false) + ResultText.dpr("304="));
                text.Add(ResultText.dpr("SHo=") + MathHelpers.FormatDecimalPlaces(NominalCapacity, false) + ResultText.dpr("304="));
                text.Add(ResultText.dpr("SHs=") + MathHelpers.FormatDecimalPlaces(CombinedCapacity, false) + ResultText.dpr("304="));
            }
            return text;
        }

        /// <summary>
        /// Derives every geometric and eccentricity value that calculation needs. The boundary
        /// ratio is beta1 / (1 + fy / (ecu x Es)); with beta1 0.8, fy 360, ecu 0.0033 and Es
        /// 200000, fy / (ecu x Es) = 0.5455 and the ratio is 0.8 / 1.5455 = 0.518. EffectiveLength
        /// is multiplied by 1000 in place on each call, and calculation divides it by 1000 when it
        /// hands it to BondedSection.
        /// </summary>
        public override void parameterCalculate()
        {
            //截面构造要求校核                
            EffectiveLength *= 1000d;
            // Effective depths in both directions: 500 - 40 = 460 for the long side and 300 - 40 =
            // 260 for the short side with the defaults.
            TensionDepth = SectionHeight - TensionCover;
            SecondaryTensionDepth = SectionWidth - SecondaryTensionCover;
            // Not read by the shown calculation; it is stored only as a result field.
            SectionArea =SectionWidth * SectionHeight;
            //界限受压区相对高度计算                
            NeutralAxisRatio = beta1 / (1.0 + SteelYieldStrength / (UltimateConcreteStrain * SteelModulus));
            //长边附加偏心距计算   
            if ((SectionHeight / 30.0) >= 20.0) MinEccentricityX = (SectionHeight / 30.0); else MinEccentricityX = 20.0;
            //长边初始偏心距       
            TensionCentroidOffset = TensionOffsetBase + MinEccentricityX;
            //长边轴向力偏心距计算的距离
            TensionCentroidDistance = TensionCentroidOffset + 0.5 * SectionHeight - TensionCover;
            //短边附加偏心距计算
            if ((SectionWidth / 30.0) >= 20.0) MinEccentricityY = (SectionWidth / 30.0); else MinEccentricityY = 20.0;
            //短边初始偏心距计算
            SecondaryCentroidOffset = SecondaryOffsetBase + MinEccentricityY;
            //短边轴向力偏心距计算距离
            SecondaryCentroidDistance = SecondaryCentroidOffset + 0.5 * SectionWidth - SecondaryTensionCover;
        }

        /// <summary>
        /// Runs parameterCalculate first; every later formula reads its outputs. If the long-side
        /// solve fails, the short-side solve is skipped entirely. A failure inside either
        /// small-eccentricity cubic returns from the method at once.
        /// </summary>
        public override void calculation()
        {
            parameterCalculate();
           
            //调用公式
            bondedSection = new BondedSection();
            // BondedSection always receives the larger dimension as Depth and the smaller as
            // Width, whatever the orientation of the inputs.
            if (SectionHeight >= SectionWidth)
            {
                bondedSection.Depth = SectionHeight;
                bondedSection.Width = SectionWidth;
            }
            else
            {
                bondedSection.Depth = SectionWidth;
                bondedSection.Width = SectionHeight;
            }
            // Undoes the x1000 applied to EffectiveLength in parameterCalculate, so BondedSection
            // sees the value in its input scale.
            bondedSection.EffectiveLength = EffectiveLength / 1000d;
            bondedSection.Concrete = new ConcreteMaterial(Concrete);
            bondedSection.Steel = new SteelMaterial(Steel);
            bondedSection.SteelArea = TotalSteelArea;
            // Sets fy on the new SteelMaterial so that BondedSection uses this instance's
            // SteelYieldStrength.
            bondedSection.Steel.fy = SteelYieldStrength;
            bondedSection.calculation();

            // DesignCapacity is divided by 0.9 and by BondedSection's StabilityFactor to give the
            // axial capacity that the reciprocal formula needs as N0.
            NominalCapacity = bondedSection.DesignCapacity / 0.9 / bondedSection.StabilityFactor;

            //垂直于钢筋混凝土受力面方向侧向稳定验算
            double va = (-0.5) * alpha1 * this.ConcreteStrength * SectionWidth;
            // Together with va and vc this forms va x^2 + vb x + vc = 0 for the compression depth
            // x in the long direction. With the defaults and symmetric steel, vb = alpha1 fc b
            // (460 - 930) and vc reduces to fy x 1256 x (460 - 40), because the two e terms
            // cancel.
            double vb = alpha1 * this.ConcreteStrength * SectionWidth * (TensionDepth - TensionCentroidDistance);
            double vc = SteelYieldStrength * TensionSteelArea * (TensionDepth - CompressionCover - TensionCentroidDistance) + SteelYieldStrength * CompressionSteelArea * TensionCentroidDistance;
            // A null result means no real root; otherwise the first positive entry is used, in
            // whatever order MathHelpers returns the roots.
            double[] vd = MathHelpers.SolveQuadraticRoots(va, vb, vc);
            // Holds the adopted quadratic root; the short-side solve reuses this variable later.
            double ve = 0.0;
            //无解输出
            if (vd == null)
            {
                // Ends the long-side branch. The short-side solve sits inside the else below, so
                // CapacityY, CombinedCapacity and SecondaryEccentricityCase are left unchanged.
                TensionEccentricityCase = EccentricityCase.NoSolution;
            }
            else
            {
                bool vf = false;
                // A zero or negative root is no valid compression depth; only strictly positive
                // roots are accepted.
                for (int i = 0; i < vd.Length; i++)
                {
                    if (vd[i] > 0.0)
                    {
                        ve = vd[i];
                        vf = true;
                        break;
                    }
                }
                if (!vf)
                {
                    TensionEccentricityCase = EccentricityCase.NoSolution;
                }
                else
                {
                    // Relative compression depth x / h0, compared with NeutralAxisRatio; e.g. x =
                    // 200 with h0 = 460 gives 0.435, which is large eccentricity when the boundary
                    // ratio is 0.518.
                    double vg = ve / TensionDepth;
                    // The compression depth actually used in the capacity formula; it is 2 x cover
                    // in case 2 and the cubic root in the small case.
                    double vh = 0.0;
                    //大偏心
                    if (vg <= NeutralAxisRatio)
                    {
                        //大偏心受压1
                        if (ve >= 2.0 * CompressionCover)
                        {
                            TensionEccentricityCase = EccentricityCase.LargeEccentricity1;
                            vh = ve;
                            // Axial force balance of the concrete block alpha1 fc b x and the two
                            // steel forces at fy; with equal areas, as in the defaults, the steel
                            // terms cancel and only the concrete term remains.
                            CapacityX = alpha1 * this.ConcreteStrength * SectionWidth * vh + SteelYieldStrength * TensionSteelArea - SteelYieldStrength * CompressionSteelArea;
                        }
                        //大偏心受压2
                        else
                        {
                            TensionEccentricityCase = EccentricityCase.LargeEccentricity2;
                            vh = 2.0 * CompressionCover;
                            // Moment balance about the compression steel. With the defaults the
                            // divisor is 930 - 460 + 40 = 510 and the lever arm 460 - 40 = 420, so
                            // CapacityX = fy x 1256 x 420 / 510.
                            CapacityX = SteelYieldStrength * CompressionSteelArea * (TensionDepth - CompressionCover) / (TensionCentroidDistance - TensionDepth + CompressionCover);
                        }
                    }
                    //小偏心受压
                    else
                    {
                        // Compression depth exceeds the boundary, so the quadratic root is
                        // discarded. A cubic with a strain-dependent steel stress is solved
                        // instead.
                        TensionEccentricityCase = EccentricityCase.SmallEccentricity;

                        // Coefficients of vi x^3 + vj x^2 + vk x + vl = 0. The term Es x ecu x
                        // (beta1 h0 / x - 1) for the steel stress has been multiplied through by
                        // x, which turns the equilibrium equation into a cubic.
                        double vi = alpha1 * this.ConcreteStrength * SectionWidth / 2.0;
                        double vj = alpha1 * this.ConcreteStrength * SectionWidth * (TensionCentroidDistance - TensionDepth);
                        double vk = SteelYieldStrength * TensionSteelArea * (TensionCentroidDistance - TensionDepth + CompressionCover) + SteelModulus * UltimateConcreteStrain * TensionCentroidDistance * CompressionSteelArea;
                        double vl = -SteelModulus * UltimateConcreteStrain * beta1 * TensionDepth * TensionCentroidDistance * CompressionSteelArea;
                        // As with the quadratic, null or no positive entry ends in NoSolution and
                        // the first positive root is taken.
                        double[] vm = MathHelpers.SolveCubicRoots(vi, vj, vk, vl);
                        if (vm == null)
                        {
                            TensionEccentricityCase = EccentricityCase.NoSolution;
                            // Returns from calculation at once, so the short-side solve does not
                            // run and its results keep their earlier values.
                            return;
                        }
                        bool vn = false;
                        for (int i = 0; i < vm.Length; i++)
                        {
                            if (vm[i] > 0.0)
                            {
                                vh = vm[i];
                                vn = true;
                                break;
                            }
                        }
                        if (!vn)
                        {
                            TensionEccentricityCase = EccentricityCase.NoSolution;
                            return;
                        }
                        // Steel stress from strain compatibility; with beta1 0.8, h0 460 and x 300
                        // the bracket is 368 / 300 - 1 = 0.227, which is then multiplied by Es x
                        // ecu. At x = beta1 h0 the stress is zero.
                        double vo = SteelModulus * UltimateConcreteStrain * (beta1 * TensionDepth / vh - 1.0);
                        CapacityX = alpha1 * this.ConcreteStrength * SectionWidth * vh + SteelYieldStrength * TensionSteelArea - vo * CompressionSteelArea;
                    }
                    // Applies to all three cases: the raw result is divided by 1000 and by
                    // BasicClass.SafetyFactor. E.g. 600000 with a factor of 1.2 becomes 500.
                    CapacityX = CapacityX / 1000d / BasicClass.SafetyFactor;

                    //垂直于侧壁边钢筋混凝土受力面方向侧向稳定验算
                    va = (-0.5) * alpha1 * this.ConcreteStrength * SectionHeight;
                    // Same quadratic as the long side with the axes swapped: SectionHeight is now
                    // the block width, and the short-side depth, covers, steel areas and
                    // eccentricity distance replace the long-side ones.
                    vb = alpha1 * this.ConcreteStrength * SectionHeight * (SecondaryTensionDepth - SecondaryCentroidDistance);
                    vc = SteelYieldStrength * SecondaryTensionSteelArea * (SecondaryTensionDepth - SecondaryCompressionCover - SecondaryCentroidDistance) + SteelYieldStrength * SecondaryCompressionSteelArea * SecondaryCentroidDistance;
                    // vd is overwritten here, so the long-side roots are no longer available after
                    // this point.
                    vd = MathHelpers.SolveQuadraticRoots(va, vb, vc);
                    //无解输出
                    if (vd == null)
                    {
                        SecondaryEccentricityCase = EccentricityCase.NoSolution;
                    }
                    else
                    {
                        bool vp = false;
                        for (int i = 0; i < vd.Length; i++)
                        {
                            if (vd[i] > 0.0)
                            {
                                ve = vd[i];
                                vp = true;
                                break;
                            }
                        }
                        if (!vp)
                        {
                            SecondaryEccentricityCase = EccentricityCase.NoSolution;
                        }
                        else
                        {
                            // Compared with the same NeutralAxisRatio as the long side, because
                            // the boundary ratio depends only on the materials.
                            double vq = ve / SecondaryTensionDepth;
                            //大偏心
                            if (vq <= NeutralAxisRatio)
                            {
                                //大偏心受压1
                                if (ve >= 2.0 * SecondaryCompressionCover)
                                {
                                    SecondaryEccentricityCase = EccentricityCase.LargeEccentricity1;
                                    vh = ve;
                                    // Short-side force balance with SectionHeight as the block
                                    // width; equal secondary areas cancel the steel terms as on
                                    // the long side.
                                    CapacityY = alpha1 * this.ConcreteStrength * SectionHeight * vh + SteelYieldStrength * SecondaryTensionSteelArea - SteelYieldStrength * SecondaryCompressionSteelArea;
                                }
                                //大偏心受压2
                                else
                                {
                                    SecondaryEccentricityCase = EccentricityCase.LargeEccentricity2;
                                    vh = 2.0 * SecondaryCompressionCover;
                                    // With the defaults the divisor is 830 - 260 + 40 = 610 and
                                    // the lever arm 260 - 40 = 220.
                                    CapacityY = SteelYieldStrength * SecondaryCompressionSteelArea * (SecondaryTensionDepth - SecondaryCompressionCover) / (SecondaryCentroidDistance - SecondaryTensionDepth + SecondaryCompressionCover);
                                }
                            }
                            //小偏心受压
                            else
                            {
                                SecondaryEccentricityCase = EccentricityCase.SmallEccentricity;

                                // Short-side cubic, built like the long-side one but with the
                                // section axes swapped.
                                double vi = alpha1 * this.ConcreteStrength * SectionHeight / 2.0;
                                double vj = alpha1 * this.ConcreteStrength * SectionHeight * (SecondaryCentroidDistance - SecondaryTensionDepth);
                                double vk = SteelYieldStrength * SecondaryTensionSteelArea * (SecondaryCentroidDistance - SecondaryTensionDepth + SecondaryCompressionCover) + SteelModulus * UltimateConcreteStrain * SecondaryCentroidDistance * SecondaryCompressionSteelArea;
                                double vl = -SteelModulus * UltimateConcreteStrain * beta1 * SecondaryTensionDepth * SecondaryCentroidDistance * SecondaryCompressionSteelArea;
                                double[] vm = MathHelpers.SolveCubicRoots(vi, vj, vk, vl);
                                if (vm == null)
                                {
                                    SecondaryEccentricityCase = EccentricityCase.NoSolution;
                                    // Returning here leaves CombinedCapacity at its earlier value;
                                    // the output methods still see NoSolution and print no
                                    // capacities.
                                    return;
                                }
                                bool vn = false;
                                for (int i = 0; i < vm.Length; i++)
                                {
                                    if (vm[i] > 0.0)
                                    {
                                        vh = vm[i];
                                        vn = true;
                                        break;
                                    }
                                }
                                if (!vn)
                                {
                                    SecondaryEccentricityCase = EccentricityCase.NoSolution;
                                    return;
                                }
                                double vo = SteelModulus * UltimateConcreteStrain * (beta1 * SecondaryTensionDepth / vh - 1.0);
                                CapacityY = alpha1 * this.ConcreteStrength * SectionHeight * vh + SteelYieldStrength * SecondaryTensionSteelArea - vo * SecondaryCompressionSteelArea;
                            }
                            // Same scaling by 1/1000 and SafetyFactor as CapacityX, so both
                            // one-way capacities are on the same basis before they are combined.
                            CapacityY = CapacityY / 1000d/ BasicClass.SafetyFactor;

                            // Reciprocal combination 1 / (1/Nx + 1/Ny - 1/N0); e.g. Nx 500, Ny
                            // 400, N0 2000 gives 1 / (0.002 + 0.0025 - 0.0005) = 250. It is
                            // reached only when both directions solved.
                            CombinedCapacity = 1.0 / (1.0 / CapacityX + 1.0 / CapacityY - 1.0 / NominalCapacity);
                        }
                    }
                }
            }
        }
        #endregion

        #region 参数输出方法
        /// <summary>
        /// Produces the same lines as resultOutput from the same fields, and likewise needs a
        /// completed calculation first.
        /// </summary>
        public virtual List<string> BuildResultLines()
        {
            List<string> text = new List<string>();
            text.Add(ResultText.dps("v/mqoObkk3VoaksASFKHkqHQ="));
            text.Add(ResultText.dps("d/ml9Obkk3VoaksASFKHkqHQ=") + MathHelpers.RoundTo(NeutralAxisRatio, 3).ToString());
            text.Add("");
            if (((TensionEccentricityCase == BiaxialSectionDesign.EccentricityCase.NoSolution) || (SecondaryEccentricityCase == BiaxialSectionDesign.EccentricityCase.NoSolution)))
            {
                text.Add(ResultText.dps("zZeg5rOV5rGC6Kej6K+l5oiq6Z2iCuivt+ajgOafpeaVsOaNruWQjumHjeaWsOi+k+WFpQ=="));
            }
            else
            {
                switch (TensionEccentricityCase)
                {
                    case BiaxialSectionDesign.EccentricityCase.LargeEccentricity1:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sDif7Qx9vVeDQMhiYwuWNrdBdI8k6MfxLIrV/vclW6AgD5fRS6YDd9Y6StjdG/vbdiYwuX3wXJlLOUyA=="));
                        break;
                    case BiaxialSectionDesign.EccentricityCase.LargeEccentricity2:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sDif7Qx9vVeDQMhiYwuWNrdBdI8k6MfxLIrV/vclW6AgD5fRS6YDc9tJfJHkVtMN/zLvhjztMSdRQh8VQ3kq0J0QNqP7h6pK/Yfh6NN9nTVPQyYmFPcsqSoLhgKoP+DGypAZ/k9Ml4pXIZrnjx8o="));
                        break;
                    case BiaxialSectionDesign.EccentricityCase.SmallEccentricity:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sLv5208r8fgkMMhiYwu9j9vwkIzOQNm4KPMTNA=="));
                        break;
                    default:
                        break;
                }
                text.Add(ResultText.dps("d/ngRLvP4lvV5rmoZkJ7nr78z/BvImxitubi0uPDMJoBKpZn/+K77ZZl2Nv4/1f+nV5iCd3+T1P0fZ1qCXt5Q0JnQpPni357F72vT1Cl3ZMqNS6Npm+FKvb8oHytLgsodz4GnEt2kKztYgyXyIoBKgZiYwuX3wWW3mdxawuDL/ZPKX78tYMqkKwuY2LiRzbcyM0uhh4y9ni3u6A==") + MathHelpers.FormatDecimalPlaces(CapacityX, false) + ResultText.dps("QE4="));
                switch (SecondaryEccentricityCase)
                {
                    case BiaxialSectionDesign.EccentricityCase.LargeEccentricity1:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sDif7Qx9vVeDQMhiYwuWNrdBdI8k6MfxLIrV/vclW6AgD5fRS6YDd9Y6StjdG/vbdiYwuX3wXJlLOUyA=="));
                        break;
                    case BiaxialSectionDesign.EccentricityCase.LargeEccentricity2:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sDif7Qx9vVeDQMhiYwuWNrdBdI8k6MfxLIrV/vclW6AgD5fRS6YDc9tJfJHkVtMN/zLvhjztMSdRQh8VQ3kq0J0QNqP7h6pK/Yfh6NN9nTVPQyYmFPcsqSoLhgKoP+DGypAZ/k9Ml4pXIZrnjx8o="));
                        break;
                    case BiaxialSectionDesign.EccentricityCase.SmallEccentricity:
                        text.Add(ResultText.dps("d/p7RVv1ZW9T09HG+WD/QArI2Pk6Mfw2sLv5208r8fgkMMhiYwu9j9vwkIzOQNm4KPMTNA=="));
                        break;
                    default:
                        break;
                }
                text.Add(ResultText.dps("d/ngRLvP4lvV5rmoZkJ7nr78z/BvImxitubi0uPDMJoBKpZn/+K77ZZl2Nv4/1f+nV5iCd3+T1P0fZ1qCXt5Q0JnQpPni357F72vT1Cl3ZMqNS6Npm+FKvb8oHytLgsodz4GnEt2kKztYgyXyIoBKgZiYwuX3wWW3mdxawuDL/ZPKX58tYMqkKwuY2LiRzbcyM0uhh4y9ni3u6A==") + MathHelpers.FormatDecimalPlaces(CapacityY, false) + ResultText.dps("QE4="));
                text.Add(ResultText.dps("d/nsXUP1kgh2v5BQmCaGs6GJ8m8iZwtuebe0TyFpSOTvz/1Ho5ZBxA=="));
                if (isSafetyFactorEqual1)
                {
                    text.Add(ResultText.dps("9SD8BNBI5zEj/PYzL6zcXEtCVxFe7e8pESUpIFqLGC7MdBWdoxY2UWEoXJAQUSuOrv7zUvm1RLglD8fgkAtPOUdhQTudDQ==")
                        + MathHelpers.FormatDecimalPlaces(NominalCapacity, false) 
                        + ResultText.dps("QE4=") );
                }
                else
                {
                    text.Add(ResultText.dps("d/nwRkLo4iI927BXvkPjJEq68BuB5TMl/YpPAt83Zo4wCeRTtoiUpYUiQ1ZJ5CynzXtXIDl8bIpTR8dCp/xI5oLVTlymK6DTvKnjTIIC+eSQvPVktBCIVAsb+L7kE3bBkRW9jvtzD7o=") + MathHelpers.FormatDecimalPlaces(NominalCapacity, false) + ResultText.dps("QE4="));
                }
                text.Add("");
                text.Add(ResultText.dps("dPnL6ijjnCBN0Q=="));
                text.Add(ResultText.dps("d/n4STr6cG0N3EJcuiRc+mOziDfnLWGlQUwNdpte1Km/sr8d9yD89IBM+DuAnIBDwJvXIDl8bIpTR8dCp/xr0+G0n4PkLt+fQHRT7yR5e+ZihWgvuB7fyrV5/8UmZhv3VRKi/bGxl4QDMq4uITMVOJXXCO9jfLqG6fZkkV/j1JzE7p4ivbGOrg==") + MathHelpers.FormatDecimalPlaces(CombinedCapacity, false) + ResultText.dps("QE4="));
            }
            return text;
        }

        /// <summary>
        /// Performs the same steps as calculation and writes the same result fields.
        /// </summary>
        public virtual void CalculateSectionCapacity()
        {
            // Calls parameterCalculate, not CalculateParameters, so overriding CalculateParameters
            // does not change what this method computes.
            parameterCalculate();

            //调用公式
            bondedSection = new BondedSection();
            if (SectionHeight >= SectionWidth)
            {
                bondedSection.Depth = SectionHeight;
                bondedSection.Width = SectionWidth;
            }
            else
            {
                bondedSection.Depth = SectionWidth;
                bondedSection.Width = SectionHeight;
            }
            bondedSection.EffectiveLength = EffectiveLength / 1000d;
            bondedSection.Concrete = new ConcreteMaterial(Concrete);
            bondedSection.Steel = new SteelMaterial(Steel);
            bondedSection.SteelArea = TotalSteelArea;
            bondedSection.Steel.fy = SteelYieldStrength;
            bondedSection.calculation();

            // N0 is derived the same way as in calculation: DesignCapacity / 0.9 /
            // StabilityFactor.
            NominalCapacity = bondedSection.DesignCapacity / 0.9 / bondedSection.StabilityFactor;

            //垂直于钢筋混凝土受力面方向侧向稳定验算
            double va = (-0.5) * alpha1 * this.ConcreteStrength * SectionWidth;
            double vb = alpha1 * this.ConcreteStrength * SectionWidth * (TensionDepth - TensionCentroidDistance);
            double vc = SteelYieldStrength * TensionSteelArea * (TensionDepth - CompressionCover - TensionCentroidDistance) + SteelYieldStrength * CompressionSteelArea * TensionCentroidDistance;
            // Long-side quadratic for the compression depth; the first positive root drives the
            // case selection below.
            double[] vd = MathHelpers.SolveQuadraticRoots(va, vb, vc);
            double ve = 0.0;
            //无解输出
            if (vd == null)
            {
                TensionEccentricityCase = EccentricityCase.NoSolution;
            }
            else
            {
                bool vf = false;
                for (int i = 0; i < vd.Length; i++)
                {
                    if (vd[i] > 0.0)
                    {
                        ve = vd[i];
                        vf = true;
                        break;
                    }
                }
                if (!vf)
                {
                    TensionEccentricityCase = EccentricityCase.NoSolution;
                }
                else
                {
                    // Relative depth compared with NeutralAxisRatio to choose between large and
                    // small eccentricity.
                    double vg = ve / TensionDepth;
                    double vh = 0.0;
                    //大偏心
                    if (vg <= NeutralAxisRatio)
                    {
                        //大偏心受压1
                        if (ve >= 2.0 * CompressionCover)
                        {
                            TensionEccentricityCase = EccentricityCase.LargeEccentricity1;
                            vh = ve;
                            CapacityX = alpha1 * this.ConcreteStrength * SectionWidth * vh + SteelYieldStrength * TensionSteelArea - SteelYieldStrength * CompressionSteelArea;
                        }
                        //大偏心受压2
                        else
                        {
                            TensionEccentricityCase = EccentricityCase.LargeEccentricity2;
                            vh = 2.0 * CompressionCover;
                            CapacityX = SteelYieldStrength * CompressionSteelArea * (TensionDepth - CompressionCover) / (TensionCentroidDistance - TensionDepth + CompressionCover);
                        }
                    }
                    //小偏心受压
                    else
                    {
                        TensionEccentricityCase = EccentricityCase.SmallEccentricity;

                        double vi = alpha1 * this.ConcreteStrength * SectionWidth / 2.0;
                        double vj = alpha1 * this.ConcreteStrength * SectionWidth * (TensionCentroidDistance - TensionDepth);
                        double vk = SteelYieldStrength * TensionSteelArea * (TensionCentroidDistance - TensionDepth + CompressionCover) + SteelModulus * UltimateConcreteStrain * TensionCentroidDistance * CompressionSteelArea;
                        double vl = -SteelModulus * UltimateConcreteStrain * beta1 * TensionDepth * TensionCentroidDistance * CompressionSteelArea;
                        // A null result or a lack of positive roots returns from the method with
                        // NoSolution, skipping the short side.
                        double[] vm = MathHelpers.SolveCubicRoots(vi, vj, vk, vl);
                        if (vm == null)
                        {
                            TensionEccentricityCase = EccentricityCase.NoSolution;
                            return;
                        }
                        bool vn = false;
                        for (int i = 0; i < vm.Length; i++)
                        {
                            if (vm[i] > 0.0)
                            {
                                vh = vm[i];
                                vn = true;
                                break;
                            }
                        }
                        if (!vn)
                        {
                            TensionEccentricityCase = EccentricityCase.NoSolution;
                            return;
                        }
                        double vo = SteelModulus * UltimateConcreteStrain * (beta1 * TensionDepth / vh - 1.0);
                        CapacityX = alpha1 * this.ConcreteStrength * SectionWidth * vh + SteelYieldStrength * TensionSteelArea - vo * CompressionSteelArea;
                    }
                    // Scaling by 1/1000 and SafetyFactor covers all three long-side cases.
                    CapacityX = CapacityX / 1000d / BasicClass.SafetyFactor;

                    //垂直于侧壁边钢筋混凝土受力面方向侧向稳定验算
                    va = (-0.5) * alpha1 * this.ConcreteStrength * SectionHeight;
                    vb = alpha1 * this.ConcreteStrength * SectionHeight * (SecondaryTensionDepth - SecondaryCentroidDistance);
                    vc = SteelYieldStrength * SecondaryTensionSteelArea * (SecondaryTensionDepth - SecondaryCompressionCover - SecondaryCentroidDistance) + SteelYieldStrength * SecondaryCompressionSteelArea * SecondaryCentroidDistance;
                    vd = MathHelpers.SolveQuadraticRoots(va, vb, vc);
                    //无解输出
                    if (vd == null)
                    {
                        SecondaryEccentricityCase = EccentricityCase.NoSolution;
                    }
                    else
                    {
                        bool vp = false;
                        for (int i = 0; i < vd.Length; i++)
                        {
                            if (vd[i] > 0.0)
                            {
                                ve = vd[i];
                                vp = true;
                                break;
                            }
                        }
                        if (!vp)
                        {
                            SecondaryEccentricityCase = EccentricityCase.NoSolution;
                        }
                        else
                        {
                            // Short-side relative depth, measured against SecondaryTensionDepth.
                            double vq = ve / SecondaryTensionDepth;
                            //大偏心
                            if (vq <= NeutralAxisRatio)
                            {
                                //大偏心受压1
                                if (ve >= 2.0 * SecondaryCompressionCover)
                                {
                                    SecondaryEccentricityCase = EccentricityCase.LargeEccentricity1;
                                    vh = ve;
                                    CapacityY = alpha1 * this.ConcreteStrength * SectionHeight * vh + SteelYieldStrength * SecondaryTensionSteelArea - SteelYieldStrength * SecondaryCompressionSteelArea;
                                }
                                //大偏心受压2
                                else
                                {
                                    SecondaryEccentricityCase = EccentricityCase.LargeEccentricity2;
                                    vh = 2.0 * SecondaryCompressionCover;
                                    CapacityY = SteelYieldStrength * SecondaryCompressionSteelArea * (SecondaryTensionDepth - SecondaryCompressionCover) / (SecondaryCentroidDistance - SecondaryTensionDepth + SecondaryCompressionCover);
                                }
                            }
                            //小偏心受压
                            else
                            {
                                SecondaryEccentricityCase = EccentricityCase.SmallEccentricity;

                                double vi = alpha1 * this.ConcreteStrength * SectionHeight / 2.0;
                                double vj = alpha1 * this.ConcreteStrength * SectionHeight * (SecondaryCentroidDistance - SecondaryTensionDepth);
                                double vk = SteelYieldStrength * SecondaryTensionSteelArea * (SecondaryCentroidDistance - SecondaryTensionDepth + SecondaryCompressionCover) + SteelModulus * UltimateConcreteStrain * SecondaryCentroidDistance * SecondaryCompressionSteelArea;
                                double vl = -SteelModulus * UltimateConcreteStrain * beta1 * SecondaryTensionDepth * SecondaryCentroidDistance * SecondaryCompressionSteelArea;
                                double[] vm = MathHelpers.SolveCubicRoots(vi, vj, vk, vl);
                                if (vm == null)
                                {
                                    SecondaryEccentricityCase = EccentricityCase.NoSolution;
                                    return;
                                }
                                bool vn = false;
                                for (int i = 0; i < vm.Length; i++)
                                {
                                    if (vm[i] > 0.0)
                                    {
                                        vh = vm[i];
                                        vn = true;
                                        break;
                                    }
                                }
                                if (!vn)
                                {
                                    SecondaryEccentricityCase = EccentricityCase.NoSolution;
                                    return;
                                }
                                double vo = SteelModulus * UltimateConcreteStrain * (beta1 * SecondaryTensionDepth / vh - 1.0);
                                CapacityY = alpha1 * this.ConcreteStrength * SectionHeight * vh + SteelYieldStrength * SecondaryTensionSteelArea - vo * SecondaryCompressionSteelArea;
                            }
                            CapacityY = CapacityY / 1000d/ BasicClass.SafetyFactor;

                            // Written only when both directions produced a capacity.
                            CombinedCapacity = 1.0 / (1.0 / CapacityX + 1.0 / CapacityY - 1.0 / NominalCapacity);
                        }
                    }
                }
            }
        }
        #endregion

        #region 几何尺寸约束校核
        /// <summary>
        /// 几何尺寸约束校核
        /// </summary>
        public virtual void CalculateParameters()
        {
            //截面构造要求校核                
            EffectiveLength *= 1000d;
            // Same derivations as parameterCalculate, including the in-place x1000 scaling of
            // EffectiveLength on each call.
            TensionDepth = SectionHeight - TensionCover;
            SecondaryTensionDepth = SectionWidth - SecondaryTensionCover;
            // Gross area b x h, e.g. 300 x 500 = 150000 with the defaults.
            SectionArea =SectionWidth * SectionHeight;
            //界限受压区相对高度计算                
            NeutralAxisRatio = beta1 / (1.0 + SteelYieldStrength / (UltimateConcreteStrain * SteelModulus));
            //长边附加偏心距计算   
            if ((SectionHeight / 30.0) >= 20.0) MinEccentricityX = (SectionHeight / 30.0); else MinEccentricityX = 20.0;
            //长边初始偏心距       
            TensionCentroidOffset = TensionOffsetBase + MinEccentricityX;
            //长边轴向力偏心距计算的距离
            TensionCentroidDistance = TensionCentroidOffset + 0.5 * SectionHeight - TensionCover;
            //短边附加偏心距计算
            if ((SectionWidth / 30.0) >= 20.0) MinEccentricityY = (SectionWidth / 30.0); else MinEccentricityY = 20.0;
            //短边初始偏心距计算
            SecondaryCentroidOffset = SecondaryOffsetBase + MinEccentricityY;
            //短边轴向力偏心距计算距离
            SecondaryCentroidDistance = SecondaryCentroidOffset + 0.5 * SectionWidth - SecondaryTensionCover;
        }
        #endregion


        #region 界面构件参数输出
        /// <summary>
        /// Same four label-value lines as simpleResultOutput, or a single message line when either
        /// direction has no solution.
        /// </summary>
        public virtual List<string> BuildSimpleResultLines()
        {
            List<string> v = new List<string>();
            // Either direction failing is enough to replace all four values with the message.
            if (TensionEccentricityCase == BiaxialSectionDesign.EccentricityCase.NoSolution || SecondaryEccentricityCase == BiaxialSectionDesign.EccentricityCase.NoSolution)
            {
                v.Add(ResultText.dpr("Upeg5rOV5rGC6Kej6K+l5oiq6Z2iCuivt+ajgOafpeaVsOaNruWQjumHjeaWsOi+k+WFpQ=="));
            }
            else
            {
                v.Add(ResultText.dpr("+nV4PQ==") + MathHelpers.FormatDecimalPlaces(CapacityX, false) + ResultText.dpr("304="));
                v.Add(ResultText.dpr("+nV5PQ==") + MathHelpers.FormatDecimalPlaces(CapacityY, false) + ResultText.dpr("304="));
                v.Add(ResultText.dpr("SHo=") + MathHelpers.FormatDecimalPlaces(NominalCapacity, false) + ResultText.dpr("304="));
                v.Add(ResultText.dpr("SHs=") + MathHelpers.FormatDecimalPlaces(CombinedCapacity, false) + ResultText.dpr("304="));
            }
            return v;
        }
        #endregion
    }
}
