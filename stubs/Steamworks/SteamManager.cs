// Stand-in for Steamworks.NET's SteamManager sample script (global namespace; the Steam client is not
// rebuilt): Initialized is true while a SteamManager is alive (from its Awake on), it is kept across
// scene loads like the original, and it pumps SteamAPI.RunCallbacks every frame.
using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    private static SteamManager s_instance;
    private bool m_bInitialized;

    public static bool Initialized
    {
        get { return s_instance != null && s_instance.m_bInitialized; }
    }

    protected virtual void Awake()
    {
        // Only one SteamManager: a later copy removes itself.
        if (s_instance != null)
        {
            Destroy(gameObject);
            return;
        }
        s_instance = this;
        DontDestroyOnLoad(gameObject);
        m_bInitialized = true;
    }

    protected virtual void OnDestroy()
    {
        if (s_instance != this)
        {
            return;
        }
        s_instance = null;
    }

    protected virtual void Update()
    {
        if (!m_bInitialized)
        {
            return;
        }
        SteamAPI.RunCallbacks();
    }
}
