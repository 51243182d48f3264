namespace IXVEVO.DeliveryAndStatus.Tests.ViewModels
{
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;

    using Xunit;

    public class AboutViewModelTests
    {
        [Fact]
        public void TakesItsTextsFromTheGivenResources()
        {
            var about = new AboutViewModel(new TestResources());

            Assert.Equal("[AboutProductNameText]", about.ProductName);
            Assert.Equal("[AboutCopyrightText]", about.Copyright);
            Assert.False(string.IsNullOrEmpty(about.Version));
        }
    }
}
