/*
 * Flag set, one bit per change kind; Key | Value is 5.
 */
using System;

namespace weldaVo.Utilities
{
  [Flags()]
  public enum RegChangeNotifyFilter
  {
    Key = 1,
    Attribute = 2,
    Value = 4,
    Security = 8,
  }
}
