/*
 * Checks that DordevelLocator returns the same plugin until its object is destroyed, and that the
 * device identifier decides the ads test mode whenever a plugin is made.
 */
using Dordevel;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PluginTests : SceneTest
{
    [Fact]
    public void LocatorKeepsOnePluginAndTestDevicesGetTestAds()
    {
        string device = SystemInfo.deviceUniqueIdentifier;
        try
        {
            SystemInfo.deviceUniqueIdentifier = "E416A111A126C006457529B985CA2552";
            DordevelPlugin plugin = (DordevelPlugin)DordevelLocator.getPlugin();
            Assert.Same(plugin, DordevelLocator.getPlugin());
            Assert.NotNull(plugin.GetComponent<DordevelAds>());
            Assert.True(Advertisement.testMode);

            SystemInfo.deviceUniqueIdentifier = "0000000000000000000000000000000";
            Object.Destroy(plugin.gameObject);
            Assert.NotSame(plugin, DordevelLocator.getPlugin());
            Assert.False(Advertisement.testMode);
        }
        finally
        {
            // Restores the shared static identifier even if an assert fails, so later tests see
            // the old device.
            SystemInfo.deviceUniqueIdentifier = device;
        }
    }
}
