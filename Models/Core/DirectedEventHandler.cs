namespace IXVEVO.Models.Core
{
    using System;

    /// <summary>
    /// A handler of a <see cref="DirectedEvent{T}"/>, tied to the object it is directed at.
    /// The same instance must be given to AddHandler and RemoveHandler.
    /// </summary>
    /// <typeparam name="T">The event data type.</typeparam>
    public class DirectedEventHandler<T>
    {
        private readonly EventHandler<T> _handler;

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectedEventHandler{T}"/> class.
        /// </summary>
        /// <param name="handler">The method called when the event is raised.</param>
        /// <param name="target">The object the events are directed at.</param>
        public DirectedEventHandler(EventHandler<T> handler, object target)
        {
            Validator.ThrowIfNull(handler, "handler");
            Validator.ThrowIfNull(target, "target");

            _handler = handler;
            Target = target;
        }

        /// <summary>
        /// Gets the object the events are directed at.
        /// </summary>
        public object Target { get; private set; }

        internal void Invoke(object sender, T args)
        {
            _handler(sender, args);
        }
    }
}
