// Stand-in for EZ Camera Shake's EZCameraShake.CameraShaker (the library is not served by any registry): the component
// on the camera that runs the shakes and, every Update, moves and turns the camera by the sum of their offsets. The
// offset of the last frame is taken off first, so whatever else moves the camera keeps working and the camera is back
// at its rest position once the shakes are over.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        /// <summary>The shaker of the camera that woke last.</summary>
        public static CameraShaker Instance;

        /// <summary>Position influence of shakes started with StartShake.</summary>
        public Vector3 DefaultPosInfluence = new Vector3(0.15f, 0.15f, 0.15f);

        /// <summary>Rotation influence of shakes started with StartShake.</summary>
        public Vector3 DefaultRotInfluence = new Vector3(1, 1, 1);

        readonly List<CameraShakeInstance> cameraShakeInstances = new List<CameraShakeInstance>();

        // Offsets put on the camera in the last Update.
        Vector3 deslocamentoAplicado = Vector3.zero;
        Quaternion rotacaoAplicada = Quaternion.identity;

        void Awake()
        {
            Instance = this;
        }

        void Update()
        {
            Vector3 deslocamento = Vector3.zero;
            Vector3 rotacao = Vector3.zero;

            for (int i = cameraShakeInstances.Count - 1; i >= 0; i--)
            {
                CameraShakeInstance shake = cameraShakeInstances[i];

                if (shake.CurrentState == CameraShakeState.Inactive && shake.DeleteOnInactive)
                {
                    cameraShakeInstances.RemoveAt(i);
                }
                else if (shake.CurrentState != CameraShakeState.Inactive)
                {
                    Vector3 amt = shake.UpdateShake(Time.deltaTime);
                    deslocamento = deslocamento + new Vector3(
                        amt.x * shake.PositionInfluence.x,
                        amt.y * shake.PositionInfluence.y,
                        amt.z * shake.PositionInfluence.z);
                    rotacao = rotacao + new Vector3(
                        amt.x * shake.RotationInfluence.x,
                        amt.y * shake.RotationInfluence.y,
                        amt.z * shake.RotationInfluence.z);
                }
            }

            transform.localPosition = transform.localPosition - deslocamentoAplicado + deslocamento;
            deslocamentoAplicado = deslocamento;

            Quaternion novaRotacao = Quaternion.Euler(rotacao);
            transform.localRotation = transform.localRotation * Quaternion.Inverse(rotacaoAplicada) * novaRotacao;
            rotacaoAplicada = novaRotacao;
        }

        /// <summary>
        /// Shakes once: rises over fadeInTime, then falls over fadeOutTime, and is dropped afterwards.
        /// </summary>
        public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime,
            Vector3 posInfluence, Vector3 rotInfluence)
        {
            CameraShakeInstance shake = new CameraShakeInstance(magnitude, roughness, fadeInTime, fadeOutTime);
            shake.PositionInfluence = posInfluence;
            shake.RotationInfluence = rotInfluence;
            cameraShakeInstances.Add(shake);
            return shake;
        }

        /// <summary>
        /// Starts a shake that rises over fadeInTime and lasts until its StartFadeOut is called.
        /// </summary>
        public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
        {
            CameraShakeInstance shake = new CameraShakeInstance(magnitude, roughness);
            shake.PositionInfluence = DefaultPosInfluence;
            shake.RotationInfluence = DefaultRotInfluence;
            shake.StartFadeIn(fadeInTime);
            cameraShakeInstances.Add(shake);
            return shake;
        }
    }
}
