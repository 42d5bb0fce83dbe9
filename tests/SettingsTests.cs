/*
 * Checks that Save persists a value that Reload brings back over an unsaved change on the shared
 * default settings. The finally block restores and saves the earlier path.
 */
using TSkeys.My;
using Xunit;

namespace TSkeys.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingIsReadBackAfterReload()
        {
            MySettings settings = MySettings.Default;
            string old = settings.MCEpath;
            try
            {
                settings.MCEpath = "/saved/by/test";
                settings.Save();
                settings.MCEpath = "not saved";
                settings.Reload();
                Assert.Equal("/saved/by/test", settings.MCEpath);
            }
            finally
            {
                settings.MCEpath = old;
                settings.Save();
            }
        }
    }

}
