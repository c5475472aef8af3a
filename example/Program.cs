using System;
using System.Globalization;
using System.Linq;

namespace naichilab.Example
{
    /// <summary>
    /// dotnet run --project example -- SCENE... [Field=value]... [wait:SECONDS | click:OBJECT]...
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var scenes = args.Where(a => !a.Contains("=") && !a.Contains(":")).ToList();
            Host.Start(scenes);
            foreach (var setting in args.Where(a => a.Contains("=")))
            {
                int i = setting.IndexOf('=');
                try
                {
                    if (Host.SetField(setting.Substring(0, i), setting.Substring(i + 1)) == 0)
                    {
                        Console.WriteLine("No loaded component has the field " + setting.Substring(0, i));
                    }
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException)
                {
                    Console.WriteLine("Cannot set " + setting + ": " + e.Message);
                    return 1;
                }
            }
            Host.Frame();
            var actions = args.Where(a => !a.Contains("=") && a.Contains(":")).ToList();
            foreach (var action in actions)
            {
                var value = action.Substring(action.IndexOf(':') + 1);
                if (action.StartsWith("wait:"))
                {
                    Host.Wait(float.Parse(value, CultureInfo.InvariantCulture));
                }
                else if (action.StartsWith("click:"))
                {
                    Console.WriteLine("> click " + value);
                    if (!Host.Click(value))
                    {
                        Console.WriteLine("No active object " + value + " with an interactable button");
                    }
                    Host.Frame();
                }
                else
                {
                    Console.WriteLine("Unknown action " + action);
                    return 1;
                }
            }
            if (!actions.Any(a => a.StartsWith("wait:")))
            {
                Host.Wait(3);
            }
            Console.WriteLine();
            Console.Write(Host.Screen());
            return 0;
        }
    }
}
