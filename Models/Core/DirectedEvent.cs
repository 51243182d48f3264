namespace IXVEVO.Models.Core
{
    using System.Collections.Generic;

    /// <summary>
    /// An event whose subscribers are <see cref="DirectedEventHandler{T}"/> instances. It may be
    /// raised from any thread; each handler runs on the raising thread.
    /// </summary>
    /// <typeparam name="T">The event data type.</typeparam>
    public class DirectedEvent<T>
    {
        private readonly List<DirectedEventHandler<T>> _handlers = new List<DirectedEventHandler<T>>();

        /// <summary>
        /// Subscribes a handler.
        /// </summary>
        /// <param name="handler">The handler to add.</param>
        public void AddHandler(DirectedEventHandler<T> handler)
        {
            Validator.ThrowIfNull(handler, "handler");
            lock (_handlers)
            {
                _handlers.Add(handler);
            }
        }

        /// <summary>
        /// Unsubscribes a handler added before.
        /// </summary>
        /// <param name="handler">The handler to remove.</param>
        public void RemoveHandler(DirectedEventHandler<T> handler)
        {
            lock (_handlers)
            {
                _handlers.Remove(handler);
            }
        }

        /// <summary>
        /// Calls every subscribed handler.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The event data.</param>
        public void Raise(object sender, T args)
        {
            DirectedEventHandler<T>[] handlers;
            lock (_handlers)
            {
                handlers = _handlers.ToArray();
            }

            foreach (var handler in handlers)
            {
                handler.Invoke(sender, args);
            }
        }
    }
}
