/*
 * Checks the plugin against the stub engine: the static constructor starts it once, one test reads
 * its private static sprite list by reflection, and another fires the parry flash twenty times and
 * checks each sprite it sets.
 */
using SoggyParry;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class PluginTests
    {
        // Awake fills a static list and patches once, so the plugin starts once per run, as the example starts it.
        static PluginTests()
        {
            new GameObject().AddComponent<Plugin>();
        }

        [Fact]
        public void AwakeLoadsAllParrySpritesFromTheBundle()
        {
            // The field is private and static, so it is read with a null instance.
            List<Sprite> sprites = (List<Sprite>)typeof(Plugin).GetField("_sogsters", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

            Assert.Equal(103, sprites.Count);
            Assert.DoesNotContain(null, sprites);
        }

        [Fact]
        public void EachParryFlashShowsARandomBundleSprite()
        {
            TimeController timeController = new GameObject().AddComponent<TimeController>();
            timeController.parryFlash = new GameObject();
            Image flash = timeController.parryFlash.AddComponent<Image>();
            HashSet<string> shown = new HashSet<string>();

            for (int i = 0; i < 20; i++)
            {
                // Clearing first ensures each check sees the sprite set by this call, not one left
                // from the previous.
                flash.sprite = null;
                timeController.ParryFlash();
                // Accepts parry1.png through parry103.png, such as parry7.png or parry100.png.
                Assert.Matches(new Regex("^parry([1-9]|[1-9][0-9]|10[0-3])\\.png$"), flash.sprite.name);
                shown.Add(flash.sprite.name);
            }

            Assert.True(shown.Count > 1);
        }
    }
}
