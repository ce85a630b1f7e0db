/*
 * Lets a test answer the modal windows the program opens by title, without a person at the
 * keyboard. The constructor starts a Windows Forms timer whose ticks scan the open forms. A
 * visible modal form whose title has an answer registered through Answer is recorded in Seen and
 * handed to that answer once. Because the timer ticks on the UI thread's message loop, answers
 * only run while messages are pumped, for example inside ShowDialog or Application.DoEvents. Field
 * and Call read private fields and call private methods of the program's forms.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace PictureItPostageDesigner.Tests
{
    // Answers the modal windows that the program opens while a test drives it, as a person would:
    // whenever a window with a given title is open, its answer runs on it once.
    internal sealed class DialogAnswerer : IDisposable
    {
        private readonly Timer _timer = new Timer();
        private readonly Dictionary<string, Action<Form>> _answers = new Dictionary<string, Action<Form>>();
        private readonly HashSet<Form> _answered = new HashSet<Form>();

        // The titles of the windows answered, and the text of each message box, in order.
        public readonly List<string> Seen = new List<string>();

        public DialogAnswerer()
        {
            _timer.Interval = 50;
            _timer.Tick += new EventHandler(_Tick);
            _timer.Start();
        }

        public void Answer(string title, Action<Form> answer)
        {
            // Registering the same title again replaces the earlier answer.
            _answers[title] = answer;
        }

        public static Action<Form> With(DialogResult dialogResult)
        {
            // Setting DialogResult on a form shown modally closes it and makes ShowDialog return
            // that value.
            return delegate(Form form) { form.DialogResult = dialogResult; };
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string name, params object[] arguments)
        {
            try
            {
                return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the exception thrown inside the method, so Assert.Throws sees its real
                // type instead of the reflection wrapper.
                throw e.InnerException;
            }
        }

        private void _Tick(object sender, EventArgs e)
        {
            // Copies the open forms first, because an answer that closes a form changes
            // Application.OpenForms during the loop.
            foreach (Form form in new List<Form>(_OpenForms()))
            {
                Action<Form> answer;
                if (form.Visible && form.Modal && !_answered.Contains(form) && _answers.TryGetValue(form.Text, out answer))
                {
                    // Marked before answering, so a form that stays open for a few more ticks
                    // after its answer is not answered twice.
                    _answered.Add(form);
                    // Only forms that have a private msgbox_text field add their message to the
                    // title, giving entries such as "Update: A newer version ...".
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Seen.Add(message == null ? form.Text : form.Text + ": " + message.GetValue(form));
                    answer(form);
                }
            }
        }

        private static IEnumerable<Form> _OpenForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }

        public void Dispose()
        {
            // Disposing the timer stops the ticks, so no answers run after the test ends.
            _timer.Dispose();
        }
    }
}
