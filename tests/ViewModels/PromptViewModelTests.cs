/*
 * Checks each user prompt view model against a device folder with demands. A prompt accepted with
 * what the device asks for lets the next Deliver succeed, and an accept with an empty required
 * field is refused and leaves the end point unchanged. A remembered IPPS login is handed back by
 * GetDeviceInformation. Create builds each prompt by name and types in the user name by
 * reflection.
 */
namespace IXVEVO.DeliveryAndStatus.Tests.ViewModels
{
    using System.IO;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;
    using IXVEVO.Models.EndPoints;

    using Xunit;

    public class PromptViewModelTests
    {
        [Theory]
        [InlineData("CheckDevice", null, null, null)]
        [InlineData("Passphrase", "passphrase=pw", null, "pw")]
        [InlineData("IppsLogin", "user=ann\npassword=pw", "ann", "pw")]
        [InlineData("JetAdvantage", "user=ann\npassword=pw", "ann", "pw")]
        [InlineData("CloudPin", "code=1234", null, "1234")]
        [InlineData("CloudPin", "code=1234\nuser=ann\npassword=pw", "ann", "pw")]
        [InlineData("DeviceCode", "code=1234", "ann", "1234")]
        public void AfterAcceptWithWhatTheDeviceDemandsTheJobIsDelivered(string prompt, string demands, string userName, string secret)
        {
            using (var folder = new JobsFolderFixture())
            {
                // For CheckDevice no folder exists at first, so the first Deliver fails.
                string device = Path.Combine(folder.Root, "printer");
                var job = new ContentJobViewModel(folder.DropJob("job1", demands == null ? device : folder.Device("printer", demands)));
                folder.Monitor.Deliver(job.JobModel);
                // The first attempt must fail so the prompt has something to resolve.
                Assert.NotEqual(ContentJobState.Delivered, job.State);
                // Makes sure the device folder exists, which the CheckDevice case needs before its
                // retry.
                folder.Device("printer");

                // Accept returns true and puts the given secret, with the typed user name, on the
                // end point.
                Assert.True(Create(prompt, job, userName).Accept(secret));
                folder.Monitor.Deliver(job.JobModel);

                Assert.Equal(ContentJobState.Delivered, job.State);
            }
        }

        [Theory]
        [InlineData("Passphrase", null)]
        [InlineData("IppsLogin", "ann")]
        [InlineData("IppsLogin", "")]
        [InlineData("JetAdvantage", "ann")]
        [InlineData("JetAdvantage", "")]
        [InlineData("CloudPin", "ann")]
        public void AcceptWithAnEmptyRequiredFieldIsFalseAndLeavesTheEndPoint(string prompt, string userName)
        {
            using (var folder = new JobsFolderFixture())
            {
                var job = new ContentJobViewModel(folder.DropJob("job1", folder.Device("printer")));
                // Exactly one required field is left empty: an empty user name goes with a filled
                // secret, and otherwise the secret is the empty one.
                string secret = userName == string.Empty ? "pw" : string.Empty;

                Assert.False(Create(prompt, job, userName).Accept(secret));

                EndPoint endPoint = job.JobModel.JobDelivery.EndPoint;
                // The null-coalescing chain is null only if all four fields are still null.
                Assert.Null(endPoint.UserName ?? endPoint.Password ?? endPoint.Passphrase ?? endPoint.RegistrationCode);
            }
        }

        [Fact]
        public void GetDeviceInformationCarriesTheLoginOnlyOnceRemembered()
        {
            using (var folder = new JobsFolderFixture())
            {
                var job = folder.DropJob("job1", folder.Device("printer", "user=ann\npassword=pw"));
                var login = IppsLoginViewModel.Create(job.JobDelivery.EndPoint, new TestResources());
                // Nothing is remembered yet, so there is no device information.
                Assert.Null(login.GetDeviceInformation());

                login.UserName = "ann";
                // RememberMe makes the accepted login available to a later prompt.
                login.RememberMe = true;
                Assert.True(login.Accept("pw"));
                folder.Monitor.Deliver(job);

                // A new prompt over the same end point returns the remembered password.
                Assert.Equal("pw", IppsLoginViewModel.Create(job.JobDelivery.EndPoint, new TestResources()).GetDeviceInformation().Password);
                Assert.Equal(ContentJobState.Delivered, job.State);
            }
        }

        /// <summary>Creates the prompt as UserPromptPresenter does, with the user name typed in.</summary>
        private static IUserPromptDataContext Create(string prompt, ContentJobViewModel job, string userName)
        {
            EndPoint endPoint = job.JobModel.JobDelivery.EndPoint;
            IUserPromptDataContext context;
            // The default branch covers DeviceCode.
            switch (prompt)
            {
                case "CheckDevice":
                    context = CheckDeviceViewModel.Create(endPoint);
                    break;
                case "Passphrase":
                    context = WirelessDirectPassphraseViewModel.Create(endPoint, new TestResources());
                    break;
                case "IppsLogin":
                    context = IppsLoginViewModel.Create(endPoint, new TestResources());
                    break;
                case "JetAdvantage":
                    context = JetAdvantageLoginViewModel.Create(endPoint);
                    break;
                case "CloudPin":
                    context = CloudPinRegistrationViewModel.Create(job, RegistrationInputMode.CredentialsOrPin);
                    break;
                default:
                    context = CloudPinRegistrationViewModel.Create(job, RegistrationInputMode.DeviceCode);
                    break;
            }

            // Only some prompts have a UserName property, and the null-conditional skips the set
            // for the others.
            context.GetType().GetProperty("UserName")?.SetValue(context, userName);
            return context;
        }
    }
}
