/*
 * Checks the toolbox tools by calling DrawArea's protected mouse and key handlers through
 * reflection, on the canvas of a designer each test starts in its constructor and disposes
 * afterwards. Items always reads the current canvas's document, so it follows drawArea when a new
 * label replaces the canvas. Drag presses at the start, moves to the midpoint and then to the end,
 * and releases there. The remaining tests call the shapes directly to check rectangle normalizing,
 * hit testing in turned shapes, drawing transforms and handle resizing.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EvneRia.Controls;
using EvneRia.Core;
using EvneRia.Objects;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The toolbox tools on the canvas, driven by the mouse events the DrawArea receives, and the
    /// shape rules they rest on.
    /// </summary>
    public class DesignerToolsTests : IDisposable
    {
        private DesignerTests designer = new DesignerTests();
        private DocumentSpace space;
        private DrawArea drawArea;

        public DesignerToolsTests()
        {
            space = designer.Start();
            // Start leaves the canvas of the new label in Helper.mainDrawArea.
            drawArea = Helper.mainDrawArea;
        }

        public void Dispose()
        {
            designer.Dispose();
        }

        private GraphicsList Items
        {
            get { return drawArea.Document.Items; }
        }

        /// <summary>
        /// Picks the tool whose ToolBox button carries the type name.
        /// </summary>
        private void SelectTool(string toolType)
        {
            ToolStrip toolBox = Dialogs.Field<ToolStrip>(space, "tTools");
            // The string indexer finds the tool button by its Name.
            toolBox.Items[toolType].PerformClick();
        }

        private void Mouse(string handler, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            // The handlers are protected overrides on DrawArea, so they are found by name and
            // invoked directly.
            typeof(DrawArea).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(drawArea, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        private void Drag(int x1, int y1, int x2, int y2)
        {
            Mouse("OnMouseDown", x1, y1);
            // A move to the midpoint comes before the final one, so tools see the drag in progress
            // and not only its end.
            Mouse("OnMouseMove", (x1 + x2) / 2, (y1 + y2) / 2);
            Mouse("OnMouseMove", x2, y2);
            Mouse("OnMouseUp", x2, y2);
        }

        [Theory]
        [InlineData("ToolRectangle", typeof(DrawRectangle))]
        [InlineData("ToolEllipse", typeof(DrawEllipse))]
        [InlineData("ToolLine", typeof(DrawLine))]
        [InlineData("ToolPolygon", typeof(DrawPolygon))]
        [InlineData("ToolText", typeof(DrawText))]
        [InlineData("ToolBarCode", typeof(DrawBarCode))]
        public void EachTool_MouseSequence_AddsItsShapeSelected(string tool, Type shape)
        {
            SelectTool(tool);

            // Each tool adds one shape placed at the press point (20, 30), left selected and
            // marked as the last selection.
            Drag(20, 30, 80, 70);

            DrawObject added = Assert.Single(Items);
            Assert.IsType(shape, added);
            Assert.True(added.Selected);
            Assert.Same(added, Items.LastSelection);
            Assert.Equal(new Point(20, 30), added.GetBounds().Location);
            Assert.True(drawArea.Document.IsDirty);
        }

        [Fact]
        public void RectangleTool_DraggedUpLeft_GivesNormalizedRectangle_AtTheZoom()
        {
            // At 2x zoom the mouse points are halved: (200, 160) to (80, 60) becomes (100, 80) to
            // (40, 30), which normalizes to x 40, y 30, width 60, height 50.
            Click("tZoomIn");
            SelectTool("ToolRectangle");

            Drag(200, 160, 80, 60);

            Assert.Equal(new Rectangle(40, 30, 60, 50), ((DrawRectangle)Items[0]).Rectangle);
        }

        private void Click(string item)
        {
            DesignerTests.Click(space, item);
        }

        [Fact]
        public void Pointer_ClickSelects_DragMoves_EmptyClickUnselects()
        {
            DrawRectangle rectangle = new DrawRectangle(20, 20, 40, 30);
            DrawLine line = new DrawLine(100, 100, 150, 100);
            Items.Add(rectangle);
            Items.Add(line);
            SelectTool("ToolPointer");

            // The press at (30, 30) falls inside the rectangle and the drag moves it by (10, 5),
            // from (20, 20) to (30, 25).
            Drag(30, 30, 40, 35);

            Assert.True(rectangle.Selected);
            Assert.False(line.Selected);
            Assert.Same(rectangle, Items.LastSelection);
            Assert.Equal(new Rectangle(30, 25, 40, 30), rectangle.Rectangle);
            Assert.True(drawArea.Document.IsDirty);

            // A click on empty canvas at (180, 180) clears the selection.
            Mouse("OnMouseDown", 180, 180);
            Mouse("OnMouseUp", 180, 180);
            Assert.Equal(0, Items.SelectionCount);
        }

        [Fact]
        public void NewLabel_CanvasWorksWithTheChosenTool()
        {
            SelectTool("ToolPointer");
            DrawArea first = drawArea;

            // A new label creates a new canvas, so drawArea is read again from Helper; the pointer
            // tool chosen before must still act on it.
            Dialogs.Run(() => Click("mNewDocument"), f => f.DialogResult = DialogResult.OK);
            drawArea = Helper.mainDrawArea;
            DrawRectangle rectangle = new DrawRectangle(20, 20, 40, 30);
            Items.Add(rectangle);
            Mouse("OnMouseDown", 30, 30);
            Mouse("OnMouseUp", 30, 30);

            Assert.NotSame(first, drawArea);
            Assert.True(rectangle.Selected);
        }

        [Fact]
        public void Pointer_HandleResizes_RotationHandleTurns_LockedStays()
        {
            DrawRectangle rectangle = new DrawRectangle(20, 20, 40, 30);
            Items.Add(rectangle);
            rectangle.SetSelectedState(true);
            SelectTool("ToolPointer");

            // Handle 5, the bottom right corner, pulled past the top left one.
            Drag(60, 50, 10, 10);
            Assert.Equal(new Rectangle(10, 10, 10, 10), rectangle.Rectangle);

            // The rotation handle hangs 20 px below the middle; pulled to the right of the
            // centre it turns the shape a quarter counter-clockwise.
            Drag(15, 40, 60, 15);
            Assert.Equal(270f, rectangle.Angle);

            rectangle.Angle = 0;
            rectangle.Locked = true;
            // A locked shape neither moves nor resizes under the pointer.
            Drag(15, 15, 50, 50);
            Assert.Equal(new Rectangle(10, 10, 10, 10), rectangle.Rectangle);
        }

        [Fact]
        public void Pointer_RubberBand_SelectsTheShapesItTouches()
        {
            DrawRectangle inside = new DrawRectangle(20, 20, 10, 10);
            DrawEllipse outside = new DrawEllipse(100, 100, 10, 10);
            Items.Add(inside);
            Items.Add(outside);
            SelectTool("ToolPointer");

            // The drag starts on empty canvas, so it draws a band from (5, 5) to (50, 50) that
            // covers the first shape but not the one at (100, 100).
            Drag(5, 5, 50, 50);

            Assert.True(inside.Selected);
            Assert.False(outside.Selected);
            Assert.Same(inside, Items.LastSelection);
            // The band is cleared once the mouse is released.
            Assert.True(drawArea.SelectionRectangle.IsEmpty);
        }

        [Fact]
        public void ArrowKeys_MoveTheSelection()
        {
            DrawText text = new DrawText(10, 10, "A");
            Items.Add(text);
            text.SetSelectedState(true);
            MethodInfo keyDown = typeof(DrawArea).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);

            // Right moves the selection 1 pixel in x and Up moves it -1 in y, taking (10, 10) to
            // (11, 9).
            keyDown.Invoke(drawArea, new object[] { new KeyEventArgs(Keys.Right) });
            keyDown.Invoke(drawArea, new object[] { new KeyEventArgs(Keys.Up) });

            Assert.Equal(new PointF(11, 9), text.Location);
            Assert.True(drawArea.Document.IsDirty);
        }

        [Fact]
        public void MouseMove_MovesTheRulerMarkers()
        {
            // A move with no button pressed sets the markers, which are private fields read by
            // name.
            Mouse("OnMouseMove", 33, 44, MouseButtons.None);

            Assert.Equal(33, Dialogs.Field<int>(Helper.mainHRuler, "_markerHX"));
            Assert.Equal(44, Dialogs.Field<int>(Helper.mainVRuler, "_markerVY"));
        }

        [Theory]
        [InlineData(50, 40, -30, -20, 20, 20, 30, 20)]
        [InlineData(10, 40, 30, -20, 10, 20, 30, 20)]
        [InlineData(10, 20, 30, 20, 10, 20, 30, 20)]
        public void GetNormalizedRectangle_MakesSizesPositive(int x, int y, int w, int h, int nx, int ny, int nw, int nh)
        {
            Assert.Equal(new Rectangle(nx, ny, nw, nh), DrawRectangle.GetNormalizedRectangle(new Rectangle(x, y, w, h)));
        }

        [Fact]
        public void HitTest_WorksInTheRotatedShape_AndHandlesOnlyWhenSelected()
        {
            // A 40 x 10 bar turned a quarter stands 10 wide and 40 high about (40, 25).
            DrawRectangle bar = new DrawRectangle(20, 20, 40, 10) { Angle = 90 };

            // The turned bar spans x 35 to 45 and y 5 to 45, so (40, 8) falls inside it and gives
            // 0.
            Assert.Equal(0, bar.HitTest(new Point(40, 8)));
            // (22, 25) lies inside the unturned bar but outside the turned one, which shows hits
            // are tested against the turned shape.
            Assert.Equal(-1, bar.HitTest(new Point(22, 25)));
            Assert.Equal(-1, bar.HitTest(new Point(40, 45)));
            bar.SetSelectedState(true);
            // The rotation handle, 20 px below the unturned bar, now lies to its left.
            Assert.Equal(9, bar.HitTest(new Point(15, 25)));
            // This small square overlaps the top of the turned bar; the next one, at (20, 20),
            // lies only inside the unturned outline.
            Assert.True(bar.IntersectsWith(new Rectangle(38, 5, 4, 4)));
            Assert.False(bar.IntersectsWith(new Rectangle(20, 20, 5, 5)));
        }

        [Fact]
        public void RotatedPicture_WithoutItsImage_LeavesTheShapesAfterItUnturned()
        {
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // An image with an angle but no picture is drawn; the Graphics transform must be
                // back to identity afterwards, or later shapes would be drawn turned.
                new DrawImage(0, 0, 4, 4) { Angle = 30 }.Draw(g);

                Assert.True(g.Transform.IsIdentity);
            }
        }

        [Fact]
        public void HitTest_Line_WithinPenAndTolerance()
        {
            DrawLine line = new DrawLine(0, 0, 100, 0);

            // A point 3 pixels off the line counts as on it, 6 pixels off does not, and a point
            // past the end misses.
            Assert.Equal(0, line.HitTest(new Point(50, 3)));
            Assert.Equal(-1, line.HitTest(new Point(50, 6)));
            Assert.Equal(-1, line.HitTest(new Point(110, 0)));
        }

        [Fact]
        public void Resize_ScalesFreeDrawingAndText_AndRefusesAMirroredDrawing()
        {
            DrawPolygon polygon = new DrawPolygon(0, 0);
            polygon.AddPoint(new Point(10, 20));
            polygon.AddPoint(new Point(20, 10));

            // The bounds start at (0, 0) to (20, 20). Pulling handle 5 to (40, 40) doubles them,
            // and every point scales with them: (10, 20) becomes (20, 40).
            polygon.MoveHandleTo(new Point(40, 40), 5);
            Assert.Equal(new[] { new Point(0, 0), new Point(20, 40), new Point(40, 20) }, polygon.Points);
            // Pulling handle 4 to x -10, beyond the left edge, would mirror the drawing, so the
            // bounds stay 40 x 40.
            polygon.MoveHandleTo(new Point(-10, 20), 4);
            Assert.Equal(new Rectangle(0, 0, 40, 40), polygon.GetBounds());

            DrawText text = new DrawText(0, 0, "Label");
            float size = text.Font.Size;
            // Pulling the text's handle 5 down to twice its height doubles the font size; the
            // check is to one decimal place.
            text.MoveHandleTo(new Point(text.Rectangle.Right, text.Rectangle.Height * 2), 5);
            Assert.Equal(size * 2, text.Font.Size, 1);
        }
    }
}
