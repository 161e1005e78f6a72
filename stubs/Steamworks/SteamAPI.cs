// Stand-in for Steamworks.NET's SteamAPI, SteamUser and CallResult<T> (the Steam client is not rebuilt):
// API calls finish at once on this machine and their results wait in a queue until the next
// SteamAPI.RunCallbacks, which hands each one to the CallResult set for its handle.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        private static readonly List<KeyValuePair<ulong, object>> completed = new List<KeyValuePair<ulong, object>>();
        private static readonly Dictionary<ulong, ICallResult> waiting = new Dictionary<ulong, ICallResult>();
        private static ulong lastCall;
        private static bool running;

        /// <summary>
        /// Delivers the results completed before this call. A call made from inside a handler is a
        /// no-op, and results queued by handlers wait for the next call (the next frame).
        /// </summary>
        public static void RunCallbacks()
        {
            if (running)
            {
                return;
            }
            running = true;
            try
            {
                List<KeyValuePair<ulong, object>> prontos = new List<KeyValuePair<ulong, object>>(completed);
                completed.Clear();
                foreach (KeyValuePair<ulong, object> resultado in prontos)
                {
                    // A result nobody waits for is dropped, as Steam does.
                    if (waiting.TryGetValue(resultado.Key, out ICallResult callResult))
                    {
                        waiting.Remove(resultado.Key);
                        callResult.Deliver(resultado.Value);
                    }
                }
            }
            finally
            {
                running = false;
            }
        }

        /// <summary>Queues the result of a finished API call and returns the call's handle.</summary>
        internal static SteamAPICall_t Complete(object result)
        {
            lastCall++;
            completed.Add(new KeyValuePair<ulong, object>(lastCall, result));
            return new SteamAPICall_t(lastCall);
        }

        internal static void Wait(SteamAPICall_t call, ICallResult callResult)
        {
            waiting[call.m_SteamAPICall] = callResult;
        }

        /// <summary>Engine.Reset: results not yet delivered and the CallResults waiting are dropped.</summary>
        internal static void Reset()
        {
            completed.Clear();
            waiting.Clear();
        }

        internal static void Cancel(SteamAPICall_t call, ICallResult callResult)
        {
            if (waiting.TryGetValue(call.m_SteamAPICall, out ICallResult atual) && atual == callResult)
            {
                waiting.Remove(call.m_SteamAPICall);
            }
        }
    }

    internal interface ICallResult
    {
        void Deliver(object result);
    }

    public sealed class CallResult<T> : ICallResult where T : struct
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        private APIDispatchDelegate m_Func;
        private SteamAPICall_t m_hAPICall;
        private bool pending;

        private CallResult(APIDispatchDelegate func)
        {
            m_Func = func;
        }

        public static CallResult<T> Create(APIDispatchDelegate func = null)
        {
            return new CallResult<T>(func);
        }

        /// <summary>Waits for one call; setting another call stops waiting for the previous one.</summary>
        public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
        {
            if (func != null)
            {
                m_Func = func;
            }
            if (pending)
            {
                SteamAPI.Cancel(m_hAPICall, this);
            }
            m_hAPICall = hAPICall;
            pending = true;
            SteamAPI.Wait(hAPICall, this);
        }

        void ICallResult.Deliver(object result)
        {
            pending = false;
            if (m_Func == null)
            {
                return;
            }
            if (result is T valor)
            {
                m_Func(valor, false);
            }
            else
            {
                m_Func(default(T), true);
            }
        }
    }

    public static class SteamUser
    {
        /// <summary>The one user of this machine.</summary>
        public static CSteamID GetSteamID()
        {
            return SteamUserStats.LocalUser;
        }
    }
}
