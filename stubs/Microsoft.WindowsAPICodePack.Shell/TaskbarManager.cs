// Stand-in for the Windows API Code Pack (not served on NuGet): the Windows taskbar button's progress.
// The taskbar is the host shell and is not here, so the progress is only kept.
namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        public static TaskbarManager Instance { get; } = new TaskbarManager();

        public TaskbarProgressBarState ProgressState { get; private set; }

        public int ProgressValue { get; private set; }

        public int ProgressMaximum { get; private set; }

        public void SetProgressState(TaskbarProgressBarState state)
        {
            ProgressState = state;
        }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
            ProgressValue = currentValue;
            ProgressMaximum = maximumValue;
        }
    }
}
