using System;

namespace weldaVo.Utilities
{
  /// <summary>
  /// Exception categories for controllers. The numbers start at 1, so the default value 0 has no
  /// name.
  /// </summary>
  [Serializable]
  public enum ControllerExceptions
  {
    WSException = 1,
    DatabaseUnavailableException = 2,
    /* Privilege Exception is used when there is some authorization or authentication specific error. */
    PrivilegeException = 3,
    NotEnoughPermissionException = 4,
    UnknownException = 5,
    FormsRendererException = 6
  }
}
