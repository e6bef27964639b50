// The host's part: each name=value argument becomes a setting, then RMScript.Main() lays out one
// map and the engine's log is printed.
using System;

foreach (string arg in args)
{
    string[] setting = arg.Split('=', 2);
    RandomMap.Settings[setting[0]] = setting[1];
}
new RMScript().Main();
foreach (string line in RandomMap.Log)
{
    Console.WriteLine(line);
}
