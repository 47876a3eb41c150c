using System;

/// <summary>
/// Builds the level from the command line's cogs, then runs one command a line from standard input
/// and prints what the screen would show after each.
/// </summary>
public class Program
{
    static public void Main(string[] _strCogs)
    {
        Level level = new Level(_strCogs);
        Console.WriteLine(level.Show());
        string strCommand;
        while (level.bQuit == false && (strCommand = Console.ReadLine()) != null)
        {
            Console.WriteLine(level.Run(strCommand));
        }
    }
}
