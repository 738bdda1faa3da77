/*
 * Runs the main list window of a converter that turns listed documents and images into PDFs. Files
 * enter Items through a file dialog, a folder picker or AddFolder and AddFiles, and the per-file
 * commands act on the rows whose IsSelected is set. The constructor derives most command
 * enablement from IsExecuting, IsAnyItems and folder validation. ToPdfCommand takes a snapshot of
 * the input and output settings, then converts on a pool thread, grouped by application type, and
 * reports progress through ProgressValue, the taskbar and StatusLabel. A cancellation source
 * shared through a closure is rebuilt after each run so AbortToPdfCommand can stop the next one
 * too.
 */
using Reactive.Bindings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows;
using ToPDF.Enums;
using ToPDF.Models;
using ToPDF.ViewModels.Base;
using ToPDF.Views;

namespace ToPDF.ViewModels
{
	public class FileListViewModel : ViewModelBase
	{
		/// <summary>
		/// Closed through its dispatcher after a successful FinishOnComplete run, so it must be set
		/// before such a run ends; it is also the About dialog's owner.
		/// </summary>
		public Window Window { get; set; }

		/// <summary>
		/// These initial command instances are replaced in the constructor by commands whose
		/// enablement follows reactive state; only AboutCommand keeps its initializer.
		/// </summary>
		public ReactiveCommand AddFilesCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand AddFolderCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand ClearFilesCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand OpenFilesCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand OpenExplorerFilesCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand CopyPathFilesCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand OpenPdfFilesCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand OpenExplorerPdfFilesCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand CopyPathPdfFilesCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand ClearAllFilesCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand ToPdfCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand AbortToPdfCommand { get; set; } = new ReactiveCommand();

		public ReactiveCommand AboutCommand { get; set; } = new ReactiveCommand();

		public ReactiveCollection<FileViewModel> Items { get; set; } = new ReactiveCollection<FileViewModel>();

		/// <summary>
		/// Kept equal to Items.Count by the CollectionChanged handler; feeds the status text and
		/// the counts in the completion messages.
		/// </summary>
		public ReactiveProperty<int> ItemCount = new ReactiveProperty<int>();

		/// <summary>
		/// Starts false to match the empty list and is then set only by the CollectionChanged
		/// handler.
		/// </summary>
		public ReactiveProperty<bool> IsAnyItems { get; set; } = new ReactiveProperty<bool>(false);

		public ReactiveProperty<bool> IsEmptyItems { get; set; } = new ReactiveProperty<bool>(true);

		/// <summary>
		/// Each input and output setting starts from the stored application settings, and the
		/// subscriptions at the end of the constructor copy every change back.
		/// </summary>
		public ReactiveProperty<string> InputPreFix { get; set; } = new ReactiveProperty<string>(Properties.Settings.Default.InputPreFix);

		public ReactiveProperty<string> InputPostFix { get; set; } = new ReactiveProperty<string>(Properties.Settings.Default.InputPostFix);

		public ReactiveProperty<InputFolderEnum> InputTo { get; set; } = new ReactiveProperty<InputFolderEnum>(Properties.Settings.Default.InputTo);

		public ReactiveProperty<string> InputFolderName { get; set; } = new ReactiveProperty<string>(Properties.Settings.Default.InputFolderName);

		public ReactiveProperty<bool> IsInputToSpecified { get; set; } = new ReactiveProperty<bool>();

		public ReactiveCommand SelectInputFolderCommand { get; set; } = new ReactiveCommand();

		public ReactiveProperty<string> OutputPreFix { get; set; } = new ReactiveProperty<string>(Properties.Settings.Default.OutputPreFix);

		public ReactiveProperty<string> OutputPostFix { get; set; } = new ReactiveProperty<string>(Properties.Settings.Default.OutputPostFix);

		public ReactiveProperty<OutputFolderEnum> OutputTo { get; set; } = new ReactiveProperty<OutputFolderEnum>(Properties.Settings.Default.OutputTo);

