// The example program: dotnet run --project example -- SCREEN [key=value ...] [action ...]
using System;
using System.Globalization;
using System.Linq;

public static class Program
{
    public static int Main(string[] args)
    {
        // Makes Print write decimals with a dot whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // A pref has '=' and no ':' before it: "LevelsUnlocked=3" is a pref, while "click:a=b" is
        // an action.
        Func<string, bool> isPref = a => a.Contains('=') && !a.Split('=')[0].Contains(':');
        try
        {
            ScreenHost.Open(args.FirstOrDefault() ?? "", args.Skip(1).Where(isPref).ToArray());
            ScreenHost.Play(2);
            foreach (var action in args.Skip(1).Where(a => !isPref(a)))
                ScreenHost.Act(action);
            ScreenHost.Play(2);
        }
        catch (ArgumentException e)
        {
            Console.WriteLine(e.Message);
            // Unknown screens, actions and elements end the run here with exit code 2, after the
            // message that lists the valid ones.
            return 2;
        }
        ScreenHost.Print();
        return 0;
    }
}
