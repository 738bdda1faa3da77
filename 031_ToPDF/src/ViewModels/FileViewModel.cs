/*
 * Wraps a FileModel for display, mirroring its name, PDF name, extension, timestamp, application
 * type and status as two-way synchronized reactive properties. It adds a culture-formatted
 * timestamp string and a small shell icon, and forwards conversion and open-in-shell or Explorer
 * actions. Disposing releases the synchronized properties.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Windows.Media;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using ToPDF.Enums;
using ToPDF.Extentions;
using ToPDF.Models;

namespace ToPDF.ViewModels
{
    public class FileViewModel : IDisposable
    {
        /// <summary>
        /// Shared by all instances and keyed by extension, so the icon of the first file seen with
        /// an extension is reused for every later file with it.
        /// </summary>
        private static Dictionary<string, ImageSource> dicIcon = new Dictionary<string, ImageSource>();

        private FileModel model;
        public ReactiveProperty<string> FileName { get; set; }
        public ReactiveProperty<string> FileNamePDF { get; set; }
        public ReactiveProperty<string> Extention { get; set; }
        public ReactiveProperty<DateTime> LastWriteTime { get; set; }
        public ReactiveProperty<string> LastWriteTimeString { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<bool> IsSelected { get; set; } = new ReactiveProperty<bool>(initialValue: false, mode: ReactivePropertyMode.Default);

        public ReactiveProperty<ApplicationTypes> AppType { get; set; }
        public ReactiveProperty<StatusTypes> Status { get; set; }
        public ReactiveProperty<ImageSource> ImageSource { get; set; } = new ReactiveProperty<ImageSource>();
        private CompositeDisposable disposable { get; } = new CompositeDisposable();

        public FileViewModel(FileModel model)
        {
            this.model = model;
            this.FileName = this.model.ToReactivePropertyAsSynchronized(a => a.FileName).AddTo(this.disposable);
            this.FileNamePDF = this.model.ToReactivePropertyAsSynchronized(a => a.FileNamePdf).AddTo(this.disposable);
            this.Extention = this.model.ToReactivePropertyAsSynchronized(a => a.Extention).AddTo(this.disposable);

            this.LastWriteTime = this.model.ToReactivePropertyAsSynchronized(a => a.LastWriteTime).AddTo(this.disposable);
            // ReactiveProperty pushes its current value on subscribe, so the string is filled at
            // construction and then follows each timestamp change, formatted with the thread's
            // current culture.
            this.LastWriteTime.Subscribe(d =>
            {
                this.LastWriteTimeString.Value = this.LastWriteTime.Value.ToString(Thread.CurrentThread.CurrentCulture);
            });
            this.AppType = this.model.ToReactivePropertyAsSynchronized(a => a.AppType).AddTo(this.disposable);
            this.Status = this.model.ToReactivePropertyAsSynchronized(a => a.Status).AddTo(this.disposable);
            // Keys use the default case-sensitive comparison, so .PDF and .pdf get separate cache
            // entries.
            if (!dicIcon.ContainsKey(Extention.Value))
            {
                var iconClass = IconReader.GetFileIcon(
                    FileName.Value,
                    IconReader.IconSize.Small,
                    false);

                dicIcon.Add(Extention.Value, iconClass.ToImageSource());

            }
            this.ImageSource.Value = dicIcon[Extention.Value];
        }

        /// <summary>
        /// Conversion is delegated to the model, which receives the shared AppManager instance.
        /// </summary>
        public void ToPdf(AppManager app, ArgInputModel input, ArgOutputModel output)
        {
            this.model.ToPdf(app, input, output);
        }

        public void OpenFile()
        {
            // Starting a file path hands it to the shell, which opens it in the associated
            // application.
            System.Diagnostics.Process.Start(FileName.Value);
        }

        public void OpenExplorerFile()
        {
            // /select, opens the containing folder with the file highlighted; the quotes keep
            // paths with spaces together.
            System.Diagnostics.Process.Start("EXPLORER.EXE", string.Format("/select,\"{0}\"", FileName.Value));
        }

        public void OpenPdfFile()
        {
            System.Diagnostics.Process.Start(FileNamePDF.Value);
        }

        public void OpenExplorerPdfFile()
        {
            System.Diagnostics.Process.Start("EXPLORER.EXE", string.Format("/select,\"{0}\"", FileNamePDF.Value));
        }

        public void Dispose()
        {
            this.disposable.Dispose();
        }


    }
}
