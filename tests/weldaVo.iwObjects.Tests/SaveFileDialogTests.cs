/*
 * Checks that the save dialog wrapper shows a modal dialog and returns Cancel once it is closed
 * without a choice. The dialog runs on its own thread, where a WinForms timer closes the first
 * open form after half a second, while the test thread waits for the result and for any exception
 * captured there.
 */
using System.Threading;
using System.Windows.Forms;
using weldaVo.iwObjects;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    [Collection("process state")]
    public class SaveFileDialogTests
    {
        [Fact]
        public void ShowDialog_OpensAndReturnsCancelWhenClosed()
        {
            DialogResult result = DialogResult.None;
            System.Exception error = null;
            var thread = new Thread(() =>
            {
              try
              {
                var dialog = new WSaveFileDialog { Filter = "Text|*.txt", DefaultExt = "txt" };
                {
                    // The dialog is closed again as soon as it is up.
                    var timer = new System.Windows.Forms.Timer { Interval = 500 };
                    timer.Tick += (s, e) =>
                    {
                        timer.Stop();
                        foreach (Form form in Application.OpenForms)
                        {
                            form.Close();
                            break;
                        }
                    };
                    timer.Start();
                    result = dialog.ShowDialog(null);
                    dialog.Dispose();
                }
              }
              catch (System.Exception e)
              {
                  error = e;
              }
            });
            // WinForms dialogs need a single-threaded apartment, and the apartment has to be set
            // before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            // The thirty-second bound makes a dialog that never closes fail the test instead of
            // hanging it.
            Assert.True(thread.Join(30000));
            Assert.Null(error);
            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
