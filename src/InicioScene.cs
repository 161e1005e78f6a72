/*
 * When the scene initializes, hides the loading overlay if a Loading instance exists.
 */
using Quametra;
using UnityEngine;

public class InicioScene : QuametraBehaviour
{
    public override void Initialize()
    {
        base.Initialize();
        
        if (Loading.Instance != null)
        {
            Loading.Instance._habilitarLoading(false);
        }

    }
}
