// Stand-in for the destinations (printers, wireless-direct printers, cloud and public-print
// services, and their sign-in), which are devices and services this machine cannot reach. The
// endpoint's Address is a folder that stands for the device: a missing folder is an unreachable
// device. An optional device.txt in it holds "key=value" lines saying what the device demands:
// passphrase=, user=, password=, code=. A job that meets every demand has its document copied
// into the folder.
namespace Stubs
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;

    using IXVEVO.Models.DeliveryAndStatus;
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;
    using IXVEVO.Models.EndPoints;

    /// <summary>
    /// Delivers jobs into device folders.
    /// </summary>
    [Export(typeof(IDeliveryChannel))]
    public class FolderDeliveryChannel : IDeliveryChannel
    {
        /// <summary>
        /// The file of a device folder that says what the device demands.
        /// </summary>
        public const string DeviceFileName = "device.txt";

        /// <summary>
        /// Compares the job's endpoint with the device's demands and answers what is missing, or
        /// copies the document into the device folder.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <returns>The device's answer.</returns>
        public EndPointStatus Send(ContentJob job)
        {
            EndPoint endPoint = job.JobDelivery.EndPoint;
            if (!Directory.Exists(endPoint.Address))
            {
                return new EndPointStatus { Condition = EndPointCondition.Error };
            }

            var demands = ReadDemands(Path.Combine(endPoint.Address, DeviceFileName));
            bool loggedIn = Meets(demands, "user", endPoint.UserName) && Meets(demands, "password", endPoint.Password);

            var status = new EndPointStatus();
            if (!Meets(demands, "passphrase", endPoint.Passphrase))
            {
                status.State = EndPointState.NeedsPassphrase;
            }
            else if (!Meets(demands, "code", endPoint.RegistrationCode) && !(loggedIn && demands.ContainsKey("user")))
            {
                // A cloud device is registered with its code or, where it has one, its login.
                status.State = EndPointState.NotRegistered;
            }
            else if (!loggedIn)
            {
                status.State = EndPointState.IppsLogin;
            }
            else
            {
                File.Copy(job.DocumentPath, Path.Combine(endPoint.Address, Path.GetFileName(job.DocumentPath)), true);
            }

            return status;
        }

        private static bool Meets(IDictionary<string, string> demands, string key, string given)
        {
            string demanded;
            return !demands.TryGetValue(key, out demanded) || demanded == given;
        }

        private static IDictionary<string, string> ReadDemands(string path)
        {
            if (!File.Exists(path))
            {
                return new Dictionary<string, string>();
            }

            return File.ReadAllLines(path)
                .Select(line => line.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());
        }
    }
}
