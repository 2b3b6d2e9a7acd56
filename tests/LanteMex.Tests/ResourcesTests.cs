using System;
using System.IO;
using LanteMex.Src.Base;
using Xunit;

namespace LanteMex.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void AppSettings_ReadsKeysAndDefaultsFromStringResources()
        {
            var root = Path.Combine(Path.GetTempPath(), "res-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            new Android.App.Device(root).Boot();

            // Null makes the constructor read every key and default again, even when an earlier
            // boot in this process has loaded them.
            AppSettings.preferenceName = null;
            var settings = new AppSettings(Android.App.Application.Context);

            Assert.Equal(3600000, settings.PrefSycInterval);
            Assert.True(settings.PrefEnableBackgroundSync);
            Assert.Equal(3, settings.getPrefDownloadThreads);
            Assert.Equal(18, settings.PrefArticleFontSize);
        }
    }
}
