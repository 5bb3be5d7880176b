/*
 * Opens each shape's editor modally inside Dialogs.Run. On each timer tick, the topmost modal
 * editor goes to an answer callback, which sets private controls and queues a button click.
 * Message boxes are closed on their own ticks, and their text is recorded alongside editor
 * captions in seen. Tests then check both what was recorded and what the editor wrote back to the
 * shape. MMUpDown values are set in millimetres and read back as pixels at MeasureUnit.SystemDPI;
 * at 96 dpi, 10 mm is 37.8, so 38 px.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BarCodes;
using EvneRia.Controls;
using EvneRia.Core;
using EvneRia.Objects;
using EvneRia.Objects.Editors;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The shape editors, opened by a double-click or through the shape's own GetEditor.
    /// </summary>
    public class EditorTests
    {
        /// <summary>
        /// Replaced by every Edit call with the captions and messages of that run, in the order the
        /// ticks met them.
        /// </summary>
        private List<string> seen;

        /// <summary>
        /// Opens the shape's editor as the canvas does; each tick hands it to the next answer.
        /// </summary>
        private DialogResult Edit(DrawObject shape, params Action<Form>[] answers)
        {
            // The editor gets its shape through SetObject before it is shown, as the canvas does.
            IDrawObjectEditor editor = shape.GetEditor();
            editor.SetObject(shape);
            DialogResult result = DialogResult.None;
            int next = 0;
            // Answers are taken in turn, and the index is clamped to the last one, so extra ticks
            // reuse the final answer. Message boxes never reach an answer, because Dialogs.Run
            // closes any form that has a message field.
            seen = Dialogs.Run(() => result = editor.ShowDialog(), form => answers[Math.Min(next++, answers.Length - 1)](form));
            ((Form)editor).Dispose();
            return result;
        }

        private static T F<T>(Form form, string name)
        {
            return Dialogs.Field<T>(form, name);
        }

        /// <summary>
        /// Clicks after the tick, so that a message box the click opens gets ticks of its own.
        /// </summary>
        private static void Click(Form form, string button)
        {
            // The button is looked up now, and only its PerformClick is posted to the message
            // loop.
            form.BeginInvoke((Action)F<Button>(form, button).PerformClick);
        }

        [Fact]
        public void DoubleClick_WithThePointer_EditsTheShapeUnderTheMouse_OkMarksTheLabelChanged()
        {
            using (DesignerTests designer = new DesignerTests())
            {
                ToolStrip toolBox = Dialogs.Field<ToolStrip>(designer.Start(), "tTools");
                DrawArea drawArea = Helper.mainDrawArea;
                DrawRectangle rectangle = new DrawRectangle(20, 20, 40, 30);
                drawArea.Document.Items.Add(rectangle);
                drawArea.Document.SetDirtyFlag(false);
                // Double-clicks at x,30 with a click count of 2. Any editor that opens gets a pen
                // width of 5 and a click on the named button.
                Func<int, string, List<string>> doubleClick = (x, button) => Dialogs.Run(() =>
                    typeof(DrawArea).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(drawArea, new object[] { new MouseEventArgs(MouseButtons.Left, 2, x, 30, 0) }),
                    form => { F<NumericUpDown>(form, "nudPenWidth").Value = 5; Click(form, button); });

                toolBox.Items["ToolRectangle"].PerformClick();
                // With the Rectangle tool active, the double-click opens no editor.
                Assert.Empty(doubleClick(30, "btnOK"));
                toolBox.Items["ToolPointer"].PerformClick();
                // x = 90 is outside the rectangle's 20..60, so nothing opens.
                Assert.Empty(doubleClick(90, "btnOK"));
                // Cancel records the caption but writes nothing back, so the width stays 1 and the
                // label stays clean.
                Assert.Equal(new[] { "Rectangle" }, doubleClick(30, "btnCancel"));
                Assert.Equal(1, rectangle.PenWidth);
                Assert.False(drawArea.Document.IsDirty);

                Assert.Equal(new[] { "Rectangle" }, doubleClick(30, "btnOK"));
                Assert.Equal(5, rectangle.PenWidth);
                Assert.True(drawArea.Document.IsDirty);
            }
        }

        [Theory]
        [InlineData(false, "Rectangle")]
        [InlineData(true, "Ellipse")]
        public void RectangleEditor_ShowsAndWritesBackTheShape_AnEllipseWithoutCorners(bool ellipse, string caption)
        {
            // 76x57 pixels is 20x15 mm at 96 dpi, rounded.
            DrawRectangle shape = ellipse ? new DrawEllipse(38, 19, 76, 57) : new DrawRectangle(38, 19, 76, 57);
            shape.Radius = 8;

            Assert.Equal(DialogResult.OK, Edit(shape, form =>
            {
                Assert.Equal(76, F<MMUpDown>(form, "nudWidth").Pixels);
                Assert.Equal(!ellipse, F<MMUpDown>(form, "roundRad").Enabled);
                F<MMUpDown>(form, "nudX").Value = 20;
                F<MMUpDown>(form, "nudHeight").Value = 10;
                F<Button>(form, "btnColor").BackColor = Color.Red;
                F<NumericUpDown>(form, "nudPenWidth").Value = 3;
                F<Button>(form, "btnFillColor").BackColor = Color.Yellow;
                F<ComboBox>(form, "cmbFillStyle").SelectedItem = "Solid";
                F<NumericUpDown>(form, "nudTransparency").Value = 128;
                F<NumericUpDown>(form, "nudAngle").Value = 15;
                F<MMUpDown>(form, "roundRad").Value = 1;
                Click(form, "btnOK");
            }));

            Assert.Equal(new[] { caption }, seen);
            // X 20 mm and height 10 mm become 75.6 and 37.8, rounded to 76 and 38, while Y and
            // width keep their pixels.
            Assert.Equal(new Rectangle(76, 19, 76, 38), shape.Rectangle);
            Assert.Equal(Color.Red, shape.Color);
            Assert.Equal(3, shape.PenWidth);
            Assert.Equal(Color.Yellow, shape.FillColor1);
            Assert.Equal("Solid", shape.FillStyle);
            Assert.Equal(128, shape.Transparency);
            Assert.Equal(15f, shape.Angle);
            // A radius of 1 mm is 3.78 px, rounded to 4.
            Assert.Equal(4, shape.Radius);
        }

        [Fact]
        public void ImageEditor_TakesANewPictureFile_AndRefusesAFileThatIsNoPicture()
        {
            // A 4x3 picture, a 6x5 picture and a text file that no bitmap loader can read.
            string first = Path.GetTempFileName(), second = Path.GetTempFileName(), text = Path.GetTempFileName();
            new Bitmap(4, 3).Save(first);
            new Bitmap(6, 5).Save(second);
            File.WriteAllText(text, "no picture");
            DrawImage image = new DrawImage(10, 10, 4, 3);
            image.PicturePath = first;

            Assert.Equal(DialogResult.OK, Edit(image, form =>
            {
                Assert.Equal(first, F<TextBox>(form, "txtPicture").Text);
                // The first OK with the text file is refused with a message box, and the editor
                // stays open for the second answer.
                F<TextBox>(form, "txtPicture").Text = text;
                Click(form, "btnOK");
            }, form =>
            {
                // The refused file was not written back.
                Assert.Equal(first, image.PicturePath);
                F<TextBox>(form, "txtPicture").Text = second;
                F<MMUpDown>(form, "nudWidth").Value = 10;
                F<NumericUpDown>(form, "nudAngle").Value = 90;
                Click(form, "btnOK");
            }));

            // The editor caption, the refusal message, and the caption again for the second
            // answer.
            Assert.Equal(3, seen.Count);
            Assert.Equal(second, image.PicturePath);
            Assert.Equal(new Size(6, 5), image.Picture.Size);
            // The width becomes 10 mm = 38 px, while the height stays 3 even though the new
            // picture is 6x5.
            Assert.Equal(new Rectangle(10, 10, 38, 3), image.Rectangle);
            Assert.Equal(90f, image.Angle);
        }

        [Fact]
        public void LineEditor_MovesTheEndPoints_AndAFreeDrawingKeepsItsPoints()
        {
            // 38 px is 10 mm at 96 dpi.
            DrawLine line = new DrawLine(0, 0, 38, 0);
            DrawPolygon polygon = new DrawPolygon(0, 0);
            polygon.AddPoint(new Point(10, 5));
            Action<Form> answer = form =>
            {
                F<MMUpDown>(form, "nudY1").Value = 10;
                F<MMUpDown>(form, "nudX2").Value = 20;
                F<Button>(form, "btnColor").BackColor = Color.Blue;
                F<NumericUpDown>(form, "nudPenWidth").Value = 4;
                Click(form, "btnOK");
            };

            Assert.Equal(DialogResult.OK, Edit(line, form => { Assert.Equal(38, F<MMUpDown>(form, "nudX2").Pixels); answer(form); }));
            // Y1 10 mm becomes 38 px and X2 20 mm becomes 76 px.
            Assert.Equal(new Point(0, 38), line.StartPoint);
            Assert.Equal(new Point(76, 0), line.EndPoint);
            Assert.Equal(Color.Blue, line.Color);
            Assert.Equal(4, line.PenWidth);

            // The same answer runs, but with the points group disabled only colour and pen width
            // reach the free drawing.
            Assert.Equal(DialogResult.OK, Edit(polygon, form => { Assert.False(F<GroupBox>(form, "grpPoints").Enabled); answer(form); }));
            Assert.Equal(new[] { "Free drawing" }, seen);
            Assert.Equal(new[] { new Point(0, 0), new Point(10, 5) }, polygon.Points);
            Assert.Equal(4, polygon.PenWidth);
        }

        [Fact]
        public void TextEditor_WritesTextFontSizeColourAndAngle()
        {
            DrawText text = new DrawText(5, 5, "Text");
            string family = null;

            Assert.Equal(DialogResult.OK, Edit(text, form =>
            {
                Assert.Equal(12, F<SizeEditor>(form, "sizeEditor").SelectedSize);
                ComboBox fonts = F<ComboBox>(form, "cmbFont");
                // The last listed family is chosen, so the test does not depend on which fonts are
                // installed.
                family = (string)fonts.Items[fonts.Items.Count - 1];
                fonts.Text = family;
                F<TextBox>(form, "txtText").Text = "Price";
                F<SizeEditor>(form, "sizeEditor").SelectedSize = 18;
                // Letters typed after the size are dropped; an empty box keeps the listed size.
                TextBox size = Dialogs.Field<TextBox>(F<SizeEditor>(form, "sizeEditor"), "tbSize");
                size.Text = "18pt";
                // The box keeps only the digits typed before the letters.
                Assert.Equal("18", size.Text);
                size.Text = "";
                F<Button>(form, "btnColor").BackColor = Color.Green;
                F<NumericUpDown>(form, "nudAngle").Value = 10;
                Click(form, "btnOK");
            }));

            Assert.Equal("Price", text.Text);
            Assert.Equal(family, text.Font.FontFamily.Name);
            Assert.Equal(18f, text.Font.Size);
            Assert.Equal(Color.Green, text.Color);
            Assert.Equal(10f, text.Angle);
        }

        [Fact]
        public void BarCodeEditor_ShowsTheEncoderErrorAndKeepsNothing_ThenTakesValidData()
        {
            DrawBarCode barCode = new DrawBarCode(0, 0);
            Action<Form> ean13 = form =>
            {
                // Switching to EAN-13 while the data fits the current symbology makes OK fail with
                // the encoder's message, so the editor stays open.
                F<ComboBox>(form, "cmbSymbology").SelectedIndex = (int)Symbology.EAN13;
                F<MMUpDown>(form, "nudBarHeight").Value = 12;
                F<CheckBox>(form, "chkTextVisible").Checked = false;
                Click(form, "btnOK");
            };

            Assert.Equal(DialogResult.OK, Edit(barCode, ean13, form =>
            {
                // The failed OK wrote nothing back; the symbology is still Code 39.
                Assert.Equal(Symbology.Code39, barCode.Symbology);
                // Twelve digits, the data this test gives EAN-13.
                F<TextBox>(form, "txtData").Text = "400638133393";
                ean13(form);
            }));

            Assert.Equal(new[] { "Bar code", "Invalid data found in the barcode message.", "Bar code" }, seen);
            Assert.Equal(Symbology.EAN13, barCode.Symbology);
            Assert.Equal("400638133393", barCode.Data);
            Assert.Equal(12f, barCode.BarcodeHeight);
            Assert.False(barCode.TextVisible);
            // After OK the shape's size follows the newly encoded bar code.
            Assert.Equal(barCode.GetBarCode().Size, barCode.Rectangle.Size);
        }

        [Theory]
        [InlineData(96, 38)]
        [InlineData(300, 118)]
        public void MMUpDownPixels_TurnsTenMillimetresIntoPixelsAtTheDocumentsDpi_AndBack(double dpi, int pixels)
        {
            // SystemDPI is static and shared with other tests, so it is restored in finally.
            double saved = MeasureUnit.SystemDPI;
            try
            {
                MeasureUnit.SystemDPI = dpi;
                MMUpDown box = new MMUpDown();
                box.Value = 10;
                // 10 mm is 37.8 px at 96 dpi and 118.1 px at 300 dpi; both round to the expected
                // values, and setting Pixels back reads the same value.
                Assert.Equal(pixels, box.Pixels);
                box.Pixels = pixels;
                Assert.Equal(pixels, box.Pixels);
            }
            finally
            {
                MeasureUnit.SystemDPI = saved;
            }
        }
    }
}
