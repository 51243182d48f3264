/*
 * Checks that NativeQueueSettings reports failure when its settings program cannot start and
 * leaves SettingsProcessId at zero.
 */
namespace IXVEVO.DeliveryAndStatus.Tests.Models
{
    using IXVEVO.DeliveryAndStatus.Desktop.Models.Print;
    using IXVEVO.Models.Print.Interfaces;

    using Xunit;

    public class NativeQueueSettingsTests
    {
        [Fact]
        public void ShowIsFalseAndRecordsNoProcessWhenTheSettingsProgramCannotStart()
        {
            // The printer settings program exists only on Windows.
            var settings = new NativeQueueSettings(new Queue());

            Assert.False(settings.Show());
            // Zero means no process was recorded.
            Assert.Equal(0, settings.SettingsProcessId);
        }

        /// <summary>
        /// A minimal print queue that only supplies a name.
        /// </summary>
        private class Queue : IPrintQueue
        {
            public string Name => "Office";
        }
    }
}
