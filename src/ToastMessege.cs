/*
 * Shows a shared toast object for tempo seconds and fades it out. For Japanese or Mandarin saves,
 * the first child's Image shows this component's sprite and the text is hidden; otherwise the
 * child image is hidden and the text copies toastText. The background and the visible part fade to
 * zero over tempo minus 0.2 seconds, and an Invoke hides the toast when tempo runs out.
 */
using Quametra.Util;
using UnityEngine;
using UnityEngine.UI;

public class ToastMessege : MonoBehaviour
{
    [SerializeField] private Text toastText;
    [SerializeField] private Image Imagem;
    [SerializeField] GameObject toast;
    [SerializeField] private float tempo = 3;

    public void _ExbirToast()
    {

        // Every instance's pending hide is cancelled so an earlier toast cannot hide this one
        // early.
        foreach (var item in FindObjectsOfType<ToastMessege>())
        {
            item.CancelInvoke();
        }

        toast.SetActive(true);

        if (KawaiiAutoSave.Instance.kawaiiSaveFile.lingua == Define.Lingua.JAPANESE || KawaiiAutoSave.Instance.kawaiiSaveFile.lingua == Define.Lingua.CHINESE_MANDARIN)
        {
            toast.transform.GetChild(0).GetComponent<Image>().enabled = true;
            toast.transform.GetChild(0).GetComponent<Image>().sprite = Imagem.sprite;
            toast.transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(1f, 0, false);
            toast.transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(0, tempo - .2f, false);
            toast.GetComponentInChildren<Text>().enabled = false;
        }
        else
        {
            toast.transform.GetChild(0).GetComponent<Image>().enabled = false;
            toast.GetComponentInChildren<Text>().enabled = true;
            toast.GetComponentInChildren<Text>().text = toastText.text;
            toast.GetComponentInChildren<Text>().CrossFadeAlpha(1f, 0, false);
            toast.GetComponentInChildren<Text>().CrossFadeAlpha(0, tempo - .2f, false);
        }
        toast.GetComponent<Image>().CrossFadeAlpha(1f, 0, false);
        toast.GetComponent<Image>().CrossFadeAlpha(0, tempo - .2f, false);

        Invoke("desabilitar", tempo);
    }

    void desabilitar()
    {
        toast.SetActive(false);
    }

}
