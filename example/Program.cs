// Plays the host's part: BepInEx starts the plugin on its manager GameObject, then the game flashes on each parry.
using SoggyParry;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The plugin is started before the first parry, as BepInEx would start it, so that the
            // loop sees it running.
            new GameObject().AddComponent<Plugin>();

            TimeController timeController = new GameObject().AddComponent<TimeController>();
            timeController.parryFlash = new GameObject();
            Image flash = timeController.parryFlash.AddComponent<Image>();

            int parries = args.Length > 0 ? int.Parse(args[0]) : 3;
            for (int i = 0; i < parries; i++)
            {
                timeController.ParryFlash();
                // A parry that sets no sprite throws here.
                Console.WriteLine(flash.sprite.name);
            }
        }
    }
}
