/*
 * Checks the document properties dialog, the registry entries written for DocumentSpace, and the
 * Help menu. Edit fills every field of the properties dialog with fixed values and presses the
 * named button, so the OK and Cancel tests send the same input and differ only in the button. The
 * OK tests check that each value reaches the document, that typed digits are kept and that the
 * document becomes dirty; the Cancel test checks that nothing changes.
 */
using System.Windows.Forms;
using EvneRia.Controls;
using EvneRia.Core;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class DesignerDialogsTests
    {
        /// <summary>
        /// Runs the dialog modally on the document and returns the result it closed with.
        /// </summary>
        private static DialogResult Edit(Document document, string button)
        {
            // Stays None unless ShowDialog returns.
            DialogResult result = DialogResult.None;
            using (FrmDocumentPropertiesEditor frm = new FrmDocumentPropertiesEditor())
            {
                frm.Document = document;
                // The assignment sits inside the action because ShowDialog blocks until the
                // handler's button press closes the dialog.
                Dialogs.Run(() => result = frm.ShowDialog(), form =>
                {
                    Dialogs.Field<TextBox>(form, "txtName").Text = "Sheet A";
                    Dialogs.Field<NumericUpDown>(form, "nudWidth").Value = 70;
                    Dialogs.Field<NumericUpDown>(form, "nudHeight").Value = 36;
                    Dialogs.Field<NumericUpDown>(form, "nudMarginTop").Value = 4.5m;
                    Dialogs.Field<NumericUpDown>(form, "nudMarginLeft").Value = 3;
                    Dialogs.Field<NumericUpDown>(form, "nudRowSpace").Value = 2;
                    Dialogs.Field<NumericUpDown>(form, "nudColSpace").Value = 2.5m;
                    Dialogs.Field<NumericUpDown>(form, "nudColumns").Value = 3;
                    Dialogs.Field<NumericUpDown>(form, "nudCopies").Value = 2;
                    Dialogs.Field<CheckBox>(form, "chkMultipage").Checked = true;
                    Dialogs.Field<CheckBox>(form, "chkCutOff").Checked = true;
                    Dialogs.Field<ComboBox>(form, "cmbDuplex").SelectedItem = "Vertical";
                    Dialogs.Field<Button>(form, button).PerformClick();
                });
            }
            return result;
        }

        [Fact]
        public void PropertiesOkWritesTheEnteredValuesIntoTheDocument()
        {
            Document document = new Document();

            Assert.Equal(DialogResult.OK, Edit(document, "btnOK"));

            Assert.Equal("Sheet A", document.Name);
            Assert.Equal(70, document.Width);
            Assert.Equal(36, document.Height);
            // The dialog's decimal values arrive as floats, for example 4.5m as 4.5f.
            Assert.Equal(4.5f, document.MarginTop);
            Assert.Equal(3f, document.MarginLeft);
            Assert.Equal(2f, document.RowSpace);
            Assert.Equal(2.5f, document.ColSpace);
            Assert.Equal(3, document.PrintColumns);
            Assert.Equal(2, document.PrintCopies);
            Assert.True(document.Multipage);
            Assert.True(document.CutOff);
            Assert.Equal("Vertical", document.Duplex);
            // OK marks the document changed.
            Assert.True(document.IsDirty);
        }

        [Fact]
        public void PropertiesOkKeepsTheNumbersTyped()
        {
            Document document = new Document();

            using (FrmDocumentPropertiesEditor frm = new FrmDocumentPropertiesEditor())
            {
                frm.Document = document;
                Dialogs.Run(() => frm.ShowDialog(), form =>
                {
                    // A single digit typed over 0, and a width typed again after the field was validated.
                    Dialogs.Field<NumericUpDown>(form, "nudCopies").Text = "7";
                    NumericUpDown width = Dialogs.Field<NumericUpDown>(form, "nudWidth");
                    // Reading Value checks that this first entry was taken; the second entry below
                    // is never read back before OK, yet it must still reach the document.
                    width.Text = "60";
                    Assert.Equal(60, width.Value);
                    width.Text = "7";
                    Dialogs.Field<Button>(form, "btnOK").PerformClick();
                });
            }

            Assert.Equal(7, document.PrintCopies);
            Assert.Equal(7, document.Width);
        }

        [Fact]
        public void PropertiesCancelLeavesTheDocumentUnchanged()
        {
            Document document = new Document("Shelf");
            document.MarginTop = 1.5f;
            // The dirty flag is cleared after setting the margin, so the last assertion shows that
            // Cancel itself does not mark the document.
            document.SetDirtyFlag(false);

            Assert.Equal(DialogResult.Cancel, Edit(document, "btnCancel"));

            Assert.Equal("Shelf", document.Name);
            // 50 is the width a new Document has; Edit would have set 70.
            Assert.Equal(50, document.Width);
            Assert.Equal(1.5f, document.MarginTop);
            Assert.Equal(0, document.PrintColumns);
            Assert.False(document.Multipage);
            Assert.Null(document.Duplex);
            Assert.False(document.IsDirty);
        }

        [Fact]
        public void RegisterWritesTheControlKeysAndUnRegisterRemovesThem()
        {
            // The class key is CLSID followed by the type's GUID in braced "B" form.
            string classKey = @"CLSID\" + typeof(DocumentSpace).GUID.ToString("B");

            // Register writes its keys under HKEY_CLASSES_ROOT, which the test reads back
            // directly.
            DocumentSpace.Register(typeof(DocumentSpace));
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(classKey))
            {
                Assert.NotNull(key.OpenSubKey("Control"));
                Assert.Equal("131457", key.OpenSubKey("MiscStatus").GetValue(""));
                Assert.Equal("1.0", key.OpenSubKey("Version").GetValue(""));
            }
            DocumentSpace.UnRegister(typeof(DocumentSpace));

            // UnRegister removes the whole class key, not just its subkeys.
            Assert.Null(Registry.ClassesRoot.OpenSubKey(classKey));
        }

        [Fact]
        public void HelpAndAboutOpenFromTheHelpMenu()
        {
            using (Form main = new Form())
            {
                // The space is hosted on a shown form so its menu items can be clicked.
                DocumentSpace space = new DocumentSpace();
                main.Controls.Add(space);
                main.Show();
                Form help = null;

                // The help menu item opens exactly one window with this title; the handler keeps
                // it and presses its accept button.
                Assert.Equal(new[] { "Label Designer Help" }, Dialogs.Run(() => Dialogs.Field<ToolStripMenuItem>(space, "mDesignerHelp").PerformClick(), form =>
                {
                    help = form;
                    form.AcceptButton.PerformClick();
                }));
                // The menu disposes the help box only when it closes with Yes.
                Assert.True(help.IsDisposed);
                // About opens exactly one window, with the given title.
                Assert.Equal(new[] { "About Label Designer" }, Dialogs.Run(() => Dialogs.Field<ToolStripMenuItem>(space, "mAbout").PerformClick()));
            }
        }
    }
}
