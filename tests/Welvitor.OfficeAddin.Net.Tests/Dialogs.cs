using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Welvitor.OfficeAddin.Net.Tests
{
    /// <summary>
    /// Answers the modal windows the add-in opens on the test's thread (message boxes, dialogs) as a
    /// user would, and records what they said.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly Func<Form, DialogResult> answer;

        public Dialogs(Func<Form, DialogResult> answer = null)
        {
            this.answer = answer ?? (f => DialogResult.OK);
            timer.Tick += (s, e) => AnswerOpenDialogs();
            timer.Start();
        }

        public List<string> Shown { get; } = new List<string>();

        public List<Form> Forms { get; } = new List<Form>();

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }

        private void AnswerOpenDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                if (Forms.Contains(form))
                    continue;
                Forms.Add(form);
                Shown.Add(form.GetType().Name + ": " + TextOf(form));
                DialogResult result = answer(form);
                if (result == DialogResult.None)
                    continue;
                form.DialogResult = result;
                form.Close();
            }
        }

        /// <summary>The window's caption and its message (a message box draws its text; it is read from its field).</summary>
        private static string TextOf(Form form)
        {
            var texts = new List<string> { form.Text };
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(string))
                    texts.Add(field.GetValue(form) as string);
            }
            return string.Join(" | ", texts.Where(t => !string.IsNullOrEmpty(t)));
        }
    }
}
