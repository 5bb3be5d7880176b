/*
 * Checks that labels, editors and the properties dialog read data through ODBC. Each test gets its
 * own SQLite database in the temp folder, filled by the constructor with three rows of name and
 * code, and Dispose deletes it together with any PNG rendered from it. The print test drives the
 * designer through DesignerTests. It sets the connection in the properties dialog, binds a text
 * and a bar code with Bind, prints, and reads back both the PDF's words and its bar codes through
 * Ghostscript. The other tests cover the dialog's connection test, OdbcDataSource record reading,
 * and a text editor whose source cannot be opened.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvneRia.Controls;
using EvneRia.Core;
using EvneRia.Data;
using EvneRia.Objects;
using EvneRia.Objects.Editors;
using EvneRia.Printing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Labels filled from a SQLite file of the test's own, through the SQLite3 ODBC driver.
    /// </summary>
    public class DataBindingTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, and the GUID in "N" form gives each instance
        /// its own database file, so no test sees another's rows.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        private readonly string connectionString;

        public DataBindingTests()
        {
            connectionString = "Driver=SQLite3;Database=" + file;
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            {
                connection.Open();
                new OdbcCommand("CREATE TABLE items (name TEXT, code TEXT)", connection).ExecuteNonQuery();
                // The ? placeholders are positional, so the six values bind in order despite
                // sharing one parameter name: Apple/A100, Pear/P200, Plum/L300.
                OdbcCommand insert = new OdbcCommand("INSERT INTO items (name, code) VALUES (?, ?), (?, ?), (?, ?)", connection);
                foreach (string value in new[] { "Apple", "A100", "Pear", "P200", "Plum", "L300" })
                    insert.Parameters.AddWithValue("value", value);
                insert.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // File.Delete does nothing for an absent file, so tests that never rendered a PNG
            // still dispose without error.
            File.Delete(file);
            File.Delete(file + ".png");
        }

        /// <summary>
        /// Binds the shape in its editor; returns the fields offered.
        /// </summary>
        private static string[] Bind(DrawObject shape, string field)
        {
            // Stays null if the editor never shows a window the handler sees.
            string[] fields = null;
            IDrawObjectEditor editor = shape.GetEditor();
            editor.SetObject(shape);
            // The handler runs while the editor's modal dialog is open. It reads the combo's items
            // before typing the field, so the returned list is what the editor offered, and OK
            // then commits the binding.
            Dialogs.Run(() => editor.ShowDialog(), form =>
            {
                ComboBox list = Dialogs.Field<ComboBox>(form, "cmbDataField");
                fields = list.Items.Cast<object>().Select(item => item.ToString()).ToArray();
                list.Text = field;
                Dialogs.Field<Button>(form, "btnOK").PerformClick();
            });
            ((Form)editor).Dispose();
            return fields;
        }

        [Fact]
        public void Print_BoundTextAndBarCode_OneLabelPerRecordWithItsValues()
        {
            using (DesignerTests designer = new DesignerTests())
            {
                DocumentSpace space = designer.Start();
                Document document = DesignerTests.CurrentDocument(space);
                // The document gets the test database, a query over both columns and 8 copies.
                Dialogs.Run(() => DesignerTests.Click(space, "mProperties"), form =>
                {
                    Dialogs.Field<TextBox>(form, "txtConnectionString").Text = connectionString;
                    Dialogs.Field<TextBox>(form, "txtQuery").Text = "SELECT name, code FROM items";
                    Dialogs.Field<NumericUpDown>(form, "nudCopies").Value = 8;
                    Dialogs.Field<Button>(form, "btnOK").PerformClick();
                });
                DrawText text = new DrawText(10, 10, "Name");
                DrawBarCode barCode = new DrawBarCode(10, 40);
                System.Drawing.Rectangle rectangle = barCode.Rectangle;
                document.Items.Add(text);
                document.Items.Add(barCode);
                // An unbound text, expected once on every printed label.
                document.Items.Add(new DrawText(10, 150, "Fruit"));
                // An empty entry comes before the query's columns, in query order.
                Assert.Equal(new[] { "", "name", "code" }, Bind(text, "name"));
                Bind(barCode, "code");
                string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
                // Files already in the PDF folder under HOME are listed, so WaitForNewFile can
                // pick out the one this print makes.
                string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
                DocumentPrintEngine engine = null;

                Dialogs.Run(() => DesignerTests.Click(space, "mPrint"), form =>
                {
                    engine = (DocumentPrintEngine)form;
                    Dialogs.Field<Button>(form, "btnPrint").PerformClick();
                });

                // Three labels, one per row of items, with the copies set to 8 in the properties.
                Assert.Equal(3, engine.Count);
                string pdf = PrintingTests.WaitForNewFile(folder, before);
                // Sorted words make the check independent of layout. "Fruit" appears once per
                // label, and each label shows its row's name and code; the design text "Name" does
                // not appear.
                Assert.Equal(new[] { "A100", "Apple", "Fruit", "Fruit", "Fruit", "L300", "P200", "Pear", "Plum" }, Words(pdf));
                string png = file + ".png";
                // Renders the PDF as a 600 dpi grayscale PNG for the bar code decoder; WaitForExit
                // makes sure the file is complete before Decode reads it.
                Process.Start("gs", string.Format("-q -dNOPAUSE -dBATCH -r600 -sDEVICE=pnggray -sOutputFile=\"{0}\" \"{1}\"", png, pdf)).WaitForExit();
                Assert.Equal(new[] { "CODE-39:A100", "CODE-39:L300", "CODE-39:P200" }, BarCodes1DTests.Decode(png));
                // The rectangle was taken before binding. After printing, the shapes still hold
                // their design text, data and size, so no row's values are left in the document.
                Assert.Equal(new object[] { "Name", "CODE 39", rectangle }, new object[] { text.Text, barCode.Data, barCode.Rectangle });
            }
        }

        /// <summary>
        /// The printed words, sorted.
        /// </summary>
        private static string[] Words(string pdf)
        {
            // Shell execution is turned off because output can only be redirected that way;
            // txtwrite writes the PDF's text to standard output.
            ProcessStartInfo start = new ProcessStartInfo("gs", "-q -dNOPAUSE -dBATCH -sDEVICE=txtwrite -sOutputFile=- \"" + pdf + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process gs = Process.Start(start))
            {
                // Splitting on spaces and line breaks, then sorting, turns the page text into a
                // word list that does not depend on where the words sit.
                return gs.StandardOutput.ReadToEnd().Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).OrderBy(word => word).ToArray();
            }
        }

        /// <summary>
        /// OK keeps a data source only with a connection string.
        /// </summary>
        [Theory]
        [InlineData("", "Enter a connection string.")]
        [InlineData("Driver=NoSuchDriver", "Can't open lib 'NoSuchDriver'")]
        [InlineData("{0}", "Connection succeeded.")]
        public void PropertiesTest_ReportsTheConnectionOrItsError(string connection, string message)
        {
            // The document starts with a data source, so the empty case can show that OK removes
            // it.
            Document document = new Document("bound") { DataSource = new OdbcDataSource { ConnectionString = connectionString, Query = "SELECT name FROM items" } };
            List<string> seen;
            int ticks = 0;
            using (FrmDocumentPropertiesEditor frm = new FrmDocumentPropertiesEditor())
            {
                frm.Document = document;
                seen = Dialogs.Run(() => frm.ShowDialog(), form =>
                {
                    // The first call enters the connection; the later call, made after the Test
                    // result has been shown, presses OK.
                    if (ticks++ > 0)
                    {
                        Dialogs.Field<Button>(form, "btnOK").PerformClick();
                        return;
                    }
                    // string.Format turns "{0}" into the fixture's working connection string; the
                    // other two inputs have no placeholder and pass unchanged.
                    Dialogs.Field<TextBox>(form, "txtConnectionString").Text = string.Format(connection, connectionString);
                    // BeginInvoke queues the Test click so it runs after this handler returns,
                    // inside the dialog's own message loop.
                    form.BeginInvoke((Action)Dialogs.Field<Button>(form, "btnTest").PerformClick);
                });
            }

            // seen[1] is the second window text Dialogs.Run collected, the one shown by Test.
            Assert.Contains(message, seen[1]);
            // The data source is dropped exactly when the connection string is empty.
            Assert.Equal(connection.Length == 0, document.DataSource == null);
        }

        [Fact]
        public void GetValue_MissingFieldOrRecord_IsEmpty_EmptyConnectionStringCannotConnect()
        {
            OdbcDataSource source = new OdbcDataSource { ConnectionString = connectionString, Query = "SELECT name FROM items" };

            // The query selects only name, so asking for code gives "" rather than failing.
            Assert.Equal(new[] { "Apple", "" }, new[] { source.GetValue("name"), source.GetValue("code") });
            // Three moves pass the last of the three rows, after which name also reads as "".
            for (int i = 0; i < 3; i++)
                source.MoveNext();
            Assert.Equal("", source.GetValue("name"));
            // EndInitialize makes the first row current again.
            source.EndInitialize();
            Assert.Equal("Apple", source.GetValue("name"));
            Assert.False(new OdbcDataSource { ConnectionString = "" }.CanConnect());
        }

        [Fact]
        public void Editor_UnreadableDataSource_ShowsErrorOffersNoField()
        {
            // The editor finds its data source through DataBaseHelper.Document; here it names a
            // driver that cannot be loaded.
            DataBaseHelper.Document = new Document("bound") { DataSource = new OdbcDataSource { ConnectionString = "Driver=NoSuchDriver", Query = "SELECT 1" } };
            using (FrmTextEditor editor = new FrmTextEditor())
            {
                // SetObject shows exactly one window, whose text carries the driver's error.
                Assert.Contains("Can't open lib", Dialogs.Run(() => editor.SetObject(new DrawText())).Single());
                // Only the empty entry is offered when the query's columns cannot be read.
                Assert.Equal(new object[] { "" }, Dialogs.Field<ComboBox>(editor, "cmbDataField").Items.Cast<object>());
            }
        }
    }
}
