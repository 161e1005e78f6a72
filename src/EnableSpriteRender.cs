/*
 * Every frame, enables or disables each listed SpriteRenderer to match the enabled state of this
 * object's own SpriteRenderer.
 */
using UnityEngine;

public class EnableSpriteRender : MonoBehaviour {

    public SpriteRenderer[] spriteReder;
    SpriteRenderer _spriteRender;
    bool state;

    void Start()
    {
        _spriteRender = GetComponent<SpriteRenderer>();
    }

    void Update () {
		if(_spriteRender.enabled)
        {
            foreach (var i in spriteReder)
            {
                i.enabled = true;
            }
        }else if (!_spriteRender.enabled)
        {
            foreach (var i in spriteReder)
            {
                i.enabled = false;
            }
        }
    }
}
