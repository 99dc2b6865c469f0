/*
 * Calls Host.Start, then echoes each console line to Host.Run, stopping at end of input or when
 * Run returns false.
 */
using System;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Host.Run(line))
                break;
        }
    }
}
