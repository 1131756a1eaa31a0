using System;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The start: builds the scene, then runs the engine loop on the taps typed on standard input.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] _args)
        {
            Scene.Build(_args.Length > 0 ? _args[0] : string.Empty);
            Player.Run(Console.In);
        }
    }
}
