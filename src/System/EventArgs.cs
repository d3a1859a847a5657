using System;

namespace System
{
    /// <summary>
    /// Provides a generic way to pass values using event args
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EventArgs<T> : EventArgs
    {
        /// <summary>
        /// Set only in the constructor, so handlers cannot replace the value that later handlers
        /// receive.
        /// </summary>
        readonly T _value;

        /// <summary>
        /// Creates a new EventArgs of type {T}
        /// </summary>
        /// <param name="value"></param>
        public EventArgs(T value)
        {
            _value = value;
        }

        /// <summary>
        /// returns the {T} EventArgs value
        /// </summary>
        public T Value
        {
            get { return _value; }
        }
    }

    
}
