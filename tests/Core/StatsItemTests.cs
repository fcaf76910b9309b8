/*
 * Tests a statistics config item's XML round trip and the statistics a calc item derives from
 * batches of values and decisions. Calculated builds a calc item with a cap of 100000 values,
 * attaches one batch and calculates, asserting both steps succeed. The tests then read the results
 * through GetCurrentResults, whose many out parameters they take by position. The limit tests show
 * that the limit type decides which limits the pass, fail and warn counts use, and that with no
 * limits those counts are -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GoHMI;
using Xunit;

namespace Tests
{
    public class StatsItemTests : IClassFixture<LoggersFixture>
    {
        /// <summary>
        /// Every statistic flag is set, so no result is left out of the calculation.
        /// </summary>
        const int AllStats = (int)(Types.StatsCalc.sc_Average | Types.StatsCalc.sc_Minimum | Types.StatsCalc.sc_Maximum | Types.StatsCalc.sc_Range | Types.StatsCalc.sc_StdDev
                                   | Types.StatsCalc.sc_Pass | Types.StatsCalc.sc_Fail | Types.StatsCalc.sc_Warn | Types.StatsCalc.sc_Invalid | Types.StatsCalc.sc_Overflow);

        [Fact]
        public void StatsConfigItemIsWrittenToAndReadFromXml()
        {
            string file = Path.Combine(TestTools.NewScratchDir(), "stat.xml");
            // Each field gets a non-default value: user limits -1.5 to 2.25, warning on, warning
            // limits -0.5 to 0.75.
            var written = new StatsConfigItem("Height", 12345, "Job1", AllStats, 7, Types.LimitConfig.lc_UserValues, -1.5, 2.25, true, -0.5, 0.75);
            Assert.True(written.WriteToXMLFile(file));

            var read = new StatsConfigItem();
            Assert.True(read.ReadFromXMLFile(file));
            // The tuples compare six fields in one assertion, in the order the constructor takes
            // them.
            Assert.Equal(("Height", 12345, "Job1", AllStats, 7, Types.LimitConfig.lc_UserValues), (read.Name, read.Serial, read.Jobname, read.CalcWhat, read.MeasID, read.LimitType));
            Assert.Equal((-1.5, 2.25, true, -0.5, 0.75), (read.UserLimitMin, read.UserLimitMax, read.UseWarnLimit, read.WarnLimitMin, read.WarnLimitMax));

            // an unknown limit type refuses the whole file and leaves the defaults, even though the later fields read well
            File.WriteAllText(file, File.ReadAllText(file).Replace(">lc_UserValues<", ">lc_Other<"));
            Assert.False(read.ReadFromXMLFile(file));
            // After the refused read the name is empty, the measurement id is -1, the limit type
            // is lc_None and the warning flag is false.
            Assert.Equal(("", -1, Types.LimitConfig.lc_None, false), (read.Name, read.MeasID, read.LimitType, read.UseWarnLimit));
        }

        static StatsCalcItem Calculated(StatsConfigItem config, double gocatorMin, double gocatorMax, double[] values, int[] decisions)
        {
            // The fourth argument, 100000, is the cap that
            // StatsCalcItemAtItsCapDropsBatchesNotYetCalculated fills.
            var item = new StatsCalcItem(config, gocatorMin, gocatorMax, 100000);
            Assert.True(item.AttachValues(new List<double>(values), new List<int>(decisions), 1.0, values.Length));
            Assert.True(item.Calculate());
            return item;
        }

        /// <summary>Decisions: 0 valid, 1 invalid, 2 overflow. Limits 1.0..2.0, warning limits 1.2..1.8.</summary>
        [Fact]
        public void StatsCalcItemComputesEveryStatistic()
        {
            var config = new StatsConfigItem("Height", 1, "Job1", AllStats, 7, Types.LimitConfig.lc_UserValues, 1.0, 2.0, true, 1.2, 1.8);
            // 5.0 has decision 1 (invalid) and 3.0 decision 2 (overflow), while double.MaxValue
            // has decision 0 yet is counted as an overflow, leaving 5 valid values.
            StatsCalcItem item = Calculated(config, 0, 0, new[] { 1.5, 0.9, 2.0, 1.1, 5.0, 1.9, 3.0, double.MaxValue }, new[] { 0, 0, 0, 0, 1, 0, 2, 0 });

            item.GetCurrentResults(out long total, out long totalAvg, out long valid, out long validAvg, out long pass, out long fail, out long warn, out long invalid, out long overflow,
                                   out double average, out double min, out double max, out double range, out double stdDev, out double minLimit, out double maxLimit, out _, out _);
            // valid values 1.5 0.9 2.0 1.1 1.9: sum 7.4; squared deviations from 1.48: 0.0004 0.3364 0.2704 0.1444 0.1764 = 0.928
            Assert.Equal((8L, 5L, 5L), (total, valid, validAvg));
            Assert.Equal((4L, 1L, 3L, 1L, 2L), (pass, fail, warn, invalid, overflow));   // 0.9 fails; 2.0, 1.1, 1.9 warn; MaxValue is an overflow
            // The average is 7.4 / 5 = 1.48.
            Assert.Equal(1.48, average, 10);
            Assert.Equal((0.9, 2.0), (min, max));
            // The range is max minus min: 2.0 - 0.9 = 1.1.
            Assert.Equal(1.1, range, 10);
            // The sample standard deviation divides by n - 1, so 0.928 over 4 values of freedom.
            Assert.Equal(Math.Sqrt(0.928 / 4), stdDev, 10);
            Assert.Equal((1.0, 2.0), (minLimit, maxLimit));

            // a further value is added to the running results: 1.0 lies on the limit, so it passes and warns
            Assert.True(item.AttachValues(new List<double> { 1.0 }, new List<int> { 0 }, 2.0, 9));
            Assert.True(item.Calculate());
            item.GetCurrentResults(out total, out _, out valid, out _, out pass, out fail, out warn, out _, out _, out average, out min, out _, out range, out _, out _, out _, out _, out _);
            // With 1.0 added: 9 values in total, 6 valid, 5 pass, 0.9 still the one fail, and 4
            // warnings.
            Assert.Equal((9L, 6L, 5L, 1L, 4L), (total, valid, pass, fail, warn));
            // The sum grows from 7.4 to 8.4 over 6 valid values, an average of 1.4.
            Assert.Equal(8.4 / 6, average, 10);
            // Min stays 0.9 and range 1.1. The range is rounded because 2.0 - 0.9 is not exact in
            // binary and the tuple compares it exactly.
            Assert.Equal((0.9, 1.1), (min, Math.Round(range, 10)));
        }

        [Fact]
        public void StatsCalcItemAtItsCapDropsBatchesNotYetCalculated()
        {
            // Values gives a list of n copies of v.
            List<double> Values(double v, int n) => new List<double>(new double[n]).ConvertAll(_ => v);
            var config = new StatsConfigItem("Height", 1, "Job1", AllStats, 7, Types.LimitConfig.lc_None, 0, 0, false, 0, 0);
            // The first batch fills the cap with 100000 values of 1.0, all valid.
            StatsCalcItem item = Calculated(config, 0, 0, Values(1.0, 100000).ToArray(), new int[100000]);
            // two batches before the next Calculate: the second one pushes out the calculated values and the first batch
            Assert.True(item.AttachValues(Values(2.0, 10), new List<int>(new int[10]), 2.0, 100010));
            Assert.True(item.AttachValues(Values(3.0, 100000), new List<int>(new int[100000]), 3.0, 200010));
            Assert.True(item.Calculate());
            item.GetCurrentResults(out _, out _, out _, out long validAvg, out _, out _, out _, out _, out _,
                                   out double average, out _, out _, out _, out _, out _, out _, out _, out _);
            // Only the last 100000 values, all 3.0, stay in the average, so the average is exactly
            // 3.0 over 100000 values.
            Assert.Equal((100000L, 3.0), (validAvg, average));
        }

        [Fact]
        public void StatsCalcItemCountsAgainstTheGocatorLimitsAndWithoutLimitsGivesNoCounts()
        {
            double[] values = { 1.5, 0.5, 2.5 };
            int[] decisions = { 0, 0, 0 };
            // With lc_Gocator the user limits 1.0 to 2.0 are ignored and the sensor's limits 0.0
            // to 2.0 apply, so 1.5 and 0.5 pass and 2.5 fails. With warnings off, the warn count
            // is -1.
            var config = new StatsConfigItem("Height", 1, "Job1", AllStats, 7, Types.LimitConfig.lc_Gocator, 1.0, 2.0, false, 1.2, 1.8);
            Calculated(config, 0.0, 2.0, values, decisions).GetCurrentResults(out _, out _, out _, out _, out long pass, out long fail, out long warn, out _, out _,
                                                                              out _, out _, out _, out _, out _, out double minLimit, out double maxLimit, out _, out _);
            Assert.Equal((2L, 1L, -1L, 0.0, 2.0), (pass, fail, warn, minLimit, maxLimit));

            // The same config object is reused with its limit type switched to none.
            config.LimitType = Types.LimitConfig.lc_None;
            Calculated(config, 0.0, 2.0, values, decisions).GetCurrentResults(out _, out _, out long valid, out _, out pass, out fail, out warn, out _, out _,
                                                                              out double average, out _, out _, out _, out _, out _, out _, out _, out _);
            // Without limits the pass, fail and warn counts are all -1, while the valid count and
            // the average (4.5 / 3 = 1.5) are still computed.
            Assert.Equal((3L, -1L, -1L, -1L, 1.5), (valid, pass, fail, warn, average));
        }
    }
}
