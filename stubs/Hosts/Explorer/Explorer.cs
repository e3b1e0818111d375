// Stand-in for Windows Explorer.exe: "opens" the folder it is given by listing its entries on the console.
using System;
using System.IO;

static class Explorer
{
    static int Main(string[] args)
    {
        string path = string.Join(" ", args);
        // Mono splits the argument string as a shell would, so a Windows path loses its backslashes
        // ("/:\WEXAM\65000001" arrives as "/:WEXAM65000001"): find the folder under the volume whose names run together that way.
        if (!Directory.Exists(path) && path.Length > 1 && path[1] == ':')
            path = Find(path.Substring(0, 2) + Path.DirectorySeparatorChar, path.Substring(2)) ?? path;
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

    static string Find(string dir, string rest)
    {
        if (rest == "") return dir;
        if (!Directory.Exists(dir)) return null;
        foreach (string sub in Directory.GetDirectories(dir))
        {
            string name = Path.GetFileName(sub);
            string found = rest.StartsWith(name, StringComparison.OrdinalIgnoreCase) ? Find(sub, rest.Substring(name.Length)) : null;
            if (found != null) return found;
        }
        return null;
    }
}
