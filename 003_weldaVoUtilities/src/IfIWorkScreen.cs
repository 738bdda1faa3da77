using System.Drawing;
using System.Windows.Forms;

namespace weldaVo.Utilities {
  
  /// <summary>
  /// A screen on a particular display device
  /// </summary>
  public interface IfIWorkScreen
  {
    /// <summary>
    /// Returns C# Screen object
    /// </summary>
    Screen Object { get; }

    /// <summary>
    /// Entire monitor square area
    /// </summary>
    Rectangle Bounds { get; }

    /// <summary>
    /// Screen monitor area not covered by control objects like task bar, control bar, etc.
    /// </summary>
    Rectangle WorkingArea { get; }
  }

}
