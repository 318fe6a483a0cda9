// Starts the game exactly as play/ does (GameStart.Boot) against a server stand-in run in the test, then types commands.
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GrowTower.Tests
{
    /// <summary>
    /// Game state lives in statics, so tests run one at a time across the assembly. Each boot also
    /// resets those statics.
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        /// <summary>
        /// Every session has its own server, save folder and captured output, and Dispose releases
        /// all three.
        /// </summary>
        public readonly GameServer.Server Server = new GameServer.Server();
        public readonly string SaveFolder;
        readonly StringWriter _output = new StringWriter();

        public GameSession(string saveFolder = null)
        {
            // A fresh folder per session keeps saves from leaking between tests unless a folder is
            // passed in.
            SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "growtower-" + Guid.NewGuid().ToString("N"));
            Server.Start(0);
            Host.Output = _output;
            Restart();
        }

        // Runs typed commands as the README's start does; returns what they printed.
        public string Type(params string[] lines)
        {
            // Output only ever grows, so its length here marks where this call's printing begins.
            int start = _output.GetStringBuilder().Length;
            foreach (string line in lines)
            {
                HostConsole.Execute(line);
            }
            return _output.ToString().Substring(start);
        }

        public string Show(string path)
        {
            return Type("show " + path);
        }

        // Starts the game again on the same save folder, as a second launch would.
        public void Restart()
        {
            // Statics are reset before Boot so the new launch cannot see state left by the
            // previous one.
            ResetGameStatics();
            GameStart.Boot(SaveFolder, Server.Url);
        }

        // A new process starts with the game's static state as its initializers set it; tests share one process.
        static void ResetGameStatics()
        {
            foreach (System.Type type in typeof(GameSceneClass).Assembly.GetTypes())
            {
                // Static fields of an open generic type cannot be set, so those types are skipped.
                if (type.IsGenericTypeDefinition)
                {
                    continue;
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Constants and readonly statics are left alone. Every other static gets its
                    // default value (zero or null) before the initializer sets it again.
                    if (!field.IsLiteral && !field.IsInitOnly)
                    {
                        field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                    }
                }
                if (type.TypeInitializer != null)
                {
                    // Invoking a type initializer through reflection does not run it again; a call emitted in IL does.
                    DynamicMethod rerun = new DynamicMethod("cctor", null, System.Type.EmptyTypes, type.Module, true);
                    ILGenerator il = rerun.GetILGenerator();
                    il.Emit(OpCodes.Call, type.TypeInitializer);
                    il.Emit(OpCodes.Ret);
                    ((Action)rerun.CreateDelegate(typeof(Action)))();
                }
            }
        }

        public string Log
        {
            get { return _output.ToString(); }
        }

        public void Dispose()
        {
            Server.Stop();
            // Output is given back to the console so nothing writes into a disposed session's
            // buffer.
            Host.Output = Console.Out;
            // The folder exists only if the game saved something.
            if (Directory.Exists(SaveFolder))
            {
                Directory.Delete(SaveFolder, true);
            }
        }
    }
}
