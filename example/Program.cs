using System;
using System.IO;

/// <summary>
/// The start: loads the start scene and runs commands, one a line, from the file named on the
/// command line or from standard input, until `quit` or the game quits.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        TextReader wejscie = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        var gra = new Rozgrywka(Console.Out);
        string linia;
        while (!gra.Koniec && (linia = wejscie.ReadLine()) != null)
        {
            try
            {
                gra.Wykonaj(linia);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
            }
        }
        return 0;
    }
}
