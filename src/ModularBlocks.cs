using UnityEngine;

/// <summary>
/// Os filhos são os blocos do fundo, lado a lado em x e com o mesmo espaçamento. Ao andar numa direção, o bloco mais
/// distante do outro lado passa para depois do bloco mais distante desse lado.
/// </summary>
public class ModularBlocks : MonoBehaviour
{
    /// <summary>
    /// Bloco com o maior x.
    /// </summary>
    public Transform BlocoMaisDistanteRight
    {
        get { return blocoMaisDistante(1); }
    }

    /// <summary>
    /// Bloco com o menor x.
    /// </summary>
    public Transform BlocoMaisDistanteLeft
    {
        get { return blocoMaisDistante(-1); }
    }

    /// <summary>
    /// direcao +1 (direita) ou -1 (esquerda): leva o bloco mais distante do lado oposto para depois do mais distante
    /// nessa direção, e repete enquanto a camera ainda estiver além dele (a camera pode ter andado mais de um bloco).
    /// </summary>
    public void moverBlocosNovaPosicao(Transform camera, int direcao)
    {
        if (transform.childCount < 2 || direcao == 0)
            return;

        direcao = direcao > 0 ? 1 : -1;

        // Largura de um bloco: o espaçamento entre eles.
        float largura = (BlocoMaisDistanteRight.position.x - BlocoMaisDistanteLeft.position.x) / (transform.childCount - 1);

        if (largura <= 0)
            return;

        for (int i = 0; i < transform.childCount; i++)
        {
            Transform destino = blocoMaisDistante(direcao);
            Transform bloco = blocoMaisDistante(-direcao);

            Vector3 novaPosicao = bloco.position;
            novaPosicao.x = destino.position.x + largura * direcao;
            bloco.position = novaPosicao;

            // Para quando o bloco mais distante já está à frente da camera.
            if ((bloco.position.x - camera.position.x) * direcao >= 0)
                break;
        }
    }

    Transform blocoMaisDistante(int direcao)
    {
        Transform maisDistante = null;

        for (int i = 0; i < transform.childCount; i++)
        {
            Transform bloco = transform.GetChild(i);

            if (maisDistante == null || (bloco.position.x - maisDistante.position.x) * direcao > 0)
                maisDistante = bloco;
        }

        return maisDistante;
    }
}
