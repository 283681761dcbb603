// Stand-in for Microsoft's DPInst driver package installer (DPInst64.exe and DPInst.exe), which
// installs drivers onto devices and is not rebuilt here. It "installs" each *.inf package in its
// own folder: prints its arguments and the packages, and exits with their number, as the low
// byte of DPInst's exit code counts the packages installed.
using System;
using System.IO;

class DPInst
{
    static int Main(string[] args)
    {
        // Started as ".../Drivers\DPInst64.exe" under Mono, whose base folder is then the caller's.
        string self = Path.GetFullPath(Environment.GetCommandLineArgs()[0].Replace('\\', '/'));
        string[] packages = Directory.GetFiles(Path.GetDirectoryName(self), "*.inf");
        Console.WriteLine(Path.GetFileName(self) + " " + string.Join(" ", args));
        foreach (string package in packages)
        {
            Console.WriteLine("DPInst installed " + package);
        }
        return packages.Length;
    }
}
