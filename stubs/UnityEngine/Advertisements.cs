// A plain stand-in for the Unity engine's ads part, not the engine: there is no ad network here, and the placeholder ad is always ready.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;

        public static void Show() => Console.WriteLine("Ad shown (a placeholder: no ad network here)");
    }
}
