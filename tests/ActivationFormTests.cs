/*
 * Drives the activation form through its Add button, filling its controls by their private field
 * names and collecting the message boxes it shows. With every field filled, the request goes to
 * the service, which refuses, and the form reports no connection. With the server left empty, it
 * asks for all fields. Both cases leave the form cancelled.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ActivationFormTests
    {
        /// <summary>
        /// Clicks Add inside Dialogs.Run, which returns the messages shown during the click.
        /// </summary>
        private static List<string> Add(ActivationForm form)
        {
            return Dialogs.Run(() => Dialogs.Field<Button>(form, "btnAdd").PerformClick());
        }

        [Fact]
        public void AddWithEveryFieldSendsToTheServiceWhichRefuses()
        {
            using (ActivationForm form = new ActivationForm())
            {
                form.Show();
                // The machine id label is already filled once the form is shown.
                Assert.NotEqual(string.Empty, Dialogs.Field<Label>(form, "lblMachineId").Text);
                Dialogs.Field<ComboBox>(form, "cmbLanguage").SelectedIndex = 0;
                Dialogs.Field<TextBox>(form, "txtUsername").Text = "user";
                Dialogs.Field<TextBox>(form, "TxtServer").Text = "server";
                Dialogs.Field<TextBox>(form, "txtPassword").Text = "secret";

                List<string> messages = Add(form);

                // SetKey answers false, and the form reports that refusal as a connection failure.
                Assert.Equal(new[] { "You do not seem to be connected to internet. Please check connection" }, messages);
                Assert.True(form.IsCancelled);
            }
        }

        [Fact]
        public void AddWithAnEmptyFieldAsksForAllFields()
        {
            using (ActivationForm form = new ActivationForm())
            {
                form.Show();
                Dialogs.Field<ComboBox>(form, "cmbLanguage").SelectedIndex = 0;
                Dialogs.Field<TextBox>(form, "txtUsername").Text = "user";
                // TxtServer is left empty, which alone is enough for the form to ask for all
                // fields.
                Dialogs.Field<TextBox>(form, "txtPassword").Text = "secret";

                Assert.Equal(new[] { "Please fill all the fields" }, Add(form));
                Assert.True(form.IsCancelled);
            }
        }
    }
}
