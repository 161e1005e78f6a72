/*
 * Keeps the attached camera's viewport at a 16:9 aspect by letterboxing or pillarboxing it. The
 * viewport is recomputed on Awake and every frame, so screen size changes are followed.
 */
using UnityEngine;

namespace Quametra
{
    [AddComponentMenu("Quametra/GUI/Ajustar Camera")]
    public class AjustarCamera : MonoBehaviour
    {

        // Use this for initialization
        void Awake()
        {
            Ajustar();
        }

        // Update is called once per frame
        void Update()
        {
            Ajustar();
        }
        private void Ajustar()
        {
            float targetAspect = 16f / 9f;

            float currentAspect = (float)Screen.width / (float)Screen.height;

            float scaleHeight = currentAspect / targetAspect;

            Camera cam = GetComponent<Camera>();

            // A screen narrower than 16:9 keeps full width and gets a reduced height, centred
            // vertically. A 4:3 screen gives a height of 1.333 / 1.778 = 0.75 and y = 0.125.
            if (scaleHeight < 1)
            {

                Rect rect = cam.rect;

                rect.width = 1;
                rect.height = scaleHeight;
                rect.x = 0;
                rect.y = (1f - scaleHeight) / 2;

                cam.rect = rect;
            }
            else
            {
                // On a wider screen, 21:9 gives scaleHeight 1.3125, so the width is 0.762, centred
                // at x 0.119. An exact 16:9 screen also lands here, with width 1.
                float scaleWidth = 1f / scaleHeight;

                Rect rect = cam.rect;

                rect.width = scaleWidth;
                rect.height = 1f;
                rect.x = (1f - scaleWidth) / 2f;
                rect.y = 0;

                cam.rect = rect;
            }
        }
    }
}