		public ReactiveProperty<string> OutputFolderName { get; set; } = new ReactiveProperty<string>(Properties.Settings.Default.OutputFolderName);

		public ReactiveProperty<bool> IsOutputToSpecified { get; set; } = new ReactiveProperty<bool>();

		public ReactiveCommand SelectOutputFolderCommand { get; set; } = new ReactiveCommand();

		public ReactiveProperty<bool> IsExecuting { get; set; } = new ReactiveProperty<bool>(false);

		public ReactiveProperty<bool> IsCanceling { get; set; } = new ReactiveProperty<bool>(false);

		public ReactiveProperty<bool> IsNormal { get; set; } = new ReactiveProperty<bool>();

		public ReactiveProperty<int> ProgressMin { get; set; } = new ReactiveProperty<int>();

		public ReactiveProperty<int> ProgressMax { get; set; } = new ReactiveProperty<int>();

		public ReactiveProperty<int> ProgressValue { get; set; } = new ReactiveProperty<int>();

		public ReactiveProperty<string> StatusLabel { get; set; } = new ReactiveProperty<string>("");

		/// <summary>
		/// Builds a new array on each read, so callers can remove the returned items from Items
		/// while looping over them.
		/// </summary>
		public FileViewModel[] SelectedItems
		{
			get
			{
				return Items.Where(a => a.IsSelected.Value).ToArray();
			}
		}

		public bool FinishOnComplete { get; set; }

		public FileListViewModel()
		{
			// Replaces the initializer instance, so anything bound to IsNormal must bind after
			// construction; it is true exactly while no conversion runs.
			IsNormal = IsExecuting.Select(a => !a).ToReactiveProperty();

			AddFilesCommand = IsNormal.ToReactiveCommand();
			AddFilesCommand.Subscribe(() =>
			{
				List<string> exts = new List<string>();
				// With TargetFiles holding ".docx" and ".xlsx", this entry becomes "Supported All
				// Files|*.docx;*.xlsx"; being first, it is the dialog's default filter.
				exts.Add($"Supported All Files|{string.Join(";", FileModel.TargetFiles.Select(a => $"*{a}").ToArray())}");
				exts.Add($"Excel Files|{string.Join(";", FileModel.ExcelFiles.Select(a => $"*{a}").ToArray())}");
				exts.Add($"Word Files|{string.Join(";", FileModel.WordFiles.Select(a => $"*{a}").ToArray())}");
				exts.Add($"PowerPoint Files|{string.Join(";", FileModel.PowerPointFiles.Select(a => $"*{a}").ToArray())}");
				exts.Add($"Outlook Files|{string.Join(";", FileModel.OutlookFiles.Select(a => $"*{a}").ToArray())}");
				exts.Add($"Visio Files|{string.Join(";", FileModel.VisioFiles.Select(a => $"*{a}").ToArray())}");
				exts.Add($"MS Project Files|{string.Join(";", FileModel.MsProjectFiles.Select(a => $"*{a}").ToArray())}");
				exts.Add($"Image Files|{string.Join(";", FileModel.ImageFiles.Select(a => $"*{a}").ToArray())}");
				exts.Add("All Files|*.*");

				var dialog = new Microsoft.Win32.OpenFileDialog()
				{
					Multiselect = true,
					Filter = string.Join("|", exts.ToArray()),
				};
				var result = dialog.ShowDialog();
				// ShowDialog returns a nullable bool that is false or null when the user cancels,
				// so only an explicit true adds files.
				if (result.HasValue && result.Value == true)
				{
					// Unlike AddFiles, this does not check extensions, so the "All Files" entry
					// lets any file into the list.
					Items.AddRangeOnScheduler(dialog.FileNames.Select(a => new FileModel(a)).Select(a => new FileViewModel(a)));
				}
			});

			AddFolderCommand = IsNormal.ToReactiveCommand();
			AddFolderCommand.Subscribe(() =>
			{
				var dialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
				dialog.IsFolderPicker = true;
				if (dialog.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
				{
					var result = dialog.FileName;
					AddFolder(result);
				}

			});

			// Removing rows needs both an idle state and a non-empty list; the same condition
			// gates the other per-selection commands below.
			ClearFilesCommand = IsNormal.CombineLatest(IsAnyItems, (a, b) => a && b).ToReactiveCommand();
			ClearFilesCommand.Subscribe(() =>
			{
				SelectedItems.ToList().ForEach(a => Items.Remove(a));
			});

			OpenFilesCommand = IsNormal.CombineLatest(IsAnyItems, (a, b) => a && b).ToReactiveCommand();
			OpenFilesCommand.Subscribe(() =>
			{
				try
				{
					// An exception from one file stops the remaining files in the selection and
					// shows a single message.
					SelectedItems.ToList().ForEach(a => a.OpenFile());
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "ToPDF", MessageBoxButton.OK, MessageBoxImage.Error);
				}
			});

			OpenExplorerFilesCommand = IsNormal.CombineLatest(IsAnyItems, (a, b) => a && b).ToReactiveCommand();
			OpenExplorerFilesCommand.Subscribe(() =>
			{
				try
				{
					SelectedItems.ToList().ForEach(a => a.OpenExplorerFile());
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "ToPDF", MessageBoxButton.OK, MessageBoxImage.Error);
				}
			});

