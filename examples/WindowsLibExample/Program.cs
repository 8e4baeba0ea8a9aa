// Prints the files under the folder named on the command line that match the pattern given after
// it (several patterns joined by "|"), found with FileSearchUtil.GetFilesMostDeep.
using System;
using System.Collections.Generic;
using MDBaaSCommonLibForWindows.FileUtils;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("Usage: WindowsLibExample <folder> <pattern, e.g. \"*.txt|*.csv\">");
            Environment.Exit(2);
        }

        var found = new List<string>();
        FileSearchUtil.GetFilesMostDeep(args[0], args[1], found);
        foreach (string file in found)
        {
            Console.WriteLine(file);
        }
    }
}
