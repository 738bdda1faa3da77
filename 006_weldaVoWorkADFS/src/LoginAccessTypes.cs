/*
 * Declares COM-visible logging types: severity levels ordered Debug through Error, and a callback
 * with local and cloud log methods. Also declares an internal hook for updating registered client
 * and extension IDs.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.Work.ADFS
{
   [ComVisible (true), Guid ("5EBCCDE7-93F0-4379-A593-D0B7CC8D4DEE")]
   public enum LogLevels
   {
      Debug=0,
      Info=1,
      Warn=2,
      Error=3
   }

   [ComVisible (true), Guid ("5018CBD5-F28C-4140-937B-580E5C186A59")]
   public interface ILogCallback
   {
      void PrintLog (LogLevels logLevel, string message);
      void CloudLog (LogLevels logLevel, string message);
   }

   internal interface IWRegisteredAgent
   {
      void UpdateRegisteredIDs (string client, string extension);
   }
}
