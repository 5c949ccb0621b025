/*
 * Calls Form1's operating-system bitness checks and its export lookup on kernel32, and expects a
 * 64-bit system. The lookup must return false when either the export or the library is missing.
 */
using Xunit;

namespace GDM_Modeller.Tests
{
    /// <summary>
    /// Help > Platform Information's checks, through the kernel32 calls the exe maps.
    /// </summary>
    public class PlatformTests
    {
        [Fact]
        public void PlatformChecksFindA64BitSystemAndTheWow64Export()
        {
            Assert.True(Form1.Is64BitOperatingSystem());
            Assert.False(Form1.Is32BitOperatingSystem());
            Assert.True((bool)Priv.Call(typeof(Form1), "DoesWin32MethodExist", "kernel32.dll", "IsWow64Process"));
            Assert.False((bool)Priv.Call(typeof(Form1), "DoesWin32MethodExist", "kernel32.dll", "NoSuchExport"));
            Assert.False((bool)Priv.Call(typeof(Form1), "DoesWin32MethodExist", "nosuchlibrary.dll", "IsWow64Process"));
        }
    }
}
