// Stand-in for BepInEx 5, the mod loader that hosts the plugin: only what src/Plugin.cs uses.
using System;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPluginAttribute : Attribute
    {
        /// <summary>
        /// The arguments are dropped here, while BepInEx keeps them as the plugin's GUID, name and
        /// version.
        /// </summary>
        public BepInPluginAttribute(string guid, string name, string version)
        {
        }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
    }
}
