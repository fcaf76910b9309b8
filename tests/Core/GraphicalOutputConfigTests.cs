/*
 * Checks that a graphical output config comes back unchanged after a round trip through its XML
 * file, and that damaged files are refused. BuildConfig fills a config with a fixed labelled frame
 * and, for each element type, an empty element plus one element per definition method that type
 * accepts. Each such element gets distinct data source ids, all writable bools set true and, for
 * polygons, attached points. AssertSame then compares the two configs by reflection. The refusal
 * test writes a 3D config, breaks its text with a regex and checks that the read fails and leaves
 * the fresh config at its defaults.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using GoHMI;
using GoHMI.MyVisualizerOutput;
using Xunit;

namespace Tests
{
    /// <summary>Stops the loggers' foreground write threads that the config's logging starts.</summary>
    public sealed class LoggersFixture : IDisposable
    {
        /// <summary>
        /// xUnit disposes a class fixture once, after every test of the class that takes it has
        /// run, so the loggers stop only at the end.
        /// </summary>
        public void Dispose() => Loggers.Instance.Dispose();
    }

    public class GraphicalOutputConfigTests : IClassFixture<LoggersFixture>
    {
        /// <summary>A config with every element type (an empty one and one per definition it takes) and a fixed frame.</summary>
        static GraphicalOutputConfig BuildConfig(Types.VisType visType)
        {
            // These fixed header and frame values differ from a new config's, so a field the
            // reader skips makes AssertSame fail.
            var config = new GraphicalOutputConfig { Name = "Cfg", Serial = 12345, JobName = "Job1", VisualizerType = visType };
            config.labelledFrame.ShowLabelledFrame = true;
            config.labelledFrame.RangeType = Types.LabelledFrameType.lft_Fixed;
            config.labelledFrame.LabelledFrameFixedRangeXMax = 12.5;
            config.labelledFrame.ZScaling3DMethod = Types.ZScalingMethod_3D.zsm_FixedScaling;
            config.labelledFrame.ZScaling3DFixed_ZMax = 3.25;
            // The id is incremented for every data source and polygon point, so no two get the
            // same number and ids swapped between fields are detected.
            int id = 1;
            foreach (Types.ElementType type in Enum.GetValues(typeof(Types.ElementType)))
            {
                if (type == Types.ElementType.elem_Invalid) continue;
                // The empty element of each type is attached before its definitions are tried, so
                // GetElement(ElementCount - 1) in the loop below returns the element last
                // attached.
                Assert.True(config.AttachEmptyElement(type));
                foreach (Types.ElementDefinitionMethod definition in Enum.GetValues(typeof(Types.ElementDefinitionMethod)))
                {
                    ElementBase element = config.GetElement(config.ElementCount - 1);
                    element.Definition = definition;
                    // A definition the element does not take reads back as a different value, and
                    // that definition is skipped for this type.
                    if (element.Definition != definition) continue;
                    // Every int property whose name starts with DataSource_ gets a fresh id, and
                    // every writable bool becomes true, so the file holds non-default values for
                    // them.
                    foreach (PropertyInfo p in element.GetType().GetProperties())
                        if (p.Name.StartsWith("DataSource_") && p.PropertyType == typeof(int)) p.SetValue(element, id++);
                        else if (p.PropertyType == typeof(bool) && p.CanWrite) p.SetValue(element, true);
                    element.Size = 1.25;
                    element.Transparency = 0.25;
                    // The blue component follows id modulo 256, so elements of different ids
                    // mostly get different colours.
                    element.MyColor = Color.FromArgb(10, 20, id % 256);
                    (element as ElementPolygon2D)?.AttachPoint_FeatureID(id++);
                    (element as ElementPolygon2D)?.AttachPoint_3MeasID(id++, id++);
                    (element as ElementPolygonPrism3D)?.AttachPoint_FeatureID(id++);
                    (element as ElementPolygonPrism3D)?.AttachPoint_3MeasID(id++, id++, id++);
                    // AttachElement must succeed for every definition the element accepted, or the
                    // round trip would test fewer elements than were built.
                    Assert.True(config.AttachElement(element));
                }
            }
            return config;
        }

        /// <summary>Public values of two objects (and the points of polygons) are equal.</summary>
        static void AssertSame(object expected, object actual, string where)
        {
            // Only value-type and string properties are compared, so reference-typed members such
            // as the frame and the elements are checked by separate calls.
            foreach (PropertyInfo p in expected.GetType().GetProperties())
            {
                // Indexers are skipped because GetValue cannot read them without index arguments.
                if (p.GetIndexParameters().Length > 0) continue;
                object e = p.GetValue(expected), a = p.GetValue(actual);
                // Colours are compared by ToArgb because Color equality also compares how the
                // colour was named, which does not survive the file.
                if (e is Color ce) Assert.True(ce.ToArgb() == ((Color)a).ToArgb(), where + "." + p.Name);
                else if (e is ValueType || e is string) Assert.True(Equals(e, a), where + "." + p.Name + ": " + e + " vs " + a);
            }
            // Any object with a GetPoint method is handled as a polygon, and each of its points is
            // compared recursively up to the expected PointCount.
            MethodInfo getPoint = expected.GetType().GetMethod("GetPoint");
            if (getPoint != null)
                for (int i = 0; i < (int)expected.GetType().GetProperty("PointCount").GetValue(expected); i++)
                    AssertSame(getPoint.Invoke(expected, new object[] { i }), getPoint.Invoke(actual, new object[] { i }), where + ".Point" + i);
        }

        /// <summary>
        /// Runs once for a 2D and once for a 3D visualizer type.
        /// </summary>
        [Theory]
        [InlineData(Types.VisType.vis_2D)]
        [InlineData(Types.VisType.vis_3D)]
        public void ConfigWrittenToXmlFileReadsBackTheSame(Types.VisType visType)
        {
            GraphicalOutputConfig config = BuildConfig(visType);
            string file = Path.Combine(TestTools.NewScratchDir(), "config.xml");
            Assert.True(config.WriteToXMLFile(file));

            // The file is read into a new config, so every value checked must come from the file.
            var read = new GraphicalOutputConfig();
            Assert.True(read.ReadXMLFromFile(file));

            AssertSame(config, read, "config");
            AssertSame(config.labelledFrame, read.labelledFrame, "frame");
            // Elements are compared by index, so the reader must keep the order in which they were
            // written.
            for (int i = 0; i < config.ElementCount; i++)
                AssertSame(config.GetElement(i), read.GetElement(i), "element " + i + " " + config.GetElement(i).Type);
        }

        /// <summary>
        /// Each case replaces a regex match in the written file: the dimension becomes 4D, the job
        /// name is removed, the second element is removed, or the first element's surface node
        /// becomes an unknown node.
        /// </summary>
        [Theory]
        [InlineData("<Dim_2_or_3>3D</Dim_2_or_3>", "<Dim_2_or_3>4D</Dim_2_or_3>")]
        [InlineData("<JobName>Job1</JobName>", "")]
        [InlineData("<Element_2>.*?</Element_2>", "")]
        [InlineData("<Element_1>\\s*<Surface3D>.*?</Surface3D>", "<Element_1><Unknown3D />")]
        public void FileWithWrongDimensionOrMissingNodeIsRefused(string pattern, string replacement)
        {
            string file = Path.Combine(TestTools.NewScratchDir(), "config.xml");
            Assert.True(BuildConfig(Types.VisType.vis_3D).WriteToXMLFile(file));
            string text = File.ReadAllText(file);
            // Singleline lets .*? span line breaks, and the lazy match stops at the first closing
            // tag of that element.
            string broken = Regex.Replace(text, pattern, replacement, RegexOptions.Singleline);
            // The text must change, or a pattern that matches nothing would let the test pass on
            // an intact file.
            Assert.NotEqual(text, broken);
            File.WriteAllText(file, broken);

            var read = new GraphicalOutputConfig();
            Assert.False(read.ReadXMLFromFile(file));
            // A refused file leaves the config at its defaults: the name stays "Unnamed" and no
            // element is attached.
            Assert.Equal("Unnamed", read.Name);
            Assert.Equal(0, read.ElementCount);
        }
    }
}
