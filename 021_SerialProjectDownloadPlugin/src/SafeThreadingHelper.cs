/*
 * Extension methods that run a delegate on the dispatcher thread that owns a WPF object: when
 * called from that thread they run it directly, otherwise they block on Dispatcher.Invoke until it
 * finishes and pass back its result.
 */
using System;
using System.Windows.Threading;

namespace SerialProjectDownloadPlugin
{
    public static class SafeThreadingHelper
    {
        //via https://stackoverflow.com/questions/4944766/c-sharp-cross-thread-calls-on-extension-methods
        public static T RunOnUiThread<T>(this DispatcherObject self, Func<T> function)
        {
            if (!self.Dispatcher.CheckAccess())
            {
                return self.Dispatcher.Invoke(function);
            }

            return function();
        }

        public static void RunOnUiThread(this DispatcherObject self, Action action)
        {
            if (!self.Dispatcher.CheckAccess())
            {
                self.Dispatcher.Invoke(action);
                return;
            }

            action();
        }
    }
}
