// Stand-in for EZ Camera Shake's EZCameraShake.CameraShakeInstance (the library is not served by any registry): one
// shake, smooth noise scaled by its magnitude and by a fade level that rises over the fade-in and falls over the
// fade-out.
using UnityEngine;

namespace EZCameraShake
{
    public enum CameraShakeState
    {
        FadingIn,
        FadingOut,
        Sustained,
        Inactive
    }

    public class CameraShakeInstance
    {
        /// <summary>Strength of the shake.</summary>
        public float Magnitude;

        /// <summary>Speed of the shake: how fast the noise is walked.</summary>
        public float Roughness;

        /// <summary>How much the shake moves the camera on each axis.</summary>
        public Vector3 PositionInfluence;

        /// <summary>How much the shake turns the camera on each axis, in degrees.</summary>
        public Vector3 RotationInfluence;

        /// <summary>When true the shaker drops the shake once it is over.</summary>
        public bool DeleteOnInactive = true;

        float fadeInDuration;
        float fadeOutDuration;
        bool sustain;
        // Fade level from 0 (silent) to 1 (full strength).
        float currentFadeTime;
        float tick;

        /// <summary>
        /// A one-shot shake: fades in over fadeInTime, then fades out over fadeOutTime.
        /// </summary>
        public CameraShakeInstance(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            Magnitude = magnitude;
            Roughness = roughness;
            fadeInDuration = fadeInTime;
            fadeOutDuration = fadeOutTime;

            if (fadeInTime > 0)
            {
                sustain = true;
                currentFadeTime = 0;
            }
            else
            {
                sustain = false;
                currentFadeTime = 1;
            }

            tick = Random.Range(-100f, 100f);
        }

        /// <summary>
        /// A sustained shake: it lasts until StartFadeOut is called.
        /// </summary>
        public CameraShakeInstance(float magnitude, float roughness)
        {
            Magnitude = magnitude;
            Roughness = roughness;
            sustain = true;
            tick = Random.Range(-100f, 100f);
        }

        /// <summary>
        /// Starts rising to full strength over fadeInTime seconds (at once for 0) and then holds it.
        /// </summary>
        public void StartFadeIn(float fadeInTime)
        {
            if (fadeInTime <= 0)
                currentFadeTime = 1;

            fadeInDuration = fadeInTime;
            fadeOutDuration = 0;
            sustain = true;
        }

        /// <summary>
        /// Starts falling to silence over fadeOutTime seconds (at once for 0).
        /// </summary>
        public void StartFadeOut(float fadeOutTime)
        {
            if (fadeOutTime <= 0)
                currentFadeTime = 0;

            fadeOutDuration = fadeOutTime;
            fadeInDuration = 0;
            sustain = false;
        }

        public bool IsShaking
        {
            get { return currentFadeTime > 0 || sustain; }
        }

        public CameraShakeState CurrentState
        {
            get
            {
                if (sustain && currentFadeTime < 1 && fadeInDuration > 0)
                    return CameraShakeState.FadingIn;
                if (!sustain && currentFadeTime > 0)
                    return CameraShakeState.FadingOut;
                if (IsShaking)
                    return CameraShakeState.Sustained;
                return CameraShakeState.Inactive;
            }
        }

        /// <summary>
        /// Advances the shake by deltaTime and gives its offset, each axis within ±Magnitude/2 at full strength.
        /// </summary>
        internal Vector3 UpdateShake(float deltaTime)
        {
            Vector3 amt = new Vector3(
                Ruido.Valor(tick, 0) - 0.5f,
                Ruido.Valor(0, tick) - 0.5f,
                Ruido.Valor(tick, tick) - 0.5f);

            if (sustain)
            {
                if (fadeInDuration > 0 && currentFadeTime < 1)
                    currentFadeTime = System.Math.Min(1f, currentFadeTime + deltaTime / fadeInDuration);
                else if (fadeOutDuration > 0)
                    sustain = false;
            }
            else if (fadeOutDuration > 0)
            {
                currentFadeTime = System.Math.Max(0f, currentFadeTime - deltaTime / fadeOutDuration);
            }
            else
            {
                currentFadeTime = 0;
            }

            if (sustain)
                tick += deltaTime * Roughness;
            else
                tick += deltaTime * Roughness * currentFadeTime;

            return amt * (Magnitude * currentFadeTime);
        }
    }

    /// <summary>
    /// Smooth 2D value noise in [0, 1] (in place of Perlin noise).
    /// </summary>
    static class Ruido
    {
        public static float Valor(float x, float y)
        {
            int x0 = (int)System.Math.Floor(x);
            int y0 = (int)System.Math.Floor(y);
            float fx = Suave(x - x0);
            float fy = Suave(y - y0);

            float a = Lerp(Ponto(x0, y0), Ponto(x0 + 1, y0), fx);
            float b = Lerp(Ponto(x0, y0 + 1), Ponto(x0 + 1, y0 + 1), fx);
            return Lerp(a, b, fy);
        }

        static float Suave(float t)
        {
            return t * t * (3 - 2 * t);
        }

        static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        // Fixed pseudo-random value in [0, 1] for a lattice point.
        static float Ponto(int x, int y)
        {
            unchecked
            {
                uint h = (uint)x * 374761393u + (uint)y * 668265263u;
                h = (h ^ (h >> 13)) * 1274126177u;
                h ^= h >> 16;
                return (h & 0xFFFFFF) / (float)0xFFFFFF;
            }
        }
    }
}
