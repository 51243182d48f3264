/*
 * Checks NotificationViewModel's exit flow around an active delivery, using a channel that holds
 * Send open until the test releases it.
 */
namespace IXVEVO.DeliveryAndStatus.Tests.ViewModels
{
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;

    using IXVEVO.DeliveryAndStatus.Desktop.Models.DeliveryAndStatus;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Events;
    using IXVEVO.Models.Core;
    using IXVEVO.Models.DeliveryAndStatus;
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;
    using IXVEVO.Models.EndPoints;

    using Stubs;

    using Xunit;

    public class NotificationViewModelTests
    {
        [Fact]
        public async Task ExitIsWarnedAboutDuringADeliveryAndStopDeliveriesAndExitAppClosesAfterIt()
        {
            using (var folder = new JobsFolderFixture())
            {
                var channel = new GatedChannel();
                var monitor = new DesktopJobMonitor(channel);
                var notification = new NotificationViewModel(monitor);
                var actions = new List<ShellActionKind>();
                notification.ShellCommandEvent.AddHandler(
                    new DirectedEventHandler<ShellActionEventArgs>((sender, e) => actions.Add(e.ActionKind), this));
                string device = folder.Device("printer");

                // With no delivery running, the exit command raises ExitApp.
                await notification.ExitAppCommand.Execute();
                var delivery = Task.Run(() => monitor.Deliver(folder.DropJob("job1", device)));
                // Waits until job1 is inside Send, so the monitor has a delivery in progress.
                channel.Entered.Wait();
                // Now the exit command raises ExitException instead, warning that a delivery is
                // running.
                await notification.ExitAppCommand.Execute();
                var stop = Task.Run(() => notification.HandleStopDeliveriesAndExitApp());
                // Stopping must wait for the held delivery, so the stop task has not finished
                // within 200 ms.
                Assert.NotSame(stop, await Task.WhenAny(stop, Task.Delay(200)));
                channel.Release.Set();
                // After the release the stop completes, and the third recorded action, Open,
                // follows it.
                await stop;
                // After the stop, Deliver sends nothing, so job2 never reaches the device.
                monitor.Deliver(folder.DropJob("job2", device));

                Assert.Equal(new List<ShellActionKind> { ShellActionKind.ExitApp, ShellActionKind.ExitException, ShellActionKind.Open }, actions);
                Assert.True(File.Exists(Path.Combine(device, "job1.prn")));
                Assert.False(File.Exists(Path.Combine(device, "job2.prn")));
                Assert.True(notification.CanExitApp);
            }
        }

        /// <summary>The folder channel, held inside Send until released.</summary>
        private class GatedChannel : IDeliveryChannel
        {
            /// <summary>
            /// Set when Send is entered, so the test knows the delivery is under way.
            /// </summary>
            public ManualResetEventSlim Entered { get; } = new ManualResetEventSlim();

            public ManualResetEventSlim Release { get; } = new ManualResetEventSlim();

            public EndPointStatus Send(ContentJob job)
            {
                Entered.Set();
                Release.Wait();
                // Once released, the channel hands the job to a real FolderDeliveryChannel, so the
                // document is written as usual.
                return new FolderDeliveryChannel().Send(job);
            }
        }
    }
}
