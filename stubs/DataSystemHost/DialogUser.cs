// Stand-in for the user in front of the data system: answers the modal dialogs the plug-ins open,
// printing what each shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DataSystemHost
{
    /// <summary>
    /// Watches the program's open forms from a timer of the UI thread (it runs inside the modal
    /// loops of the dialogs too). A new dialog is printed with its controls; a message box is
    /// printed and closed; a dialog first gets the clicks queued for it by the button text (e.g.
    /// "Check Availability"), then its OK (accept) button, else it is closed.
    /// </summary>
    internal sealed class DialogUser : IDisposable
    {
        private readonly Timer m_Timer = new Timer { Interval = 300 };
        private readonly HashSet<Form> m_Seen = new HashSet<Form>();
        private readonly Dictionary<Form, int> m_Accepted = new Dictionary<Form, int>();
        private readonly Dictionary<string, Queue<string>> m_Clicks = new Dictionary<string, Queue<string>>();
        private readonly Action<string> m_Print;
        private readonly Form m_Owner;
        private bool m_Busy;

        /// <param name="owner">The host's own window, which is never answered.</param>
        public DialogUser(Form owner, Action<string> print)
        {
            m_Owner = owner;
            m_Print = print;
            m_Timer.Tick += OnTick;
            m_Timer.Start();
        }

        /// <summary>Before accepting a dialog of this type, clicks its buttons with these texts, in order.</summary>
        public void ClickFirst(string dialogTypeName, params string[] buttonTexts)
        {
            m_Clicks[dialogTypeName] = new Queue<string>(buttonTexts);
        }

        /// <summary>Called before a dialog's buttons are pressed, with the dialog (e.g. to edit a field).</summary>
        public Action<Form> Edit { get; set; }

        private void OnTick(object sender, EventArgs e)
        {
            if (m_Busy)
            {
                return;
            }
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != m_Owner && f.Visible && !f.IsDisposed);
            if (form == null)
            {
                return;
            }
            m_Busy = true;
            try
            {
                Answer(form);
            }
            catch (Exception exception)
            {
                m_Print("dialog user: " + exception.Message);
            }
            finally
            {
                m_Busy = false;
            }
        }

        private void Answer(Form form)
        {
            bool isMessageBox = form.GetType().Name.Contains("MessageBox");
            if (m_Seen.Add(form))
            {
                m_Print(string.Format("dialog \"{0}\" ({1}){2}", form.Text, form.GetType().Name, isMessageBox ? ": " + Texts(form, true) : ""));
                if (!isMessageBox)
                {
                    m_Print("  shows: " + Texts(form, false));
                    if (Edit != null)
                    {
                        Edit(form);
                    }
                }
            }

            Queue<string> clicks;
            if (!isMessageBox && m_Clicks.TryGetValue(form.GetType().Name, out clicks) && clicks.Count > 0)
            {
                string text = clicks.Dequeue();
                Button button = Controls(form).OfType<Button>().FirstOrDefault(b => b.Text == text && b.Visible);
                m_Print(string.Format("  clicks \"{0}\"{1}", text, button == null ? " (no such button)" : ""));
                if (button != null)
                {
                    // After this tick: the click may open a modal dialog, which this user answers too.
                    form.BeginInvoke(new Action(button.PerformClick));
                }
                return;
            }

            var accept = form.AcceptButton as Button ?? Controls(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK || b.Text == "OK" || b.Text == "&OK");
            if (accept != null && accept.Enabled)
            {
                int attempts;
                m_Accepted.TryGetValue(form, out attempts);
                m_Accepted[form] = attempts + 1;
                if (attempts > 0)
                {
                    // OK did not close it (the dialog refused the input): cancel it, as a user would.
                    var cancel = form.CancelButton as Button ?? Controls(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Cancel || b.Text == "Cancel");
                    m_Print(string.Format("  \"{0}\" stays open after \"{1}\"; cancels it", form.Text, accept.Text));
                    if (attempts > 1 || cancel == null)
                    {
                        form.AutoValidate = AutoValidate.Disable;
                        form.BeginInvoke(new Action(() => { form.DialogResult = DialogResult.Cancel; form.Close(); }));
                    }
                    else
                    {
                        cancel.CausesValidation = false;
                        form.BeginInvoke(new Action(cancel.PerformClick));
                    }
                    return;
                }
                m_Print(string.Format("  clicks \"{0}\" of \"{1}\"", accept.Text, form.Text));
                form.BeginInvoke(new Action(accept.PerformClick));
            }
            else
            {
                m_Print(string.Format("  closes \"{0}\"", form.Text));
                form.BeginInvoke(new Action(form.Close));
            }
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in Controls(control))
                {
                    yield return child;
                }
            }
        }

        /// <summary>The texts of the dialog's labels and buttons, and the items of its lists.</summary>
        private static string Texts(Form form, bool labelsOnly)
        {
            var texts = new List<string>();
            // Mono's message box draws its text itself.
            var messageText = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (messageText != null)
            {
                texts.Add(((string)messageText.GetValue(form) ?? "").Replace(Environment.NewLine, " ").Replace("\n", " "));
            }
            foreach (Control control in Controls(form).Where(c => c.Visible))
            {
                var combo = control as ComboBox;
                if (combo != null)
                {
                    texts.Add(string.Format("{0} [{1}]", control.Name, string.Join(" | ", combo.Items.Cast<object>().Select(i => combo.GetItemText(i)))));
                }
                else if ((control is Label || (!labelsOnly && (control is ButtonBase || control is TextBox || control is GroupBox))) && !string.IsNullOrWhiteSpace(control.Text))
                {
                    texts.Add(control.Text.Replace(Environment.NewLine, " ").Replace("\n", " "));
                }
            }
            return string.Join("; ", texts);
        }

        public void Dispose()
        {
            m_Timer.Dispose();
        }
    }
}
