using UnityEngine;

/// <summary>
/// Animação de entrada e saída de um elemento de menu: Play faz o objeto aparecer crescendo da
/// escala zero até a sua escala original em duracao segundos; PlayReverse toca no sentido contrario
/// ao ultimo (esconde o que apareceu, mostra de novo o que foi escondido). Começa escondido e usa o
/// tempo real, pois o jogo pode estar pausado.
/// </summary>
public class GUIAnimator : MonoBehaviour
{
    [Tooltip("Tempo da animação em segundos")]
    public float duracao = 1f;

    private Vector3 escalaOriginal;
    private bool aparecer;
    // 0 = escondido, 1 = na escala original
    private float progresso;

    void Awake()
    {
        escalaOriginal = transform.localScale;
        transform.localScale = Vector3.zero;
    }

    public void Play()
    {
        aparecer = true;
    }

    public void PlayReverse()
    {
        aparecer = !aparecer;
    }

    void Update()
    {
        float alvo = aparecer ? 1f : 0f;
        if (progresso == alvo)
            return;

        float passo = duracao > 0f ? Time.unscaledDeltaTime / duracao : 1f;
        progresso = aparecer ? Mathf.Min(1f, progresso + passo) : Mathf.Max(0f, progresso - passo);
        transform.localScale = escalaOriginal * progresso;
    }
}
