/*
 * Checks DesktopJobMonitor against a temporary jobs folder from JobsFolderFixture. The tests cover
 * which jobs count as pending, how Deliver writes the document and saves the job state, how each
 * unmet device demand maps to a state, that watching reports dropped job files and that
 * StopDeliveries blocks sending. HasPendingJobs and LoadJobs are static and take no folder
 * argument, so each test disposes its fixture and the assembly runs tests one at a time.
 */
namespace IXVEVO.DeliveryAndStatus.Tests.Models
{
    using System.IO;
    using System.Linq;
    using System.Threading;

    using IXVEVO.DeliveryAndStatus.Desktop.Models.DeliveryAndStatus;
    using IXVEVO.Models.DeliveryAndStatus;
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;

    using Xunit;

    public class DesktopJobMonitorTests
    {
        [Fact]
        public void HasPendingJobsOnlyWithAJobNotInAFinalState()
        {
            using (var folder = new JobsFolderFixture())
            {
                // An empty folder has nothing pending.
                Assert.False(DesktopJobMonitor.HasPendingJobs());

                folder.DropJob("done", folder.Device("printer"), state: ContentJobState.Delivered);
                folder.DropJob("cancelled", folder.Device("printer"), state: ContentJobState.Cancelled);
                // Delivered and Cancelled jobs count as done, so two such jobs still give false.
                Assert.False(DesktopJobMonitor.HasPendingJobs());

                // A job dropped without a state argument is saved as Queued, as the StopDeliveries
                // test also shows, and one such job is enough.
                folder.DropJob("queued", folder.Device("printer"));
                Assert.True(DesktopJobMonitor.HasPendingJobs());
            }
        }

        [Fact]
        public void DeliverCopiesTheDocumentAndSavesTheJobDelivered()
        {
            using (var folder = new JobsFolderFixture())
            {
                string device = folder.Device("printer");
                var job = folder.DropJob("job1", device);

                folder.Monitor.Deliver(job);

                // The document lands in the device folder under the job id plus .prn and holds the
                // text the fixture wrote.
                Assert.Equal("document job1", File.ReadAllText(Path.Combine(device, "job1.prn")));
                Assert.Equal(ContentJobState.Delivered, DesktopJobMonitor.LoadJobs().Single().State);
                // Once Deliver returns, HasActiveDeliveries is back to false.
                Assert.False(folder.Monitor.HasActiveDeliveries);
            }
        }

        [Theory]
        [InlineData(null, ContentJobState.ErrorRetrying)]
        [InlineData("passphrase=secret", ContentJobState.UserInteractionRequired)]
        [InlineData("user=ann\npassword=pw", ContentJobState.UserInteractionRequired)]
        [InlineData("code=1234", ContentJobState.DeviceNotRegistered)]
        public void AnUnmetDeviceDemandSetsTheJobState(string demands, ContentJobState expected)
        {
            using (var folder = new JobsFolderFixture())
            {
                // A null demand means a device folder that was never created, which leaves the job
                // ErrorRetrying. Passphrase or user/password demands give UserInteractionRequired,
                // and a code demand gives DeviceNotRegistered.
                string device = demands == null ? Path.Combine(folder.Root, "missing") : folder.Device("printer", demands);
                var job = folder.DropJob("job1", device);

                folder.Monitor.Deliver(job);

                Assert.Equal(expected, DesktopJobMonitor.LoadJobs().Single().State);
                // In every case no document is written.
                Assert.False(File.Exists(Path.Combine(device, "job1.prn")));
            }
        }

        [Fact]
        public void AJobIsDeliveredOnceItsEndPointCarriesThePassphrase()
        {
            using (var folder = new JobsFolderFixture())
            {
                var job = folder.DropJob("job1", folder.Device("printer", "passphrase=secret"));
                folder.Monitor.Deliver(job);

                // Setting the demanded passphrase on the same job's end point is enough for the
                // second Deliver to succeed.
                job.JobDelivery.EndPoint.Passphrase = "secret";
                folder.Monitor.Deliver(job);

                Assert.Equal(ContentJobState.Delivered, job.State);
            }
        }

        [Fact]
        public void AJobFileDroppedWhileWatchingIsReported()
        {
            using (var folder = new JobsFolderFixture())
            using (var reported = new ManualResetEventSlim())
            {
                ContentJob added = null;
                folder.Monitor.JobAdded += (sender, job) =>
                {
                    added = job;
                    reported.Set();
                };
                folder.Monitor.StartWatching();

                folder.DropJob("dropped", folder.Device("printer"));

                // JobAdded may arrive on another thread, so the test waits up to ten seconds
                // instead of asserting at once.
                Assert.True(reported.Wait(10000));
                Assert.Equal("dropped", added.Id);
            }
        }

        [Fact]
        public void NothingIsSentAfterStopDeliveries()
        {
            using (var folder = new JobsFolderFixture())
            {
                string device = folder.Device("printer");
                var job = folder.DropJob("job1", device);

                folder.Monitor.StopDeliveries();
                folder.Monitor.Deliver(job);

                // After the blocked Deliver, the job keeps its Queued state on disk.
                Assert.Equal(ContentJobState.Queued, DesktopJobMonitor.LoadJobs().Single().State);
                Assert.False(File.Exists(Path.Combine(device, "job1.prn")));
            }
        }
    }
}
