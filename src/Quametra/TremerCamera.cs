/*
 * Wraps the EZCameraShake CameraShaker. ParametroShake bundles the shake settings. TremerCamera
 * either reuses one long-lived shake instance, fading it in and then out, or fires a one-off
 * ShakeOnce. The preset methods build ParametroShake values for either call.
 */
using System.Collections;
using EZCameraShake;
using UnityEngine;

namespace Quametra
{
    public struct ParametroShake
    {
        public float maginitude;
        public float roughness;
        public float fadeInTime;
        public float fadeOutTime;
        public Vector3 position;
        public Vector3 rotation;

        public ParametroShake(float maginitude, float roughness , float fadeIntime, float fadeOutTime, Vector3 position, Vector3 rotation)
        {
            this.maginitude = maginitude;
            this.roughness = roughness;
            this.fadeInTime = fadeIntime;
            this.fadeOutTime = fadeOutTime;
            this.position = position;
            this.rotation = rotation;
        }
    }

    [AddComponentMenu("Quametra/GUI/Camera Shake")]
    [RequireComponent(typeof(CameraShaker))]

    public class TremerCamera : MonoBehaviour
    {
        CameraShakeInstance _shakeInstance;
        void Start()
        {
            // Creates the reusable instance and fades it out at once, so it starts silent. Setting
            // DeleteOnInactive to false keeps it registered after the fade, so shakeCamera can
            // reuse it.
            _shakeInstance = CameraShaker.Instance.StartShake(.15f, 10, 0);
            _shakeInstance.StartFadeOut(0);
            _shakeInstance.DeleteOnInactive = false;
        }

        /// <summary>
        /// Uses the instance created in Start, so it must not be called before Start has run. The
        /// rotation in the parameters is not applied here, only in ShakeCameraOnce.
        /// </summary>
        public void shakeCamera(ParametroShake parametros)
        {
            _shakeInstance.Magnitude = parametros.maginitude;
            _shakeInstance.Roughness = parametros.roughness;
            _shakeInstance.PositionInfluence =parametros.position;
            // The fade-out starts once the fade-in is over; a fade-out still waiting from an
            // earlier call is dropped.
            StopAllCoroutines();
            _shakeInstance.StartFadeIn(parametros.fadeInTime);
            // With a zero fade-in, the fade-out starts right away. For example, fadeIn 0.5 and
            // fadeOut 1 build the shake up over 0.5 s and then let it decay over 1 s.
            if (parametros.fadeInTime > 0)
                StartCoroutine(iniciarFadeOut(parametros.fadeInTime, parametros.fadeOutTime));
            else
                _shakeInstance.StartFadeOut(parametros.fadeOutTime);
        }
        IEnumerator iniciarFadeOut(float fadeInTime, float fadeOutTime)
        {
            yield return new WaitForSeconds(fadeInTime);
            _shakeInstance.StartFadeOut(fadeOutTime);
        }
        public void ShakeCameraOnce (ParametroShake parametroShake)
        {
            CameraShaker.Instance.ShakeOnce(parametroShake.maginitude, parametroShake.roughness, parametroShake.fadeInTime, parametroShake.fadeOutTime, parametroShake.position, parametroShake.rotation);
        }
        #region "Parametros"

        /// <summary>
        /// The two fixed presets differ only in magnitude: 1 here and 2 in parametroDanoFa. Both
        /// use an instant fade-in, a fade-out time of 1 and a position influence of 0.25 on x and
        /// y.
        /// </summary>
        public ParametroShake parametroDefault()
        {
            return new ParametroShake(1, 20, 0, 1, new Vector3(.25f, .25f), Vector3.zero);
        }
        public ParametroShake parametroDanoFa()
        {
            return new ParametroShake(2, 20, 0, 1, new Vector3(.25f, .25f), Vector3.zero);
        }
        public ParametroShake parametroCustomizado(float Magnitude,float Roughness,float fadeIn,float fadeout,Vector3 position)
        {
            return new ParametroShake(Magnitude, Roughness , fadeIn, fadeout, position,Vector3.zero);
        }
        #endregion





    }

}
