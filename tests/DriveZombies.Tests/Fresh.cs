using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using DriveZombies.Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DriveZombies.Tests
{
    // A new start of the program: the game's static state as a new process has it, a new profile folder.
    public static class Fresh
    {
        public static string Data()
        {
            // Each call makes its own folder under the temp path, so no two starts share a saved
            // profile by accident.
            string data = Path.Combine(Path.GetTempPath(), "dwz-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            return data;
        }

        /// <summary>
        /// Values of every writable static field, taken on the first call and written back on each
        /// call after it.
        /// </summary>
        static Dictionary<FieldInfo, object> initial;

        public static void Process()
        {
            // Const and readonly fields are skipped because they cannot be set back.
            if (initial == null)
            {
                initial = new Dictionary<FieldInfo, object>();
                foreach (Type type in typeof(UserPrefs).Assembly.GetTypes())
                    if (!type.IsGenericTypeDefinition)
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (!field.IsLiteral && !field.IsInitOnly)
                                initial[field] = field.GetValue(null);
            }
            // A script array is a shared mutable object that earlier runs may have filled, so each
            // one is replaced by a new empty array instead of the kept instance.
            foreach (KeyValuePair<FieldInfo, object> field in initial)
                field.Key.SetValue(null, field.Value is UnityScript.Lang.Array ? new UnityScript.Lang.Array() : field.Value);
            // Time scale and tilt are also reset here, because a paused run leaves the time scale
            // at 0.
            Time.timeScale = 1f;
            PlayerLoop.Tilt(0f, 0f);
        }

        // Starts the game as `dotnet run --project host -- ARGS --data DATA` does, in a new process state.
        public static string Start(string data, params string[] args)
        {
            Process();
            string[] all = new string[args.Length + 2];
            args.CopyTo(all, 0);
            all[args.Length] = "--data";
            all[args.Length + 1] = data;
            Game.Start(all);
            return Game.Listing();
        }

        // Runs a command and answers the log lines it printed followed by the listing.
        public static string Logged(string command)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                string listing = Game.Command(command);
                // The console text comes first because it holds only what the command itself
                // wrote.
                return output + listing;
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
