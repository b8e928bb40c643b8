/*
 * Runs the slab and member calculations for minimum steel, local compression, punching with and
 * without shear reinforcement, and slab shear through the same Run helper. Each test sets only the
 * few inputs it varies, and every other dimension and material comes from the job's defaults. The
 * tests then compare the capacity or area property with a value worked by hand in the comments.
 * Where text is checked, they also look for the formatted figure or the verdict in the joined
 * report.
 */
using Algorithm;
using Xunit;

// The calculations written for screens 32, 61, 81, 82, 83 (GB 50010 §8.5.1, §6.6.1, §6.5.1, §6.5.3, §6.3.3).
public class ScreensG4CalcTests
{
    static string Run(BasicClass job)
    {
        job.calculation();
        return string.Join("\n", job.simpleResultOutput()) + "\n#\n" + string.Join("\n", job.resultOutput());
    }

    [Theory]   // §8.5.1: As,min = max(0.20%, 45ft/fy)·[A − (b'f−b)h'f]
    [InlineData(3, 2, 200000, 50000, 300.0)]   // C30/HRB400: 45·1.43/360 = 0.179% < 0.2% → 0.2%·150000
    [InlineData(5, 0, 150000, 0, 427.5)]       // C40/HPB300: 45·1.71/270 = 0.285% → 0.285%·150000
    public void MinimumReinforcement(int concrete, int steel, double area, double flange, double expected)
    {
        // FlangeOverhangArea is taken off A before the ratio is applied: 200000 − 50000 = 150000,
        // and 0.2% of that gives 300.
        var job = new CalculationInput2 { ConcreteOptions = new SecondaryOptions(concrete), SteelOptions = new ExtraOptions(steel), A = area, FlangeOverhangArea = flange };
        string text = Run(job);
        Assert.Equal(expected, job.MinimumArea, 1e-3);
        // F2 formatting turns 300 into "As,min=300.00mm²", so the report must print exactly two
        // decimals.
        Assert.Contains("As,min=" + expected.ToString("F2") + "mm²", text);
    }

    [Fact]
    public void LocalCompression_SectionLimit()
    {
        // C30, Al=40000, Ab=360000: βl=3, βc=1, Flu = 1.35·3·14.3·40000 = 2316.60 kN < Fl=2500
        var job = new CalculationInput9 { Fl = 2500 };
        string text = Run(job);
        // Al=40000 and Ab=360000 are defaults; because 2316.60 < Fl=2500, the report must carry
        // the failing verdict.
        Assert.Equal(2316.60, job.Capacity, 0.01);
        Assert.Contains("不满足", text);
    }

    [Fact]
    public void LocalCompression_CustomFcGivesCubeStrength()
    {
        // custom fc=35.9 → fck=50.26 = 0.88·0.82·0.87·fcu → fcu≈80, βc=0.8; Ab/Al=4, βl=2
        // Flu = 1.35·0.8·2·35.9·40000 = 3101.76 kN
        var job = new CalculationInput9 { Fl = 3000, Ab = 160000, ConcreteOptions = new SecondaryOptions(14) { CustomFc61 = 35.9 } };
        // The initializer sets CustomFc61 only after the constructor has chosen option 14, so
        // ApplyCustomFc61 must run here, before calculation, for fc, βc and CubeStrength to follow
        // the custom value.
        job.ConcreteOptions.ApplyCustomFc61();
        string text = Run(job);
        // The back-worked fcu is 50.26/(0.88·0.82·0.87) ≈ 80.06, not exactly 80, hence the 0.2
        // tolerance.
        Assert.Equal(80, job.ConcreteOptions.CubeStrength, 0.2);
        Assert.Equal(3101.76, job.Capacity, 0.01);
        Assert.Contains("Fl≤Flu", text);
    }

    [Theory]   // §6.5.1: Flu = 0.7βh·ft·η·um·h0, η = min(0.4+1.2/βs, 0.5+αs·h0/(4um)), ft=1.43
    [InlineData(CalculationInput10.CalcMethod.InteriorColumn, 200, 20, 1500, 1500, 929.73)]   // um = 2·3000+4·180 = 6720, η2 = 0.5+40·180/26880 = 0.768
    [InlineData(CalculationInput10.CalcMethod.CornerColumn, 200, 20, 800, 200, 148.83)]      // βs=4: η1 = 0.7; um = 800+200+180 = 1180
    [InlineData(CalculationInput10.CalcMethod.InteriorColumn, 1200, 50, 600, 600, 7789.45)]  // βh = 1−0.1·400/1200 = 0.967; um = 2400+4·1150 = 7000, η=1
    public void Punching(CalculationInput10.CalcMethod position, double h, double a, double c1, double c2, double expected)
    {
        // a and b take the column sides c1 and c2, and Cover sets as, so h0 = h − Cover; for
        // example, 200 − 20 = 180.
        var job = new CalculationInput10 { ColumnPosition = position, h = h, Cover = a, a = c1, b = c2 };
        Run(job);
        Assert.Equal(expected, job.Capacity, 0.01);
    }

    [Fact]
    public void Punching_EdgeColumnPerimeter()
    {
        // edge column, a=b=500, h0=180: um = 2·500+500+2·180 = 1860 (three sides), αs=30
        var job = new CalculationInput10 { ColumnPosition = CalculationInput10.CalcMethod.EdgeColumn };
        string text = Run(job);
        // The perimeter is an exact sum of lengths, so a near-zero tolerance is enough.
        Assert.Equal(1860, job.Perimeter, 1e-9);
        Assert.Contains("um=2a+b+2h0=1860.00mm", text);
    }

    [Theory]   // §6.5.3, h0=180, um=2720, η=1: 0.5ft·η·um·h0 = 350.06 kN, limit 1.2ft·η·um·h0 = 840.15 kN
    [InlineData(0, 0, 3000, 0, 45, 840.15)]   // 350.06 + 0.8·270·3000 = 998.06 > limit
    [InlineData(3, 0, 500, 400, 30, 551.66)]  // fyv 435 → 360: 350.06 + 0.8·360·500 + 0.8·360·400·sin30° = 551.66
    [InlineData(4, 300, 500, 0, 45, 470.06)]  // custom fyv=300: 350.06 + 0.8·300·500
    public void PunchingWithShearReinforcement(int stirrup, double custom, double asvu, double asbu, double angle, double expected)
    {
        // Option 3 has its fyv of 435 held to 360, and option 4 takes CustomFy82 as fyv; alpha is
        // in degrees, so sin30° = 0.5. In the first row the sum of 998.06 exceeds 840.15, and the
        // capacity stays at that limit.
        var job = new CalculationInput11 { StirrupOptions = new ExtraOptions(stirrup) { CustomFy82 = custom }, Asvu = asvu, Asbu = asbu, alpha = angle };
        Run(job);
        Assert.Equal(expected, job.Capacity, 0.01);
    }

    [Fact]
    public void SlabShear_DepthFactor()
    {
        // h=1000, as=50, h0=950: βh = (800/950)^¼ = 0.958, Vu = 0.7·0.958·1.43·1000·950 = 910.96 kN < V=1000
        var job = new CalculationInput12 { h = 1000, Cover = 50, V = 1000 };
        string text = Run(job);
        // Cover=50 gives h0=950 > 800, so βh drops below 1, and V=1000 > 910.96 must show the
        // failing verdict.
        Assert.Equal(910.96, job.Capacity, 0.01);
        Assert.Contains("V＞Vu", text);
    }
}
