/*
 * Dialog that runs Word document processing off the UI thread and shows its progress. Showing the
 * form starts the BackgroundWorker, whose DoWork calls DocumentHandler.DocumentProcessing; the
 * handler is given this form. Progress reports move the bar, and SetText updates the label from
 * any thread. When the worker ends, its error or cancel state becomes the DialogResult and the
 * form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NetOffice.WordApi;
using Application = NetOffice.WordApi.Application;
using Welvitor.OfficeAddin.Processing.Word;

namespace Welvitor.OfficeAddin.Processing.UI
{
    /// <summary>
    /// Runs DocumentHandler on a background worker while showing its progress; Cancel stops it at the
    /// next item. The dialog result is OK when done, Cancel when cancelled, Abort when it failed.
    /// </summary>
    public class ProgressForm : Form
    {
        private readonly DocumentHandler _documentHandler;
        private readonly Label _label = new Label { Dock = DockStyle.Top, Height = 24, Name = "label" };
        private readonly ProgressBar _progressBar = new ProgressBar { Dock = DockStyle.Top, Minimum = 0, Maximum = 100, Name = "progressBar" };

        public ProgressForm(bool convertHeadingsToBookmarks, bool detectActiveElements, Document document, string xmlPath, Application wordApplication)
        {
            Text = strings.PPDlg_Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = ControlBox = false;
            ClientSize = new Size(400, 100);
            var cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, Name = "buttonCancel" };
            // Cancel only raises the worker's pending flag; the work stops wherever the handler
            // checks that flag.
            cancel.Click += (s, e) => BgWorker.CancelAsync();
            Controls.Add(cancel);
            Controls.Add(_progressBar);
            Controls.Add(_label);

            BgWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            // The worker reports Cancelled only if e.Cancel is set, so the pending flag is copied
            // after processing returns; a click that came too late to stop the work still ends as
            // Cancel.
            BgWorker.DoWork += (s, e) => { _documentHandler.DocumentProcessing(); e.Cancel = BgWorker.CancellationPending; };
            // ProgressBar throws outside Minimum to Maximum, so the percentage is clamped; 130
            // shows 100 and -5 shows 0.
            BgWorker.ProgressChanged += (s, e) => _progressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            BgWorker.RunWorkerCompleted += (s, e) =>
            {
                // An exception from DoWork outranks cancellation, so the order is Abort, then
                // Cancel, then OK.
                DialogResult = e.Error != null ? DialogResult.Abort : e.Cancelled ? DialogResult.Cancel : DialogResult.OK;
                Close();
            };
            // The DoWork lambda reads _documentHandler when the worker runs, not when it is
            // registered, so creating it last still leaves it set in time.
            _documentHandler = new DocumentHandler(convertHeadingsToBookmarks, detectActiveElements, document, xmlPath, wordApplication, this);
        }

        public BackgroundWorker BgWorker { get; private set; }

        public void SetText(string text)
        {
            // BeginInvoke posts the change to the label's thread without waiting, so a
            // worker-thread caller is not blocked.
            if (_label.InvokeRequired)
                _label.BeginInvoke(new Action(() => _label.Text = text));
            else
                _label.Text = text;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Work starts only once the form is visible, so the completion handler's DialogResult
            // and Close act on a shown form.
            BgWorker.RunWorkerAsync();
        }
    }
}
