using UnityEngine;
using static GameHost.Build;

namespace GameHost
{
    public static class MapScene
    {
        public static void Build(string map)
        {
            MainCamera();
        }
    }
}
