// The stage scenes ("fase1".."fase9"): the idol, the fans, the HUD.
using UnityEngine;

namespace Host
{
    public static partial class Cenas
    {
        private static void Fase(int numero)
        {
            Camera();
        }
    }
}
