/*
 * Checks ToString on a client edition, a server edition, and an unknown minor version that falls
 * back to the raw numbers.
 */
using Common;
using Xunit;

public class OSVersionInfoTests
{
    [Fact]
    public void NamesClientServerAndUnknownVersions()
    {
        Assert.Equal("Windows 7", new OSVersionInfo(OSPlatformId.Win32NT, 6, 1, false).ToString());
        Assert.Equal("Windows Server 2012 R2", new OSVersionInfo(OSPlatformId.Win32NT, 6, 3, true).ToString());
        Assert.Equal("Windows NT 6.18", new OSVersionInfo(OSPlatformId.Win32NT, 6, 18, false).ToString());
    }
}
