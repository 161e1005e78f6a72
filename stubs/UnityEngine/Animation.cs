// Stand-in for Unity's Animator and animation assets (the engine is not rebuilt): the Animator keeps
// its parameters by name and runs no state machine; clips only carry a name and a length. A state's
// StateMachineBehaviours are attached by the host to the controller under the bool parameter that
// enters the state, and get OnStateUpdate every frame while that bool is on.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        // Set by whoever builds the clip (asset data).
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];

        // Host side: the behaviours of the states, each under the bool parameter that enters its state.
        internal readonly List<(string state, StateMachineBehaviour behaviour)> behaviours = new List<(string, StateMachineBehaviour)>();

        public void AddBehaviour(string stateBool, StateMachineBehaviour behaviour) => behaviours.Add((stateBool, behaviour));
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        [SerializeField] private RuntimeAnimatorController m_Controller;
        [SerializeField] private float m_Speed = 1f;

        // Parameters are runtime state (not serialized); a trigger is a bool that stays set until reset.
        private Dictionary<string, bool> _bools;
        private Dictionary<string, float> _floats;
        private Dictionary<string, int> _ints;

        private Dictionary<string, bool> Bools => _bools ??= new Dictionary<string, bool>();
        private Dictionary<string, float> Floats => _floats ??= new Dictionary<string, float>();
        private Dictionary<string, int> Ints => _ints ??= new Dictionary<string, int>();

        public RuntimeAnimatorController runtimeAnimatorController { get => m_Controller; set => m_Controller = value; }
        public float speed { get => m_Speed; set => m_Speed = value; }

        public void SetTrigger(string name) => Bools[name] = true;
        public void SetBool(string name, bool value) => Bools[name] = value;
        public bool GetBool(string name) => Bools.TryGetValue(name, out bool v) && v;
        public void SetFloat(string name, float value) => Floats[name] = value;
        public void SetInteger(string name, int value) => Ints[name] = value;

        // Unity calls OnStateUpdate on every frame of a state: here, of each state whose bool is on.
        private void Update()
        {
            if (m_Controller == null) return;
            foreach ((string state, StateMachineBehaviour behaviour) in m_Controller.behaviours.ToArray())
            {
                if (GetBool(state)) behaviour.OnStateUpdate(this, default, 0);
            }
        }

        // Back to the entry state: the parameters return to their defaults.
        public void Rebind()
        {
            Bools.Clear();
            Floats.Clear();
            Ints.Clear();
        }

        // Without a state machine the "current" clip is the controller's first one.
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            if (m_Controller == null || m_Controller.animationClips == null || m_Controller.animationClips.Length == 0)
            {
                return new AnimatorClipInfo[0];
            }
            return new[] { new AnimatorClipInfo { clip = m_Controller.animationClips[0] } };
        }
    }
}
