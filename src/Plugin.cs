/*
 * Replaces the image in the game's parry flash with a randomly chosen sprite each time a parry
 * flash fires. When the plugin loads, it opens an asset bundle stored beside the plugin DLL and
 * reads 103 sprites into a static list. It then applies a Harmony postfix to
 * TimeController.ParryFlash. After the game's own method returns, the postfix sets the flash's
 * Image sprite to a random entry from that list. The list must be filled before the patch is
 * applied, and Awake does both in that order.
 */
using BepInEx;
using HarmonyLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace SoggyParry
{
    /// <summary>
    /// The first argument is the BepInEx GUID that identifies this plugin to the loader. It is
    /// separate from the Harmony instance id used further down, which is only the owner tag for the
    /// patches.
    /// </summary>
    [BepInPlugin("syvalia.ultrakill.forrbidenparry", "Forrbidenparry", "2.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        /// <summary>
        /// Static so the static Harmony postfix can read it without a plugin instance. It is filled
        /// once in Awake and afterwards only read; nothing removes entries.
        /// </summary>
        private static List<Sprite> _sogsters = new List<Sprite>();
        /// <summary>
        /// Runs when BepInEx instantiates the plugin component. It appends to the static list
        /// without clearing it first, so running it a second time would double every sprite in the
        /// pool.
        /// </summary>
        void Awake()
        {
            
            // The bundle path is built by deleting the literal text "Forrbidenparry.dll" from the
            // assembly's full path, which leaves its directory. Take
            // "…/plugins/X/Forrbidenparry.dll": the result is "…/plugins/X/forrbidenparryassets".
            // This works only while the DLL keeps exactly that file name. If Unity cannot open the
            // file, LoadFromFile returns null, and the first LoadAsset call below then throws.
            AssetBundle sogassets = AssetBundle.LoadFromFile(Path.Combine(
                    Assembly.GetExecutingAssembly().Location.Replace("Forrbidenparry.dll", ""),
                    "forrbidenparryassets"));
            // Sprites are added in numeric order, parry1 through parry103, so parryN ends up at
            // index N-1. Unity's LoadAsset returns null for a name the bundle lacks, and such a
            // null stays in the list as a possible pick.
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry1.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry2.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry3.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry4.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry5.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry6.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry7.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry8.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry9.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry10.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry11.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry12.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry13.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry14.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry15.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry16.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry17.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry18.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry19.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry20.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry21.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry22.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry23.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry24.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry25.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry26.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry27.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry28.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry29.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry30.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry31.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry32.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry33.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry34.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry35.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry36.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry37.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry38.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry39.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry40.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry41.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry42.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry43.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry44.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry45.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry46.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry47.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry48.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry49.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry50.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry51.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry52.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry53.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry54.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry55.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry56.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry57.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry58.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry59.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry60.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry61.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry62.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry63.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry64.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry65.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry66.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry67.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry68.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry69.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry70.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry71.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry72.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry73.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry74.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry75.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry76.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry77.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry78.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry79.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry80.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry81.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry82.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry83.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry84.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry85.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry86.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry87.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry88.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry89.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry90.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry91.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry92.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry93.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry94.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry95.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry96.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry97.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry98.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry99.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry100.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry101.png"));
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry102.png"));
            // This is the last of the 103 loads, so the list now holds indices 0 to 102. A new
            // sprite must be added both to the bundle and as another line here.
            _sogsters.Add(sogassets.LoadAsset<Sprite>("parry103.png"));
            
            // PatchAll with a type argument only processes the Harmony-attributed methods declared
            // in Plugin, which here is MakeSoggy. It is called after every sprite is loaded, so
            // the postfix can never run against a partly filled list.
            new Harmony("soggyparry").PatchAll(typeof(Plugin));
        }

        /// <summary>
        /// Targets TimeController's method named "ParryFlash" by string, so renaming it in the game
        /// would leave nothing to patch.
        /// </summary>
        [HarmonyPatch(typeof(TimeController), "ParryFlash")]
        [HarmonyPostfix]
        private static void MakeSoggy(TimeController __instance)
        {
            // Harmony passes in the TimeController that ParryFlash ran on as __instance, and the
            // postfix reads that object's parryFlash field. The integer overload of Random.Range
            // excludes its upper bound. With 103 sprites it yields 0 to 102, so every sprite can
            // be chosen and the index stays in range. An empty list would give Range(0,0), which
            // returns 0, and indexing it would throw.
            __instance.parryFlash.GetComponent<Image>().sprite = _sogsters[UnityEngine.Random.Range(0,_sogsters.Count)];
        }
    }
}
