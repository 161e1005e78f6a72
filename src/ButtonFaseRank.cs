/*
 * Holds nine phase buttons as a serializable group, so they can be set in the Inspector. Both
 * methods change all nine at once: one sets whether they are interactable, the other whether their
 * GameObjects are active.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ButtonFaseRank 
{
    public Button fase1, fase2, fase3, fase4, fase5, fase6, fase7, fase8, fase9;
    public void habilitarBotoes(bool habilitar)
    {
        fase1.interactable = habilitar;
        fase2.interactable = habilitar;
        fase3.interactable = habilitar;
        fase4.interactable = habilitar;
        fase5.interactable = habilitar;
        fase6.interactable = habilitar;
        fase7.interactable = habilitar;
        fase8.interactable = habilitar;
        fase9.interactable = habilitar;
    }
    /// <summary>
    /// The flag goes straight to SetActive, so true shows all nine buttons and false hides them.
    /// </summary>
    public void desativarBotoes(bool desativar)
    {
        fase1.gameObject.SetActive(desativar);
        fase2.gameObject.SetActive(desativar);
        fase3.gameObject.SetActive(desativar);
        fase4.gameObject.SetActive(desativar);
        fase5.gameObject.SetActive(desativar);
        fase6.gameObject.SetActive(desativar);
        fase7.gameObject.SetActive(desativar);
        fase8.gameObject.SetActive(desativar);
        fase9.gameObject.SetActive(desativar);
    }
}
