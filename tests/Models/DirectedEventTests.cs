/*
 * Checks three core helpers. DirectedEvent reaches a handler only while it is added,
 * DisposableBase runs DisposeManagedResources once however often Dispose is called, and
 * Validator.SafeCast names the wanted type in its cast error.
 */
namespace IXVEVO.DeliveryAndStatus.Tests.Models
{
    using System;
    using System.Collections.Generic;

    using IXVEVO.Models.Core;

    using Xunit;

    public class DirectedEventTests
    {
        [Fact]
        public void RaiseReachesAddedHandlersUntilRemoved()
        {
            var received = new List<string>();
            var directedEvent = new DirectedEvent<EventArgs>();
            // The callback records the sender, which Raise passes through as its first argument.
            // The handler is built with the test object as its second argument.
            var handler = new DirectedEventHandler<EventArgs>((sender, args) => received.Add((string)sender), this);

            directedEvent.AddHandler(handler);
            directedEvent.Raise("first", EventArgs.Empty);
            directedEvent.RemoveHandler(handler);
            directedEvent.Raise("second", EventArgs.Empty);

            Assert.Equal(new[] { "first" }, received);
        }

        [Fact]
        public void DisposeRunsDisposeManagedResourcesOnce()
        {
            var disposable = new CountingDisposable();

            disposable.Dispose();
            // The second Dispose must not reach DisposeManagedResources again.
            disposable.Dispose();

            Assert.Equal(1, disposable.Count);
        }

        [Fact]
        public void SafeCastNamesTheWantedTypeWhenTheValueIsNotOfIt()
        {
            var exception = Assert.Throws<InvalidCastException>(() => Validator.SafeCast<Uri>("text"));

            Assert.Contains("System.Uri", exception.Message);
        }

        private class CountingDisposable : DisposableBase
        {
            public int Count { get; private set; }

            protected override void DisposeManagedResources()
            {
                Count++;
                // Calls the base so that DisposableBase's own cleanup still runs.
                base.DisposeManagedResources();
            }
        }
    }
}
