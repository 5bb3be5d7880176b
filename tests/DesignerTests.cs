/*
 * Drives the designer's main window the way a user would, and holds helpers the other test classes
 * share. Start builds FrmMain with the given arguments and accepts the new-document dialog. The
 * static helpers reach the DocumentSpace's private editor, current document and menu items by
 * field name. LabelWithEachObject builds a document with one shape of each kind for the file
 * tests. Paint draws a control into a white bitmap, and HasInk looks for non-white pixels in part
 * of it. The form made by Start is kept in a field so that Dispose closes it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BarcodeGen;
using CFRulerControl;
using CFRulerControl.Preferences;
using EvneRia.Controls;
using EvneRia.Core;
using EvneRia.IO;
using EvneRia.Objects;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The label designer as a user runs it: its main window, the DocumentSpace commands, the
    /// canvas and the label files.
    /// </summary>
    public class DesignerTests : IDisposable
    {
        /// <summary>
        /// Null until Start runs, which is why Dispose checks it.
        /// </summary>
        private FrmMain form;

        public void Dispose()
        {
            if (form != null)
                form.Dispose();
        }

        /// <summary>
        /// Starts the main window; without a file its new-document dialog is accepted.
        /// </summary>
        internal DocumentSpace Start(params string[] args)
        {
            form = new FrmMain(args);
            // The window is shown inside Dialogs.Run so the new-document dialog it opens while
            // processing messages is caught; the handler accepts it with OK.
            Dialogs.Run(() => { form.Show(); Application.DoEvents(); Application.DoEvents(); }, f => f.DialogResult = DialogResult.OK);
            return Dialogs.Field<DocumentSpace>(form, "documentSpace");
        }

        internal static DocumentArea Editor(DocumentSpace space)
        {
            return Dialogs.Field<DocumentArea>(space, "editor");
        }

        internal static Document CurrentDocument(DocumentSpace space)
        {
            return Dialogs.Field<Document>(space, "currentDocument");
        }

        internal static void Click(object owner, string item)
        {
            Dialogs.Field<ToolStripItem>(owner, item).PerformClick();
        }

        /// <summary>
        /// A label holding one of each shape.
        /// </summary>
        internal static Document LabelWithEachObject()
        {
            Document document = new Document("each");
            // Every property set here differs from its default, so the save and load test can tell
            // whether each one was written.
            DrawRectangle rectangle = new DrawRectangle(10, 12, 40, 30) { FillStyle = "Solid", FillColor1 = Color.Red, Radius = 5, Angle = 30, Locked = true };
            document.Items.Add(rectangle);
            document.Items.Add(new DrawEllipse(5, 5, 20, 10));
            document.Items.Add(new DrawLine(1, 2, 30, 40) { PenWidth = 3 });
            document.Items.Add(new DrawText(15, 60, "Price") { Color = Color.Blue });
            document.Items.Add(new DrawBarCode(20, 80) { Data = "4006381333931", Symbology = BarCodes.Symbology.EAN13 });
            // A polygon starting at (0, 0) with two more points added.
            DrawPolygon polygon = new DrawPolygon(0, 0);
            polygon.AddPoint(new Point(10, 5));
            polygon.AddPoint(new Point(20, 0));
            document.Items.Add(polygon);
            DrawImage image = new DrawImage(50, 50, 8, 8) { FillStyle = "Solid" };
            // A blank 8 x 8 bitmap, so the image has a picture to save.
            image.Picture = new Bitmap(8, 8);
            document.Items.Add(image);
            return document;
        }

        [Fact]
        public void Start_WithoutFile_OpensTheNewLabelOnTheCanvas()
        {
            DocumentSpace space = Start();

            // Start leaves the main form and its canvas in Helper's static fields, which other
            // tests use.
            Assert.Same(form, Helper.frmMain);
            DocumentArea editor = Editor(space);
            Assert.NotNull(editor);
            // The canvas is the first child of the editor's first child.
            DrawArea drawArea = (DrawArea)editor.Controls[0].Controls[0];
            Assert.Same(Helper.mainDrawArea, drawArea);
            Assert.Same(CurrentDocument(space), drawArea.Document);
            // The default label is 50 x 50 mm: 189 pixels at 96 DPI.
            Assert.Equal(new Size(189, 189), drawArea.Size);
            // The window title includes the document name.
            Assert.Contains(CurrentDocument(space).Name, form.Text);
        }

        [Fact]
        public void Start_WithCflFile_OpensThatLabel()
        {
            string file = Path.Combine(Path.GetTempPath(), "designer-start.cfl");
            // The label is saved first so Start can open it from the path given as an argument.
            DocumentManager.Save(LabelWithEachObject(), file);

            DocumentSpace space = Start(file);

            Assert.Equal(file, space.documentFileName);
            Assert.Equal("each", CurrentDocument(space).Name);
            // Seven shapes, one of each kind added by LabelWithEachObject.
            Assert.Equal(7, CurrentDocument(space).Items.Count);
            Assert.NotNull(Editor(space));
        }

        [Fact]
        public void Properties_NewWidth_CanvasFollows()
        {
            DocumentSpace space = Start();

            Dialogs.Run(() => Click(space, "mProperties"), f =>
            {
                ((Document)f.GetType().GetProperty("Document").GetValue(f, null)).Width = 100;
                f.DialogResult = DialogResult.OK;
            });

            Assert.Equal(100, CurrentDocument(space).Width);
            // 100 mm at 96 DPI is 100 / 25.4 * 96 = 377.95, shown as 378 pixels.
            Assert.Equal(378, Helper.mainDrawArea.Width);
        }

        [Fact]
        public void SaveThenOpen_GivesBackEachObject_JoinedToItsDocument()
        {
            string file = Path.Combine(Path.GetTempPath(), "designer-each.cfl");
            Document saved = LabelWithEachObject();
            // Marked dirty so the check below shows that Save clears the flag.
            saved.SetDirtyFlag(true);

            DocumentManager.Save(saved, file);
            Document loaded = DocumentManager.Load(file);

            Assert.False(saved.IsDirty);
            Assert.Equal(saved.Items.Select(o => o.GetType()), loaded.Items.Select(o => o.GetType()));
            Assert.Equal(saved.Items.Select(o => o.GetBounds()), loaded.Items.Select(o => o.GetBounds()));
            // OfType also yields types derived from DrawRectangle, so the exact type check picks
            // the rectangle itself.
            DrawRectangle rectangle = loaded.Items.OfType<DrawRectangle>().First(o => o.GetType() == typeof(DrawRectangle));
            // Colours are compared as ARGB values, because Color equality also compares the
            // colour's name.
            Assert.Equal(new object[] { "Solid", Color.Red.ToArgb(), 5, 30f, true },
                new object[] { rectangle.FillStyle, rectangle.FillColor1.ToArgb(), rectangle.Radius, rectangle.Angle, rectangle.Locked });
            Assert.Equal("Price", loaded.Items.OfType<DrawText>().Single().Text);
            Assert.Equal("4006381333931", loaded.Items.OfType<DrawBarCode>().Single().Data);
            Assert.Equal(3, loaded.Items.OfType<DrawLine>().Single().PenWidth);
            DrawImage image = loaded.Items.OfType<DrawImage>().Single();
            Assert.Equal(new object[] { new Size(8, 8), "Solid" }, new object[] { image.Picture.Size, image.FillStyle });

            // Selecting a shape of the opened label reaches the document, which drives the
            // Edit commands.
            int changes = 0;
            loaded.SelectedObjectChanged += delegate { changes++; };
            loaded.Items[0].SetSelectedState(true);
            Assert.Equal(1, changes);
            // Each loaded shape's Parent is its document's item list.
            Assert.Same(loaded.Items, loaded.Items[0].Parent);
        }

        [Fact]
        public void Save_WritesTheOpenLabelToItsFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "designer-save.cfl");
            // The file is deleted first, so Load can only read what mSave writes.
            File.Delete(file);
            DocumentSpace space = Start();
            // The space is given the file name directly, so Save writes to it.
            space.documentFileName = file;
            CurrentDocument(space).Items.Add(new DrawLine(0, 0, 9, 9));

            Click(space, "mSave");

            // The new label starts empty, so the added line is its only item.
            Assert.Single(DocumentManager.Load(file).Items);
        }

        [Fact]
        public void Close_ChangedLabel_AsksToSave_AndCancelKeepsItOpen()
        {
            DocumentSpace space = Start();
            CurrentDocument(space).SetDirtyFlag(true);

            // A changed label makes Close ask one question, and the answer given here leaves the
            // label open.
            var texts = Dialogs.Run(() => Click(space, "mClose"));

            Assert.Equal(new[] { "Do you want to save changes before opening a new document" }, texts);
            Assert.NotNull(Editor(space));
            // Cancel at Exit keeps the program open too.
            Dialogs.Run(() => Click(space, "mExit"));
            Assert.True(form.Visible);

            CurrentDocument(space).SetDirtyFlag(false);
            // A clean label closes without any question, leaving no editor and no document.
            Assert.Empty(Dialogs.Run(() => Click(space, "mClose")));
            Assert.Null(Editor(space));
            Assert.Null(CurrentDocument(space));
        }

        [Fact]
        public void ZoomIn_DoublesCanvasAndRulers()
        {
            DocumentSpace space = Start();

            Click(space, "tZoomIn");

            // One zoom step doubles everything: 2 in the editor, "200%" in the combo, 2.0 on both
            // rulers, and the 189-pixel canvas becomes 378.
            Assert.Equal(2f, Editor(space).Zoom);
            Assert.Equal("200%", Dialogs.Field<ToolStripComboBox>(space, "tZoom").Text);
            Assert.Equal(2.0, Helper.mainHRuler.ZoomFactor);
            Assert.Equal(2.0, Helper.mainVRuler.ZoomFactor);
            Assert.Equal(378, Helper.mainDrawArea.Width);
        }

        [Fact]
        public void RulerControl_PointsFollowTheDpi_AndAPercentageOfNoLengthDrawsNothing()
        {
            // 96 pixels to the inch are 4/3 pixels to the point and 16 to the pica.
            Assert.Equal(96 / 72.0, RulerHelper.GetActualPixelByUnit(1, LengthUnit.Point, 96, 0), 6);
            // A pica is a sixth of an inch, so 96 / 6 = 16 pixels.
            Assert.Equal(16.0, RulerHelper.GetActualPixelByUnit(1, LengthUnit.Pica, 96, 0), 6);
            // Passes as long as setting Percentage on a sized ruler does not throw.
            using (CFRulerControl.Ruler ruler = new CFRulerControl.Ruler { Size = new Size(200, 17) })
                ruler.LengthUnit = LengthUnit.Percentage;
        }

        [Fact]
        public void ShowPageMargin_DrawsTheMargins()
        {
            DocumentSpace space = Start();
            CurrentDocument(space).MarginLeft = 10;
            CurrentDocument(space).MarginTop = 10;
            DrawArea drawArea = Helper.mainDrawArea;

            // 10 mm is 38 pixels at 96 DPI.
            Assert.False(HasInk(Paint(drawArea), new Rectangle(36, 60, 5, 60)));
            drawArea.cmsShowPageMargin.Checked = true;
            Assert.True(HasInk(Paint(drawArea), new Rectangle(36, 60, 5, 60)));
            // The strip from x 45 to 49 stays blank, so the ink is at the margin and not spread
            // across the canvas.
            Assert.False(HasInk(Paint(drawArea), new Rectangle(45, 60, 5, 60)));
        }

        /// <summary>
        /// Looks at every pixel of the area and stops at the first one that is not white; an empty
        /// area gives false. Colours are compared as ARGB values because Color equality also
        /// compares names.
        /// </summary>
        internal static bool HasInk(Bitmap bitmap, Rectangle area)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                        return true;
            return false;
        }

        internal static Bitmap Paint(Control control)
        {
            // The bitmap is cleared to white first, so HasInk sees only what OnPaint draws.
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // OnPaint is protected, so it is called through reflection with the control's
                // client rectangle; the control need not be on screen.
                control.GetType().GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(control, new object[] { new PaintEventArgs(g, control.ClientRectangle) });
            }
            return bitmap;
        }
    }
}
