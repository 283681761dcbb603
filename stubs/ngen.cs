// Stand-in for the .NET Framework's ngen.exe, which compiles assemblies to native images and is
// not rebuilt here: it prints its working folder and arguments and exits 0.
using System;

class Ngen
{
    static void Main(string[] args)
    {
        Console.WriteLine("ngen in " + Environment.CurrentDirectory + ": " + string.Join(" ", args));
    }
}
