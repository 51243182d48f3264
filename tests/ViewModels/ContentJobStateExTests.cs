/*
 * Checks that ToViewStatus is one-to-one and covers the whole ViewJobStatus enum, and pins the two
 * mappings whose names differ.
 */
namespace IXVEVO.DeliveryAndStatus.Tests.ViewModels
{
    using System;
    using System.Linq;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Utilities;
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;

    using Xunit;

    public class ContentJobStateExTests
    {
        [Fact]
        public void ToViewStatusMapsEveryStateToAStatusOfItsOwn()
        {
            var states = Enum.GetValues(typeof(ContentJobState)).Cast<ContentJobState>().ToList();

            // Distinct removes repeats, so equal counts mean no two states share a status.
            var statuses = states.Select(state => state.ToViewStatus()).Distinct().ToList();

            Assert.Equal(states.Count, statuses.Count);
            // Matching the ViewJobStatus count means every view status is reached, Unknown
            // included.
            Assert.Equal(Enum.GetValues(typeof(ViewJobStatus)).Length, statuses.Count);
            Assert.Equal(ViewJobStatus.Confirm_Windows_Color_Profile_Install, ContentJobState.ConfirmColorProfileInstall.ToViewStatus());
            Assert.Equal(ViewJobStatus.Ready_with_Rightsfile, ContentJobState.ReadyWithRightsFile.ToViewStatus());
        }
    }
}
