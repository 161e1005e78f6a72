/*
 * Sets Unity's target frame rate to FrameRateDesktop on Awake and logs the applied value.
 */
using UnityEngine;
public class AjustarFrameRateApplication : MonoBehaviour
{
    [SerializeField] int FrameRateDesktop = 60;
    [SerializeField] int FrameRateMobile = 30;
    void Awake()
    {
        Application.targetFrameRate = FrameRateDesktop;
        Debug.Log("Frame Rate: " + Application.targetFrameRate);
    }
}
