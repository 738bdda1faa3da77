/*
 * Declares the native structures, message codes and imports used to query the Windows shell about
 * an application bar such as the taskbar. Sequential layout keeps struct fields in declared order
 * so they marshal onto the shell's structure, which SHAppBarMessage both reads and fills through
 * the ref argument.
 */
using System;
using System.Runtime.InteropServices;

namespace SystemTrayApplication
{
  [StructLayout(LayoutKind.Sequential)]
  public struct APPBARDATA
  {
    /// <summary>
    /// Marshalled byte size of this struct, set before each SHAppBarMessage call.
    /// </summary>
    public uint Size;
    public IntPtr Wnd;
    public uint CallbackMessage;
    public AppBarEdge Edge;
    public RECT Rect;
    public Int32 LParam;
  }

  public enum AppBarMessage : uint
  {
    New = 0x00,
    Remove = 0x01,
    QueryPos = 0x02,
    SetPos = 0x03,
    GetState = 0x04,
    GetTaskbarPos = 0x05,
    Activate = 0x06,
    GetAutoHideBar = 0x07,
    SetAutoHideBar = 0x08,
    WindowPosChanged = 0x09,
    SetState = 0x0A
  }

  public static class AppBarSettings
  {
    public const Int32 Autohide = 0x0001;
  }

  public enum AppBarEdge : uint
  {
    Left = 0,
    Top,
    Right,
    Bottom
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct RECT
  {
    public Int32 Left;
    public Int32 Top;
    public Int32 Right;
    public Int32 Bottom;
  }

  public static class Shell32
  {
    [DllImport("shell32.dll", SetLastError = true)]
    public static extern IntPtr SHAppBarMessage(
      AppBarMessage message,
      [In] ref APPBARDATA data);
  }

  public static class User32
  {
    [DllImport("user32.dll", SetLastError = true)]
    public static extern IntPtr FindWindow(string className, string windowName);
  }
}
