// SHELL: temporary.
using Xunit;
namespace InternetOrder.Tests
{
    public class SmokeTest
    {
        [Fact]
        public void Builds() { Assert.NotNull(InternetOrder.Properties.Resources.info); Assert.Equal(250, InternetOrder.Properties.Settings.Default.ArchiveSplitterDistance); Assert.Equal("", System.Windows.Forms.Application.StartupPath); }
    }
}
