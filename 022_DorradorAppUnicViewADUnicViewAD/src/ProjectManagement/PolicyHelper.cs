/*
 * Runs a bool-returning action under Polly. Any exception triggers a retry after a fixed wait. If
 * the final attempt still throws, a fallback turns that into false. A false return value is not
 * retried, because only exceptions are handled. With the defaults the action runs up to 51 times,
 * 500 ms apart.
 */
using System;
using Polly;
using Polly.Retry;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    public static class PolicyHelper
    {
        public static int DefaultRetryCount { get; set; } = 50;
        public static int DefaultRetryPeriodInMilliseconds { get; set; } = 500;

        public static bool Retry(Func<bool> execution, Action<DelegateResult<bool>, TimeSpan, int, Context> onRetry)
        {
            return Retry(DefaultRetryCount, DefaultRetryPeriodInMilliseconds, execution, onRetry);
        }

        public static bool Retry(int retryCount, int retryPeriodInMilliseconds, Func<bool> execution, Action<DelegateResult<bool>, TimeSpan, int, Context> onRetry)
        {
            RetryPolicy<bool> retryPolicy = Policy<bool>
                .Handle<Exception>()
                .WaitAndRetry(retryCount, retryAttempt => TimeSpan.FromMilliseconds(retryPeriodInMilliseconds), onRetry);

            // The fallback wraps the retry policy from outside, so it only sees the exception left
            // after all retries are used up.
            return Policy<bool>
                .Handle<Exception>()
                .Fallback(false)
                .Wrap(retryPolicy)
                .ExecuteAndCapture(execution)
                .Result;
        }
    }
}
