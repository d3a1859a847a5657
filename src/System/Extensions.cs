using System;

namespace System{
    /// <summary>
    /// Class provides extension methods for developers
    /// </summary>
    public static class Extensions
    {
            /// <summary>
            /// Safely raises a <see cref="EventHandler{T}"/> event.
            /// This handles obtaining a thread safe copy of the EventHandler, checking if the handler
            /// is empty, and raising the event.
            /// </summary>
            /// <typeparam name="T"></typeparam>
            /// <param name="eventToRaise"></param>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            public static void SafeInvoke<T> (this EventHandler<T> eventToRaise, object sender, T e) where T : EventArgs
        {
            // The argument is already a copy of the delegate, so an unsubscribe on another thread
            // cannot null it between check and call.
            if (eventToRaise == null) return; 

                // If a handler throws, the exception propagates and the remaining handlers do not
                // run.
                eventToRaise(sender, e);
        }

    }
}
