namespace IXVEVO.DeliveryAndStatus.Tests
{
    using System;
    using System.ComponentModel.Composition.Hosting;
    using System.IO;
    using System.Xml.Serialization;

    using IXVEVO.DeliveryAndStatus.Desktop.Models.DeliveryAndStatus;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;
    using IXVEVO.Models.DeliveryAndStatus;
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;
    using IXVEVO.Models.EndPoints;

    using Stubs;

    /// <summary>
    /// A temporary jobs folder with device folders, and a MEF container of the Models, ViewModels
    /// and Stubs assemblies (plus the given parts), composed as the App composes them.
    /// </summary>
    internal sealed class JobsFolderFixture : IDisposable
    {
        public JobsFolderFixture(params Type[] parts)
        {
            Root = Path.Combine(Path.GetTempPath(), "das-tests-" + Guid.NewGuid().ToString("N"));
            DesktopJobMonitor.JobsFolder = Path.Combine(Root, "Jobs");
            Directory.CreateDirectory(DesktopJobMonitor.JobsFolder);
            Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(DesktopJobMonitor).Assembly),
                new AssemblyCatalog(typeof(FolderDeliveryChannel).Assembly),
                new AssemblyCatalog(typeof(DeliveryQueueViewModel).Assembly),
                new TypeCatalog(parts)));
        }

        public string Root { get; }

        public CompositionContainer Container { get; }

        public DesktopJobMonitor Monitor => Container.GetExportedValue<DesktopJobMonitor>();

        /// <summary>Makes a device folder, with a device.txt when demands are given.</summary>
        public string Device(string name, string demands = null)
        {
            string folder = Path.Combine(Root, name);
            Directory.CreateDirectory(folder);
            if (demands != null)
            {
                File.WriteAllText(Path.Combine(folder, FolderDeliveryChannel.DeviceFileName), demands);
            }

            return folder;
        }

        /// <summary>
        /// Drops a job file for a new document as a sending program does: written outside the
        /// jobs folder, then moved in whole, so that the watcher never reads it half written.
        /// </summary>
        public ContentJob DropJob(string id, string deviceFolder, string serviceType = "IPPPrinter", ContentJobState state = ContentJobState.Queued)
        {
            string document = Path.Combine(Root, id + ".prn");
            File.WriteAllText(document, "document " + id);
            var job = new ContentJob
            {
                Id = id,
                Name = id,
                DocumentPath = document,
                State = state,
                JobDelivery = new JobDelivery
                {
                    ServiceType = serviceType,
                    EndPoint = new EndPoint { Name = "Device " + id, Address = deviceFolder }
                }
            };
            string staged = Path.Combine(Root, id + ".xml");
            using (var stream = File.Create(staged))
            {
                new XmlSerializer(typeof(ContentJob)).Serialize(stream, job);
            }

            File.Move(staged, Path.Combine(DesktopJobMonitor.JobsFolder, id + ".xml"));
            return job;
        }

        /// <summary>Polls until the condition holds, failing after ten seconds.</summary>
        public static void WaitUntil(Func<bool> condition)
        {
            var timeout = DateTime.UtcNow.AddSeconds(10);
            while (!condition())
            {
                Xunit.Assert.True(DateTime.UtcNow < timeout, "timed out");
                System.Threading.Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            Container.Dispose();
            Directory.Delete(Root, true);
        }
    }
}
