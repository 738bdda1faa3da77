/*
 * Reads the taskbar's screen edge, bounds and auto-hide flag once, in the constructor, by finding
 * the window with the Shell_TrayWnd class and sending two app bar messages to the shell. Location
 * and Size are taken from Bounds, so they never change after construction.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SystemTrayApplication
{
  public sealed class TaskBar
  {
    private const string ClassName = "Shell_TrayWnd";

    public Rectangle Bounds { get; private set; }
    public TaskBarPosition Position { get; private set; }
    public Point Location
    {
      get { return Bounds.Location; }
    }
    public Size Size
    {
      get { return Bounds.Size; }
    }
    public bool AutoHide { get; private set; }

    public TaskBar()
    {
      var taskBarPtr = User32.FindWindow(ClassName, null);

      APPBARDATA data = new APPBARDATA();
      data.Size = (uint)Marshal.SizeOf(typeof(APPBARDATA));
      data.Wnd = taskBarPtr;

      IntPtr result = Shell32.SHAppBarMessage(AppBarMessage.GetTaskbarPos, ref data);
      // A zero result means the shell did not report a position, and the constructor throws
      // instead of leaving Bounds and Position unset.
      if (result == IntPtr.Zero)
        throw new InvalidOperationException();

      this.Position = (TaskBarPosition)data.Edge;
      this.Bounds = Rectangle.FromLTRB(data.Rect.Left, data.Rect.Top, data.Rect.Right, data.Rect.Bottom);

      data.Size = (uint)Marshal.SizeOf(typeof(APPBARDATA)); // reset
      result = Shell32.SHAppBarMessage(AppBarMessage.GetState, ref data);
      int autoHide = result.ToInt32();
      this.AutoHide = (autoHide & AppBarSettings.Autohide) == AppBarSettings.Autohide;
    }
  }

  public enum TaskBarPosition
  {
    Unknown = -1,
    Left = (int)AppBarEdge.Left,
    Top = (int)AppBarEdge.Top,
    Right = (int)AppBarEdge.Right,
    Bottom = (int)AppBarEdge.Bottom,
  }
}
