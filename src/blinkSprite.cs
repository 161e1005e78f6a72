/*
 * While isBlink is set, alternates a SpriteRenderer between blinkColor and its starting colour
 * every timeBlink seconds. It stops itself after about maxTimeExit seconds and otherwise restores
 * the original colour every frame.
 */
using UnityEngine;

public class blinkSprite : MonoBehaviour
{
    private SpriteRenderer _spriteRender;
    public Color blinkColor = new Color32(0xFF, 0x78, 0x78, 0xFF);
    private Color originalColor;
    public bool isBlink;
    public float timeBlink = 0.2f;
    public float maxTimeExit = 1;
    private float time, timeExit;
    private bool state;


    // Start is called before the first frame update
    void Start()
    {
        _spriteRender = this.gameObject.GetComponent<SpriteRenderer>();
        originalColor = _spriteRender.color;
        timeExit = maxTimeExit;
    }

    // Update is called once per frame
    void Update()
    {
        if (isBlink)
        {
            // state starts false, so the first flip restores the original colour and the tint
            // appears timeBlink later. With the defaults of 0.2 and 1 that is roughly five flips
            // per blink.
            if (time <= 0f)
            {
                if (state)
                {
                    _spriteRender.color = blinkColor;
                    state = false;
                }
                else
                {
                    _spriteRender.color = originalColor;
                    state = true;
                }

                time = timeBlink;
            }

            time -= Time.deltaTime;


            if (timeExit > 0)
            {
                timeExit -= Time.deltaTime;
            }
            else
            {
                // The exit timer is reset only when a blink runs out. stopBlink leaves time,
                // timeExit and state partway, so the next startBlink continues from there.
                timeExit = maxTimeExit;
                isBlink = false;
            }
        }
        else
        {
            _spriteRender.color = originalColor;
        }
    }

    public void startBlink()
    {
        isBlink = true;
    }

    public void stopBlink()
    {
        isBlink = false;
    }
}