			OpenPdfFilesCommand = IsNormal.CombineLatest(IsAnyItems, (a, b) => a && b).ToReactiveCommand();
			OpenPdfFilesCommand.Subscribe(() =>
			{
				try
				{
					// Only rows whose conversion completed have a PDF to open; other selected rows
					// are skipped silently.
					SelectedItems.Where(a => a.Status.Value == StatusTypes.Complete).ToList().ForEach(a => a.OpenPdfFile());
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "ToPDF", MessageBoxButton.OK, MessageBoxImage.Error);
				}
			});

			OpenExplorerPdfFilesCommand = IsNormal.CombineLatest(IsAnyItems, (a, b) => a && b).ToReactiveCommand();
			OpenExplorerPdfFilesCommand.Subscribe(() =>
			{
				try
				{
					SelectedItems.Where(a => a.Status.Value == StatusTypes.Complete).ToList().ForEach(a => a.OpenExplorerPdfFile());
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "ToPDF", MessageBoxButton.OK, MessageBoxImage.Error);
				}
			});

			CopyPathFilesCommand = IsNormal.CombineLatest(IsAnyItems, (a, b) => a && b).ToReactiveCommand();
			CopyPathFilesCommand.Subscribe(() =>
			{
				// Copies source paths of completed rows only, one per line separated by CRLF.
				Clipboard.SetText(string.Join("\r\n", SelectedItems.Where(a => a.Status.Value == StatusTypes.Complete).Select(a => a.FileName.Value)));
			});

			CopyPathPdfFilesCommand = IsNormal.CombineLatest(IsAnyItems, (a, b) => a && b).ToReactiveCommand();
			CopyPathPdfFilesCommand.Subscribe(() =>
			{
				Clipboard.SetText(string.Join("\r\n", SelectedItems.Where(a => a.Status.Value == StatusTypes.Complete).Select(a => a.FileNamePDF.Value)));
			});

			ClearAllFilesCommand = IsNormal.CombineLatest(IsAnyItems, (a, b) => a && b).ToReactiveCommand();
			ClearAllFilesCommand.Subscribe(() =>
			{
				Items.ClearOnScheduler();
			});

			// IsAnyItems and ItemCount are refreshed on every add, remove or clear, which
			// re-evaluates every command gated on them.
			Items.CollectionChanged += (s, e) =>
			{
				IsAnyItems.Value = Items.Any();
				ItemCount.Value = Items.Count();
			};

			IsEmptyItems = IsAnyItems.Select(a => !a).ToReactiveProperty();

			IsOutputToSpecified = OutputTo.Select(a => a == OutputFolderEnum.SpecifiedFolder).ToReactiveProperty();

			// The validator below reads IsOutputToSpecified rather than the folder name, so
			// switching the mode must re-run it; an empty name is an error only while
			// SpecifiedFolder is chosen.
			IsOutputToSpecified.Subscribe(_ =>
			{
				OutputFolderName.ForceValidate();
			});

			OutputFolderName.SetValidateNotifyError(a =>
			{
				return string.IsNullOrEmpty(a) && IsOutputToSpecified.Value ? Properties.Resources.FileViewModel_ErrorFolderIsEmpty : null;
			});

			// Browsing for an output folder is enabled only in SpecifiedFolder mode.
			SelectOutputFolderCommand = IsOutputToSpecified.ToReactiveCommand();
			SelectOutputFolderCommand.Subscribe(() =>
			{
				var dialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
				dialog.IsFolderPicker = true;
				if (dialog.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
				{
					OutputFolderName.Value = dialog.FileName;
				}
			});

			// Mirrors the output-folder wiring above for the input folder, with the same
			// empty-name rule.
			IsInputToSpecified = InputTo.Select(a => a == InputFolderEnum.SpecifiedFolder).ToReactiveProperty();

			IsInputToSpecified.Subscribe(_ =>
			{
				InputFolderName.ForceValidate();
			});

			InputFolderName.SetValidateNotifyError(a =>
			{
				return string.IsNullOrEmpty(a) && IsInputToSpecified.Value ? Properties.Resources.FileViewModel_ErrorFolderIsEmpty : null;
			});

			SelectInputFolderCommand = IsInputToSpecified.ToReactiveCommand();
			SelectInputFolderCommand.Subscribe(() =>
			{
				var dialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
				dialog.IsFolderPicker = true;
				if (dialog.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
				{
					InputFolderName.Value = dialog.FileName;
				}
			});

			// Both variables are captured by the closures below; the run reads token and the abort
			// command cancels tokenSource, and both are reassigned after each run.
			var tokenSource = new System.Threading.CancellationTokenSource();
			System.Threading.CancellationToken token = tokenSource.Token;

			// Enabled only when the output folder passes validation, the list has items and
			// nothing is running; input-folder validation does not gate it.
			ToPdfCommand = OutputFolderName.ObserveHasErrors.CombineLatest(IsAnyItems, IsNormal, (e, i, n) => !e && i && n).ToReactiveCommand();

			ToPdfCommand.Subscribe(() =>
				{
					var startTime = DateTime.Now;

					// Settings are copied here, on the UI thread, so edits made during a run do
					// not affect it.
					var input = new ArgInputModel()
					{
						Folder = InputTo.Value,
						FolderName = InputFolderName.Value,
						PreFix = InputPreFix.Value,
						PostFix = InputPostFix.Value,
					};

					var output = new ArgOutputModel()
					{
						Folder = OutputTo.Value,
						FolderName = OutputFolderName.Value,
						PreFix = OutputPreFix.Value,
						PostFix = OutputPostFix.Value,
					};

					// Setting this first disables the editing commands and enables abort before
					// any work starts.
					IsExecuting.Value = true;

					Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.Normal);
					ProgressMin.Value = 0;
					// One step per item, so ProgressValue reaches ProgressMax when every item has
					// been processed.
					ProgressMax.Value = Items.Count;
					ProgressValue.Value = 0;

					Task.Run(() =>
						{
							var parallelOption = new ParallelOptions() { CancellationToken = token };

							// Clears results of an earlier run so status and PDF names reflect
							// only this run.
							Items.ToList().ForEach(a =>
							{
								a.Status.Value = StatusTypes.NotProcess;
								a.FileNamePDF.Value = "";
							});

							// Each application type is processed in parallel with the others, and
							// the token in parallelOption lets this outer loop observe
							// cancellation.
							Parallel.ForEach(
								Items.GroupBy(a => a.AppType.Value),
								parallelOption, (appGroup, loopState) =>
								{
									// Files of one application type are split into chunks of Count
									// / GetMultiThreadCount items, and each chunk shares one
									// AppManager. For example, 10 files with a thread count of 3
									// give a chunk size of 3, so the chunks are indexes 0-2, 3-5,
									// 6-8 and 9, which makes four chunks. When a group has fewer
									// items than the thread count, the chunk size is kept at one.
									Parallel.ForEach(
										appGroup.Select((v, i) => new { v, i })
											.GroupBy(a => a.i / Math.Max(1, appGroup.Count() / AppManager.GetMultiThreadCount(appGroup.Key)), a => a.v),
										(group) =>
										{
											using (var appMan = new AppManager())
											{
												foreach (var item in group)
												{
													// Leaves the chunk early when the outer loop is
													// stopping; the using block still disposes the
													// AppManager.
													if (loopState.ShouldExitCurrentIteration)
													{
														return;
													}

													// Checked before each item, so a cancel takes effect
													// between files, not during one conversion.
													parallelOption.CancellationToken.ThrowIfCancellationRequested();

													item.ToPdf(appMan, input, output);

													// Triggers the taskbar and StatusLabel updates
													// subscribed below.
													ProgressValue.Value++;
												}
											}
										}
									);
								}
							);
						}, token).ContinueWith(t =>
							{
								bool isError = false;
								// ContinueWith runs however the task ended and, with no scheduler
								// given, on a pool thread, which is why closing the window goes
								// through the dispatcher.
								if (t.IsFaulted)
								{
									isError = true;
									Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.Error);
									LibMessage.MyMessage.ShowException(t.Exception);
								}
								else if (t.IsCanceled)
								{
									// A cancelled run only resets the taskbar and reports
									// cancellation; isError stays false.
									Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.NoProgress);
									LibMessage.MyMessage.ShowInfo(Properties.Resources.msgToPDFCanceled);
								}
								else
								{
									Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.NoProgress);

									// Lazy query, evaluated again by each Any and Count call
									// below.
									var errors = Items.Where(a => a.Status.Value == StatusTypes.Error);
									if (!errors.Any())
									{
										isError = false;
										// When FinishOnComplete is set, no completion message is
										// shown, and the window closes since there were no
										// errors.
										if (!FinishOnComplete)
										{
											var time = DateTime.Now - startTime;
											// TimeSpan's hh is the hours component, so 1 h 2 min 3
											// s shows as "01:02:03" and whole days are dropped.
											LibMessage.MyMessage.ShowInfo(string.Format(Properties.Resources.msgToPDFCompleted, ItemCount.Value, time.ToString(@"hh\:mm\:ss")));
										}
									}
									else
									{
										isError = true;
										if (!FinishOnComplete)
										{
											// With 10 items and 2 errors this reports 8 succeeded
											// and 2 failed.
											LibMessage.MyMessage.ShowInfo(string.Format(Properties.Resources.msgToPDFCompletedWithError, ItemCount.Value - errors.Count(), errors.Count()));
										}
									}
								}

								IsExecuting.Value = false;
								IsCanceling.Value = false;

								// A cancelled source cannot be reset, so a fresh one is made for
								// the next run; the abort command and the next run see it through
								// the shared closure variables.
								tokenSource = new System.Threading.CancellationTokenSource();
								token = tokenSource.Token;

								// With FinishOnComplete the window closes only after a run that
								// had no faults and no item errors, and also after a cancelled
								// run, since that branch leaves isError false.
								if (!isError && FinishOnComplete)
								{
									Window.Dispatcher.Invoke(() =>
									{
										Window.Close();
									});
								}
							});
				});

			// The reset to zero is skipped, so the taskbar value updates only once an item has
			// finished.
			ProgressValue.Where(a => a > 0).Subscribe(_ =>
			{
				Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressValue(ProgressValue.Value, ProgressMax.Value);
			});
			// While running, the label reads txtExecuting followed by "(3/10)"; when idle, items
			// a.docx, b.docx and c.xlsx give "3 files(docx:2, xlsx:1)", and an empty list gives "0
			// files".
			IsExecuting.CombineLatest(ProgressValue, ItemCount, (e, v, c) =>
			{
				if (e)
				{
					return $"{Properties.Resources.txtExecuting}({v}/{c})";
				}
				else
				{
					// Grouping is case-sensitive, so "DOCX" and "docx" are counted as separate
					// groups.
					var exts = string.Join(", ", Items.GroupBy(a => a.Extention.Value.Replace(".", "")).Select(a => $"{a.Key}:{a.Count()}"));
					return $"{c} files" + (c > 0 ? $"({exts})" : null);
				}
			}).Subscribe(_ =>
			{
				StatusLabel.Value = _;
			});

			// Abort is enabled only during a run and only until it has been pressed once.
			AbortToPdfCommand = IsExecuting.CombineLatest(IsCanceling, (e, c) => e && !c).ToReactiveCommand();
			AbortToPdfCommand.Subscribe(() =>
			{
				IsCanceling.Value = true;
				// Cancels the current source; the run stops at its next token check, and the
				// continuation then resets IsCanceling.
				tokenSource.Cancel();
				StatusLabel.Value = Properties.Resources.txtCanceling;
			});

			// Not gated by any state, so About stays available during a conversion.
			AboutCommand.Subscribe(() =>
			{
				var vm = new LibLicense.ViewModels.AboutViewModel(LibLicense.Enums.ProductTypes.ToPDF);
				new LibLicense.Views.AboutView() { ViewModel = vm, Owner = Window }.ShowDialog();
			});

			// A ReactiveProperty subscription also fires at once with the current value, so each
			// setting is written back once at construction.
			InputTo.Subscribe(a =>
			{
				Properties.Settings.Default.InputTo = a;
			});
			InputFolderName.Subscribe(a =>
			{
				Properties.Settings.Default.InputFolderName = a;
			});
			InputPreFix.Subscribe(a =>
			{
				Properties.Settings.Default.InputPreFix = a;
			});
			InputPostFix.Subscribe(a =>
			{
				Properties.Settings.Default.InputPostFix = a;
			});
			OutputTo.Subscribe(a =>
			{
				Properties.Settings.Default.OutputTo = a;
			});
			OutputFolderName.Subscribe(a =>
			{
				Properties.Settings.Default.OutputFolderName = a;
			});
			OutputPreFix.Subscribe(a =>
			{
				Properties.Settings.Default.OutputPreFix = a;
			});
			OutputPostFix.Subscribe(a =>
			{
				Properties.Settings.Default.OutputPostFix = a;
			});
		}

		/// <summary>
		/// This adds the folder's files first, then recurses depth-first into its subfolders. An
		/// unreadable folder is reported and the others are still added.
		/// </summary>
		public void AddFolder(string folderName)
		{
			try
			{
				// If listing this folder's files or subfolders throws UnauthorizedAccessException,
				// the rest of this folder is skipped, but files already added stay in the list.
				AddFiles(Directory.GetFiles(folderName));
				Directory.GetDirectories(folderName).ToList().ForEach(a =>
				{
					AddFolder(a);
				});
			}
			catch (UnauthorizedAccessException ex)
			{
				MessageBox.Show(ex.Message, "ToPDF", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		public void AddFiles(string[] files)
		{
			// The extension match on TargetFiles ignores case, so ".DOCX" matches ".docx". Files
			// that are already listed are added again.
			files.Where(a => FileModel.TargetFiles.Contains(Path.GetExtension(a), StringComparer.OrdinalIgnoreCase)).Select(a => new FileModel(a)).Select(a => new FileViewModel(a)).ToList().ForEach(a => Items.Add(a));
		}
	}
}
