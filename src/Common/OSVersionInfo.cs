/*
 * Maps a Windows NT major and minor version plus a server flag to a product name; the platform
 * argument is accepted but not stored, and unknown pairs fall back to the raw numbers.
 */
namespace Common
{
    public enum OSPlatformId
    {
        Win32NT
    }

    public class OSVersionInfo
    {
        private int major;
        private int minor;
        private bool server;

        public OSVersionInfo(OSPlatformId platform, int major, int minor, bool server)
        {
            this.major = major;
            this.minor = minor;
            this.server = server;
        }

        // The Windows name of the NT version; client and server editions share their numbers.
        public override string ToString()
        {
            // Major and minor are joined into one key, so 6 and 1 give "6.1"; 5.0 and 5.1 name the
            // same product whatever the server flag says.
            switch (major + "." + minor)
            {
                case "5.0": return "Windows 2000";
                case "5.1": return "Windows XP";
                case "5.2": return server ? "Windows Server 2003" : "Windows XP x64";
                case "6.0": return server ? "Windows Server 2008" : "Windows Vista";
                case "6.1": return server ? "Windows Server 2008 R2" : "Windows 7";
                case "6.2": return server ? "Windows Server 2012" : "Windows 8";
                case "6.3": return server ? "Windows Server 2012 R2" : "Windows 8.1";
                case "10.0": return server ? "Windows Server 2016" : "Windows 10";
                // For example, 6 and 18 match no case and give "Windows NT 6.18".
                default: return "Windows NT " + major + "." + minor;
            }
        }
    }
}
