/*
 * Tests that a 3D view built from a config file read back from disk creates one viewer window and
 * passes each frame element to it through the Import_GoVis calls. It also checks that the view
 * menu changes camera, palette and surface mode in that window, and that Clear empties it. A
 * second test checks that a config set right after the default constructor stays set. The tests
 * read the viewer's state back through the same Import_GoVis calls.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GoHMI;
using GoHMI.MyFrameData;
using GoHMI.MyVisualizerOutput;
using Xunit;

namespace Tests
{
    [Collection("Sensor")]
    public class Show3DTests
    {
        [Fact]
        public void ConfigFileGivesA3DViewThatSendsTheFrameToTheViewer()
        {
            // Serial 4712 here, so the frame sent under 4711 below must be ignored.
            var config = new GraphicalOutputConfig { Name = "3D", Serial = 4712, VisualizerType = Types.VisType.vis_3D };
            config.labelledFrame.RangeType = Types.LabelledFrameType.lft_Fixed;
            var point = new ElementPoint3D();
            point.Set_FeatureID(5);
            var line = new ElementLine3D();
            line.Set_FeatureID(6);
            var circle = new ElementCircle3D();
            circle.Set_FeatureID(7);
            var plane = new ElementPlane3D();
            plane.Set_FeatureID(8);
            var cube = new ElementCube3D();
            // The cube is built from point feature 5 and measurements 21, 22 and 23. Measurement
            // 20 is the cylinder's radius.
            cube.Set_PointFeatureID_SizeMeasIDs_AngleZMeasID(5, 21, 22, 23, -1);
            var cylinder = new ElementCylinder3D { Definition = Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat, DataSource_BasePointFeatureID = 5, DataSource_TipPointFeatureID = 9, DataSource_RadiusMeasID = 20 };
            // The surface is attached first. The viewer's element order below follows this attach
            // order.
            foreach (ElementBase e in new ElementBase[] { new ElementSurface3D { DataSource_RawData = 0 }, point, line, circle, plane, cube, cylinder })
                Assert.True(config.AttachElement(e));

            // The window count is taken before the view exists, so the new view's window can be
            // taken as the last index.
            Import_GoVis.GoVis_Window_GetCount(out int windowsBefore);
            using (var form = new Form { Size = new Size(640, 480) })
            {
                var view = new GoHMI_Show3D(form, DockStyle.Fill, new Point(-1, -1), ViewTools.WriteAndRead(config));
                form.Show();
                Assert.True(ViewTools.PumpUntil(() => view.OutputConfig != null));
                Import_GoVis.GoVis_Window_GetCount(out int windows);
                // Building the view must add exactly one viewer window.
                Assert.Equal(windowsBefore + 1, windows);
                Import_GoVis.GoVis_Window_GetIDFromIndex(windows - 1, out int win);

                // a frame of another sensor is not drawn and holds back no later frame
                var other = new FrameData();
                other.SetStamp(new FrameStampData(0, 6, 0, 0, 0));
                ViewTools.SendFrame(4711, other);
                ViewTools.PumpFor(1000);

                var frame = new FrameData();
                frame.SetStamp(new FrameStampData(0, 7, 0, 0, 0));
                frame.AttachUniformSurface(new FrameUniformSurfaceData(0, -1, 2, 2, 1, 1, 0.1, 0, 0, 0, new short[] { 1, 2, 3, 4 }));
                frame.AttachPointFeature(new FramePointFeatureData(5, 1, 2, 3));
                frame.AttachPointFeature(new FramePointFeatureData(9, 1, 2, 8));
                frame.AttachLineFeature(new FrameLineFeatureData(6, 0, 0, 0, 0, 0, 1));
                frame.AttachCircleFeature(new FrameCircleFeatureData(7, 2, 1, 2, 3, 0, 0, 1));
                frame.AttachPlaneFeature(new FramePlaneFeatureData(8, 4, 0, 0, 1));
                for (ushort id = 20; id <= 23; id++)
                    frame.AttachMeasurement(new FrameMeasurementData(id, id - 19.5, true, 0));
                ViewTools.SendFrame(4712, frame);

                StatusStrip status = ViewTools.Find<StatusStrip>(view);
                // The stamp value 7 is expected to show as "Frame: 8".
                Assert.True(ViewTools.PumpUntil(() => status.Items[0].Text == "Frame: 8"), status.Items[0].Text);
                Import_GoVis.GoVis_Element_GetCount(win, out int count);
                // Element IDs are read by index, in the viewer's order.
                var ids = Enumerable.Range(0, count).Select(i => { Import_GoVis.GoVis_Element_GetIDFromIndex(win, i, out int id); return id; }).ToArray();
                // surface, point, line, circle, plane, cube, cylinder (Defines_GoVis.GoVis_ElementType)
                Assert.Equal(new[] { 0, 10, 11, 12, 13, 16, 15 }, ids.Select(id => { Import_GoVis.GoVis_Element_GetType(win, id, out int t); return t; }));
                Import_GoVis.GoVis_Element_Point_GetValue(win, ids[1], out double x, out double y, out double z, out double size);
                Assert.Equal((1.0, 2.0, 3.0), (x, y, z));
                // The assert expects radius 2, centre (1, 2, 3) and a normal whose Z part is 1.
                Import_GoVis.GoVis_Element_Circle_GetValue(win, ids[3], out x, out y, out z, out double radius, out _, out _, out double nz);
                Assert.Equal((1.0, 2.0, 3.0, 2.0, 1.0), (x, y, z, radius, nz));

                // the view menu reaches the viewer
                var menu = (ToolStripMenuItem)ViewTools.Find<MenuStrip>(view).Items[0];
                Action<string> click = text => menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
                // The camera is first turned away, so that "Reset view" must visibly change it
                // back to looking along −Z.
                Import_GoVis.GoVis_Window_Camera_SetViewDirection(win, 1, 0, 0, 0, 0, 1);
                click("Reset view");
                Import_GoVis.GoVis_Window_Camera_GetViewDirection(win, out x, out y, out z, out _, out _, out _);
                Assert.Equal((0.0, 0.0, -1.0), (x, y, z));
                click("Uniform color palette");
                Import_GoVis.GoVis_Element_GetPalette_SurfaceUniform(win, ids[0], out int palette);
                Assert.Equal((int)Defines_GoVis.GoVis_Palette_Index.pal_FixedColor, palette);
                click("Color palette");
                Import_GoVis.GoVis_Element_GetPalette_SurfaceUniform(win, ids[0], out palette);
                Assert.Equal((int)Defines_GoVis.GoVis_Palette_Index.pal_Gocator, palette);
                // The test expects representation mode 0 on the surface after this click.
                click("Extended surface representation");
                Import_GoVis.GoVis_Element_SurfaceUniform_GetRepresentationMode(win, ids[0], out byte standard);
                Assert.Equal(0, standard);

                // Clear empties the viewer; the next frame draws the elements again
                Func<int> elements = () => { Import_GoVis.GoVis_Element_GetCount(win, out int n); return n; };
                view.Clear();
                Assert.True(ViewTools.PumpUntil(() => elements() == 0));
                // The same frame object is sent again with stamp 8. All seven elements must
                // reappear after Clear.
                frame.SetStamp(new FrameStampData(0, 8, 0, 0, 0));
                ViewTools.SendFrame(4712, frame);
                Assert.True(ViewTools.PumpUntil(() => elements() == 7), elements().ToString());
                view.Dispose();
            }
        }

        [Fact]
        public void ConfigSetRightAfterTheDefaultConstructorStays()
        {
            using (var form = new Form { Size = new Size(640, 480) })
            {
                // The default constructor is used, and the config is set before the form is shown.
                var view = new GoHMI_Show3D { Parent = form, Dock = DockStyle.Fill };
                view.SetOutputConfig(new GraphicalOutputConfig { Name = "3D", Serial = 4712, VisualizerType = Types.VisType.vis_3D });
                form.Show();
                Assert.True(ViewTools.PumpUntil(() => view.OutputConfig != null));
                ViewTools.PumpFor(500);
                Assert.NotNull(view.OutputConfig);
                view.Dispose();
            }
        }
    }
}
