/*
 * Prints the region value that VLUWrapper reports for this machine.
 */
using System;

using KeyUtilities;

class Program
{
    static void Main()
    {
        Console.WriteLine(VLUWrapper.GetRegionEnumValue());
    }
}
