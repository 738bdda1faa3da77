/*
 * Runs a delegate and, when it throws, waits a fixed time and runs it again until it succeeds or
 * the retry limit is used up, then rethrows the last exception. Any exception type triggers a
 * retry.
 */
using System;
using System.Threading;

namespace ToPDF.Models
{
    public class RetryExecutor
    {
        private int retryCount;
        private int retryWaitMiliSec;

        public RetryExecutor(int retryCount, int retryWaitMiliSec)
        {
            this.retryCount = retryCount;
            // A count of zero or less becomes 1, so at least one retry always happens; a negative
            // wait is rejected instead of corrected.
            if (retryCount <= 0)
            {
                this.retryCount = 1;
            }

            this.retryWaitMiliSec = retryWaitMiliSec;
            if (retryWaitMiliSec < 0)
            {
                throw new ArgumentOutOfRangeException(
                    "retryWaitMiliSec", string.Format("Value:{0}", retryWaitMiliSec));
            }

        }

        //
        // 概要:
        //     Executes the specified method.
        //
        // パラメーター:
        //   executeAction:
        //     The execute action.
        public virtual void Execute(Action executeAction)
        {
            // attempt counts failures already retried, so the action runs up to retryCount + 1
            // times: with retryCount 3, failures at attempts 0, 1 and 2 sleep and retry, and the
            // fourth failure is rethrown.
            int attempt = 0;
            while (true)
            {
                try
                {
                    executeAction.Invoke();
                    break;
                }
                catch (Exception)
                {
                    if (attempt >= retryCount) throw;
                    Thread.Sleep(retryWaitMiliSec);
                }
                attempt++;
            }
        }


        //
        // 概要:
        //     Executes the specified method.
        //
        // パラメーター:
        //   executeAction:
        //     The execute action.
        //
        // 型パラメーター:
        //   T:
        //     Execute type.
        public virtual T Execute<T>(Func<T> executeAction)
        {
            // Same retry rule as the Action overload; the first successful result is returned at
            // once.
            int attempt = 0;
            while (true)
            {
                try
                {
                    T result = executeAction.Invoke();
                    return result;
                }
                catch (Exception)
                {
                    if (attempt >= retryCount) throw;
                    Thread.Sleep(retryWaitMiliSec);
                }
                attempt++;
            }
        }
    }
}
