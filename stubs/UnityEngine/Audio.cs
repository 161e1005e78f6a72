// Stand-in for Unity's AudioSource, AudioClip and UnityEngine.Audio mixer types (the engine is not
// rebuilt): they play nothing but keep their state. A source counts as playing from Play() until the
// clip's length has passed in real time (unless it loops), or until Stop() or its disabling.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        // Set by whoever builds the clip (asset data); the clip holds no samples.
        public float length { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private float m_Pitch = 1f;
        [SerializeField] private bool m_Loop;
        [SerializeField] private Audio.AudioMixerGroup m_Output;

        private bool _playing;
        private float _startTime;   // Time.unscaledTime when Play() was called (audio ignores timeScale)

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public float volume { get => m_Volume; set => m_Volume = Math.Clamp(value, 0f, 1f); }
        public bool loop { get => m_Loop; set => m_Loop = value; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get => m_Output; set => m_Output = value; }

        public bool isPlaying
        {
            get
            {
                if (!_playing) return false;
                if (m_Clip == null || (!m_Loop && (Time.unscaledTime - _startTime) * Math.Abs(m_Pitch) >= m_Clip.length))
                {
                    _playing = false;
                }
                return _playing;
            }
        }

        public void Play()
        {
            // Like Unity, a disabled source or one without a clip does not play.
            if (!isActiveAndEnabled || m_Clip == null) return;
            _playing = true;
            _startTime = Time.unscaledTime;
        }

        public void Stop() => _playing = false;

        // Unity stops a source when it or its GameObject is disabled.
        private void OnDisable() => _playing = false;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        // Stand-in state: the snapshot this mixer was last told to move to.
        public AudioMixerSnapshot activeSnapshot { get; internal set; }
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; set; }
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer { get; set; }

        public void TransitionTo(float timeToReach)
        {
            if (audioMixer != null) audioMixer.activeSnapshot = this;
        }
    }
}
