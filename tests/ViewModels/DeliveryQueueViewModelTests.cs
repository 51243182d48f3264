/*
 * Drives DeliveryQueueViewModel through the container JobsFolderFixture builds with the test
 * dispatcher, settings and presenter, so dispatched work runs at once on the calling thread. Each
 * test drops job files, calls Start and then waits for job-status or shell events from
 * NotificationViewModel. The cases are a plain delivery, a passphrase prompt answered by the
 * presenter, a prompt held back while another is active, pausing and resuming, and the check-jobs
 * activation that exits once nothing is pending.
 */
namespace IXVEVO.DeliveryAndStatus.Tests.ViewModels
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;

    using IXVEVO.DeliveryAndStatus.Desktop.App.Interfaces;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Events;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.Models.Core;
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;

    using Xunit;

    public class DeliveryQueueViewModelTests
    {
        /// <summary>
        /// These lists are filled by the handlers Start adds. xUnit creates a new class instance
        /// for each test, so they start empty.
        /// </summary>
        private readonly List<DeliveryEventArgs> _jobEvents = new List<DeliveryEventArgs>();

        private readonly List<ShellActionKind> _shellActions = new List<ShellActionKind>();

        [Fact]
        public void ADroppedQueuedJobIsDeliveredAndReportedFinished()
        {
            using (var folder = new JobsFolderFixture(typeof(TestDispatcher), typeof(TestSettings), typeof(TestPresenter)))
            {
                string device = folder.Device("printer");
                // Starting before the drop means the job is found while the queue observes, not
                // among the jobs present at start.
                Start(folder, false);

                folder.DropJob("job1", device);

                // The finish event comes asynchronously, so the test polls with WaitUntil.
                JobsFolderFixture.WaitUntil(() => _jobEvents.Count == 1);
                Assert.Equal(DeliveryEventKind.JobFinished, _jobEvents[0].Kind);
                Assert.Equal("job1", _jobEvents[0].JobStatusContext.Name);
                Assert.True(File.Exists(Path.Combine(device, "job1.prn")));
            }
        }

        [Fact]
        public void AJobNeedingAPassphraseGoesToThePresenterAndIsDeliveredOnceConfirmed()
        {
            using (var folder = new JobsFolderFixture(typeof(TestDispatcher), typeof(TestSettings), typeof(TestPresenter)))
            {
                // The job is dropped with WirelessDirect and a passphrase demand, so the first
                // delivery attempt leaves it needing user interaction.
                folder.DropJob("job1", folder.Device("printer", "passphrase=secret"), "WirelessDirect");
                var presenter = (TestPresenter)folder.Container.GetExportedValue<IUserPromptPresenter>();
                var stateAtShow = ContentJobState.Unknown;
                // OnShow records the state the job had when shown and sets the demanded passphrase
                // as a user would type it. Returning true accepts the prompt.
                presenter.OnShow = job =>
                {
                    stateAtShow = job.State;
                    job.JobModel.JobDelivery.EndPoint.Passphrase = "secret";
                    return true;
                };

                Start(folder, false);

                JobsFolderFixture.WaitUntil(() => _jobEvents.Count == 1);
                Assert.Equal(ContentJobState.UserInteractionRequired, stateAtShow);
                // The very view model that was shown ends Delivered, so the queue sent the job
                // again after the prompt.
                Assert.Equal(ContentJobState.Delivered, presenter.Shown.Single().State);
            }
        }

        [Fact]
        public void NoPromptIsShownWhileAnotherIsActive()
        {
            using (var folder = new JobsFolderFixture(typeof(TestDispatcher), typeof(TestSettings), typeof(TestPresenter)))
            {
                folder.DropJob("job1", folder.Device("printer", "passphrase=secret"), "WirelessDirect");
                var presenter = (TestPresenter)folder.Container.GetExportedValue<IUserPromptPresenter>();
                // While a prompt is already active, the queue must not call Show.
                presenter.IsUserPromptActive = true;

                Start(folder, false);

                var dispatcher = (TestDispatcher)folder.Container.GetExportedValue<IDispatcherFacade>();
                // Waiting for one dispatched call gives the queue time to act before Shown is
                // checked.
                JobsFolderFixture.WaitUntil(() => dispatcher.Invocations == 1);
                Assert.Empty(presenter.Shown);
            }
        }

        [Fact]
        public void NothingIsSentWhilePausedAndResumingSends()
        {
            using (var folder = new JobsFolderFixture(typeof(TestDispatcher), typeof(TestSettings), typeof(TestPresenter)))
            {
                var job = folder.DropJob("job1", folder.Device("printer"));
                var queue = folder.Container.GetExportedValue<DeliveryQueueViewModel>();
                // Pausing before Start keeps the first load from sending the job.
                queue.IsPauseAllDeliveries = true;
                Start(folder, false);

                // A fixed wait is used because no event marks that nothing was sent.
                Thread.Sleep(500);
                Assert.Equal(ContentJobState.Queued, queue.Jobs.Single().State);
                // Pausing also asks the presenter once to close the active prompt.
                Assert.Equal(1, ((TestPresenter)folder.Container.GetExportedValue<IUserPromptPresenter>()).CloseCount);

                // Clearing the pause must send the waiting job without another Start.
                queue.IsPauseAllDeliveries = false;

                JobsFolderFixture.WaitUntil(() => _jobEvents.Count == 1);
                Assert.Equal(ContentJobState.Delivered, queue.Jobs.Single().State);
            }
        }

        [Fact]
        public void ACheckJobsActivationExitsOnceNothingIsPending()
        {
            using (var folder = new JobsFolderFixture(typeof(TestDispatcher), typeof(TestSettings), typeof(TestPresenter)))
            {
                folder.DropJob("job1", folder.Device("printer", "passphrase=secret"), "WirelessDirect");
                var statesAtExit = new List<ContentJobState>();
                var presenter = (TestPresenter)folder.Container.GetExportedValue<IUserPromptPresenter>();
                presenter.OnShow = job =>
                {
                    job.JobModel.JobDelivery.EndPoint.Passphrase = "secret";
                    return true;
                };
                var queue = folder.Container.GetExportedValue<DeliveryQueueViewModel>();
                // This handler runs when a shell action is raised, so it captures the job state at
                // the moment of exit.
                folder.Container.GetExportedValue<NotificationViewModel>().ShellCommandEvent.AddHandler(
                    new DirectedEventHandler<ShellActionEventArgs>((sender, e) => statesAtExit.Add(queue.Jobs.Single().State), this));

                // Passing true starts observing as a check-jobs activation.
                Start(folder, true);

                JobsFolderFixture.WaitUntil(() => _shellActions.Contains(ShellActionKind.ExitApp));
                // ExitApp is the only shell action raised, and it comes only after the job was
                // delivered.
                Assert.Equal(new List<ShellActionKind> { ShellActionKind.ExitApp }, _shellActions);
                Assert.Equal(new List<ContentJobState> { ContentJobState.Delivered }, statesAtExit);
            }
        }

        /// <summary>
        /// Hooks the notification events into the recording lists before observation starts, so no
        /// event raised during startup is missed.
        /// </summary>
        private DeliveryQueueViewModel Start(JobsFolderFixture folder, bool isCheckJobsActivation)
        {
            var notification = folder.Container.GetExportedValue<NotificationViewModel>();
            notification.JobStatusEvent.AddHandler(new DirectedEventHandler<DeliveryEventArgs>((sender, e) => _jobEvents.Add(e), this));
            notification.ShellCommandEvent.AddHandler(new DirectedEventHandler<ShellActionEventArgs>((sender, e) => _shellActions.Add(e.ActionKind), this));

            var queue = folder.Container.GetExportedValue<DeliveryQueueViewModel>();
            queue.StartObservingJobs(isCheckJobsActivation);
            return queue;
        }
    }
}
