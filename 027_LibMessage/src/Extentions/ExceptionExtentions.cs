/*
 * Extension helpers that walk an exception's InnerException chain, either down to its innermost
 * exception or gathering each message along the way.
 */
using System;
using System.Collections.Generic;

namespace LibMessage.Extentions {
    public static class ExceptionExtentions {

        /// <summary>
        /// Recurses until it reaches an exception with no inner one; A wrapping B wrapping C
        /// returns C.
        /// </summary>
        public static Exception GetOriginalException(this Exception ex) {
            if (ex.InnerException == null) {
                return ex;
            } else {
                return ex.InnerException.GetOriginalException();
            }
        }
        public static List<string> GetMessages(this System.Exception exception) {
            var result = new List<string>();
            // The outer message is always added first, so the list is never empty; A→B→C yields
            // the messages of A, B, C in that order.
            while (true) {
                result.Add(exception.Message);
                if (exception.InnerException == null) {
                    break;
                } else {
                    exception = exception.InnerException;
                }
            }
            return result;
        }
    }
}
