// Reads the CSV file named on the command line with CSVBase, prints its rows and columns, then
// prints it as CSVBase writes it.
using System;
using System.IO;
using MDBaaSCommonLib.Text;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("Usage: CommonLibExample <CSV file>");
            Environment.Exit(2);
        }

        var csv = new CSVBase(File.OpenRead(args[0]));
        Console.WriteLine(csv.RowCount + " rows, " + csv.ColumnCount + " columns");
        for (int row = 0; row < csv.RowCount; row++)
        {
            Console.WriteLine("row " + row + ": " + string.Join(" | ", csv[row]));
        }
        Console.Write(csv.GetCSVString());
    }
}
