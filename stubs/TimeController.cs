// Stand-in for ULTRAKILL's TimeController: the parry flash that src/Plugin.cs patches.
using System.Runtime.CompilerServices;
using UnityEngine;

public class TimeController : MonoBehaviour
{
    public GameObject parryFlash;

    // Not inlined, so that the Harmony postfix on it runs on every call.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ParryFlash()
    {
    }
}
