using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace weldaVo.iwObjects
{
  /// <summary>
  ///   Contains Http parameters in a name-value pair that can be set on Http requests
  /// </summary>
  [ComVisible(true)]
  [Guid("B3D39E04-6298-469C-8199-74BAC1318C20")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("weldaVo.iwObjects.WHttpParameters")]
  public class WHttpParameters
  {
    //parameter constants
    private const string HTTP_TRUE_PARAMETER = "true";

    private const string HTTP_FALSE_PARAMETER = "false";

    private const string PARAMETER_STRING_START = "?";
    private const string PARAMETER_STRING_DELIMITER = "&";

    //collection or parameters
    private Dictionary<string, string> _parameters = new Dictionary<string, string>();


    /// <summary>
    ///   Adds an additional Http parameter in the form of a name-value pair for the Http request
    /// </summary>
    /// <param name="name">name of one parameter</param>
    /// <param name="value">value to be associated with specified parameter</param>
    public void AddParameter(string name, string value)
    {
      _parameters.Add(name, value);
    }

    /// <summary>
    ///   Adds an additional Http parameter in the form of a name-value pair for the Http request
    /// </summary>
    /// <param name="name">name of one parameter</param>
    /// <param name="value">
    ///   value to be associated with specified parameter; converted as "true" and "false" respectively for
    ///   true and false
    /// </param>
    public void AddParameter(string name, bool value)
    {
      var parameter = value ? HTTP_TRUE_PARAMETER : HTTP_FALSE_PARAMETER;
      AddParameter(name, parameter);
    }

    /// <summary>
    ///   Gets a read-only property that lists all the parameter - name value pairs
    /// </summary>
    public string ParameterString
    {
      get
      {
        var parameterString = string.Empty;
        var firstTime = false;
        foreach (var parameter in _parameters)
        {
          if (!firstTime)
          {
            parameterString += PARAMETER_STRING_START;
            firstTime = true;
          }
          else
          {
            parameterString += PARAMETER_STRING_DELIMITER;
          }

          parameterString += parameter.Key + "=" + Uri.EscapeDataString(parameter.Value ?? string.Empty);
        }

        return parameterString;
      }
    }
  } //Class
} //Namespace
