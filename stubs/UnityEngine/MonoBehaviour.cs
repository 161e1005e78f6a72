// Stand-in for Unity's MonoBehaviour, coroutines and yield instructions (the engine is not rebuilt):
// coroutines resume after Update (WaitForSeconds in scaled time, WaitForSecondsRealtime in real time,
// WaitUntil/WaitWhile when their test passes, anything else the next frame) or at the end of the frame
// (WaitForEndOfFrame); Invoke calls a method by name after a delay in scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutine(this, c => c.routine == routine);

        public void StopAllCoroutines() => Engine.StopCoroutine(this, c => true);

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.target == this);

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method.Name == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly double until;
        public WaitForSecondsRealtime(float time) { until = Time.unscaledClock + time - 1e-6; }
        public override bool keepWaiting => Time.unscaledClock < until;
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingFor;  // what it last yielded
        internal int yieldFrame;     // Time.frameCount when it yielded
        internal double resumeAt;    // scaled clock, for WaitForSeconds
        internal bool done;
    }

    public static partial class Engine
    {
        internal sealed class PendingInvoke
        {
            internal MonoBehaviour target;
            internal MethodInfo method;
            internal double due;
        }

        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.go == null || !owner.go.activeInHierarchy || owner.destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines)
            {
                if (ReferenceEquals(c.owner, owner) && which(c)) c.done = true;
            }
        }

        static void StopCoroutinesOf(GameObject go)
        {
            foreach (Coroutine c in coroutines)
            {
                if (c.owner.go == go) c.done = true;
            }
        }

        // Runs the coroutine up to its next yield.
        static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || c.done)
            {
                c.done = true;
                return;
            }
            c.waitingFor = c.routine.Current;
            c.yieldFrame = Time.frameCount;
            if (c.waitingFor is WaitForSeconds w) c.resumeAt = Time.scaledClock + w.seconds - 1e-6;
        }

        static bool Ready(Coroutine c)
        {
            switch (c.waitingFor)
            {
                case WaitForSeconds _: return Time.scaledClock >= c.resumeAt;
                case CustomYieldInstruction y: return !y.keepWaiting;
                // A yielded Coroutine or IEnumerator lands here and simply resumes the next frame.
                // The stub neither waits for the other coroutine to finish nor runs the yielded
                // enumerator, where Unity does both.
                default: return true;
            }
        }

        // After Update: every coroutine that yielded in an earlier frame and whose wait is over.
        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.waitingFor is WaitForEndOfFrame || c.yieldFrame >= Time.frameCount) continue;
                bool ready;
                try
                {
                    ready = Ready(c);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.done = true;
                    continue;
                }
                if (ready) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void RunEndOfFrame()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && c.waitingFor is WaitForEndOfFrame) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Invoke(MonoBehaviour target, string methodName, float time)
        {
            MethodInfo m = FindMethod(target.GetType(), methodName, null);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            invokes.Add(new PendingInvoke { target = target, method = m, due = Time.scaledClock + time - 1e-6 });
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv) || Time.scaledClock < inv.due) continue;
                invokes.Remove(inv);
                if (!inv.target.destroyed) Call(inv.target, inv.method, null);
            }
        }
    }
}
