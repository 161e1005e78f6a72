// The menu scene ("personagem"): idol shop, stage select, modes, settings.
using UnityEngine;

namespace Host
{
    public static partial class Cenas
    {
        private static void Menu()
        {
            Camera();
        }
    }
}
