/*
 * Each test builds a throwaway product folder, runs the bash script on it, and checks the printed
 * mail and tool output plus the files left in the shared info folder. MakeProduct deletes the
 * 10001.dat flag first because the first test expects a second run on the same folder, with the
 * flag present, to skip DPInst64.exe.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

// Runs stubs/run on product folders made here; the program writes /usr/share/VisoInstallInfo.
public class RunTests
{
    const string InfoPath = "/usr/share/VisoInstallInfo/";

    static string MakeProduct(bool withVapp, bool withInf)
    {
        // A random name under the temp folder gives each test its own product folder.
        string product = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(product + "/Drivers");
        File.WriteAllText(product + "/sysio.dat", "serial-sub-dir");
        if (withVapp)
            File.Copy(typeof(Common.OSVersionInfo).Assembly.Location, product + "/vapp.exe");
        if (withInf)
            File.WriteAllText(product + "/Drivers/winusb.inf", "");
        File.Delete(InfoPath + "10001.dat");
        return product;
    }

    static string Run(string product)
    {
        // Four levels up from the test output folder, for example tests/bin/Debug/framework/, is
        // the root that holds stubs.
        string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../"));
        ProcessStartInfo info = new ProcessStartInfo("bash", "\"" + root + "stubs/run\" \"" + product + "\"");
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        Process run = Process.Start(info);
        // Output is read asynchronously before waiting, so a full pipe buffer cannot stall the
        // child process.
        Task<string> output = run.StandardOutput.ReadToEndAsync();
        Assert.True(run.WaitForExit(60000), "the program did not end");
        Assert.Equal(0, run.ExitCode);
        return output.Result;
    }

    [Fact]
    public void RunDoesTheFourJobs()
    {
        string product = MakeProduct(true, true);
        string output = Run(product);
        Assert.Contains("subject: monitor_install", output);
        Assert.Contains(" - serial-sub-dir", output);
        // The body holds the version line, then the product path.
        Assert.Contains("body:\n1.0\n" + product + "\n", output);
        Assert.Equal("serial-sub-dir", File.ReadAllText(InfoPath + "sysio.dat"));
        Assert.Contains("ngen in " + product + "/Drivers: ..vapp.exe", output);
        Assert.Contains("DPInst64.exe /EL", output);
        Assert.True(File.Exists(InfoPath + "10001.dat"));

        // Same folder again with the flag now present, so no driver install is printed.
        Assert.DoesNotContain("DPInst64.exe", Run(product));
    }

    [Fact]
    public void NoInfWritesNoFlagAndNoVappReportsZeroVersionAndNoSysioStillInstalls()
    {
        string product = MakeProduct(false, false);
        // Without sysio.dat, the ngen and driver steps must still run.
        File.Delete(product + "/sysio.dat");
        string output = Run(product);
        Assert.Contains("ngen in ", output);
        Assert.Contains("DPInst64.exe /EL", output);
        Assert.False(File.Exists(InfoPath + "10001.dat"));
        Assert.Contains("body:\n0.0\n", output);
    }
}
