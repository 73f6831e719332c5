// Stand-in for HarmonyX's Harmony.PatchAll(Type), which Lib.Harmony lacks: it hands each postfix on to Lib.Harmony.
using System;
using System.Reflection;

namespace HarmonyLib
{
    public static class HarmonyX
    {
        public static void PatchAll(this Harmony harmony, Type type)
        {
            foreach (MethodInfo method in type.GetMethods(AccessTools.all))
            {
                HarmonyPatch patch = method.GetCustomAttribute<HarmonyPatch>();
                // Only postfixes are applied here, while HarmonyX also applies prefixes and
                // transpilers.
                if (patch != null && method.GetCustomAttribute<HarmonyPostfix>() != null)
                {
                    harmony.Patch(AccessTools.Method(patch.info.declaringType, patch.info.methodName), postfix: new HarmonyMethod(method));
                }
            }
        }
    }
}
