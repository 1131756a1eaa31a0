using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Starts the game as `dotnet run --project example` does, with a fresh save folder, and taps
    /// through the Player loop, keeping what it prints.
    /// </summary>
    public sealed class GameRun
    {
        public readonly string SaveFolder;
        private readonly StringWriter m_out = new StringWriter();

        public GameRun(string _start = "", string _saveFolder = null)
        {
            SaveFolder = _saveFolder ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", SaveFolder);
            Player.Out = m_out;
            Scene.Build(_start);
        }

        /// <summary>
        /// Everything printed so far.
        /// </summary>
        public string Output
        {
            get
            {
                return m_out.ToString();
            }
        }

        /// <summary>
        /// Runs the typed taps, one per line, and returns what they printed.
        /// </summary>
        public string Tap(params string[] _lines)
        {
            int l_start = m_out.GetStringBuilder().Length;
            Player.Run(new StringReader(string.Join("\n", _lines)));
            return m_out.ToString().Substring(l_start);
        }

        /// <summary>
        /// The restart of the game on the same save folder.
        /// </summary>
        public GameRun Restart()
        {
            return new GameRun(string.Empty, SaveFolder);
        }
    }
}
