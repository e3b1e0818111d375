// Stand-in for Windows Explorer.exe: "opens" the folder it is given by listing its entries on the console.
using System;
using System.IO;

static class Explorer
{
    static int Main(string[] args)
    {
        string path = string.Join(" ", args);
        if (!Directory.Exists(path))
        {
            Console.WriteLine("Explorer: no folder " + path);
            return 1;
        }
        Console.WriteLine(Path.GetFullPath(path));
        foreach (string entry in Directory.GetFileSystemEntries(path))
            Console.WriteLine("  " + Path.GetFileName(entry));
        return 0;
    }
}
