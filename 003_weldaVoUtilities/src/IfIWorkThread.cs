using System.Threading;

namespace weldaVo.Utilities {
  
  /// <summary>
  /// An object that represents a thread of execution
  /// </summary>
  public interface IfIWorkThread
  {
    /// <summary>
    /// Lets callers check for a single-threaded apartment before doing work that needs one, such as
    /// clipboard access or showing Windows Forms dialogs.
    /// </summary>
    ApartmentState GetApartmentState();

    /// <summary>
    /// Gets a string containing the name of the thread instance
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Gets a value containing the unique identifier of the managed thread
    /// </summary>
    int ManagedThreadId { get; }
  }

}
