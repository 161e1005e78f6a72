/*
 * Keeps a single loading screen alive across scene loads and, when shown, enables one random
 * background for the chosen idol. Initialize collects each child's children into a list stored
 * under that child's name and hides them all. _habilitarLoading recentres the screen on the main
 * camera, hides every image and enables one picked for ControladorIdol.nomeIdolEscolhida. Update
 * keeps it on the camera while it is active.
 */
using Quametra.Audio;
using System.Collections.Generic;
using UnityEngine;

public class Loading : Quametra.QuametraBehaviour
{
    public static Loading Instance;
    public Dictionary<string, List<GameObject>> _backgroundPorPersonagem;

    private void Awake()
    {
        // If any other Loading exists, this copy destroys itself and returns before reaching
        // DontDestroyOnLoad.
        if (FindObjectsOfType(typeof(Loading)).Length > 1)
        {
            GameObject.Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Initialize()
    {
        base.Initialize();
        Instance = this;
        //BACKGROUND DE LOADING
        if (transform.childCount == 0 || transform.GetChild(0).childCount == 0)
        {
            Debug.LogError("Não tem nenhuma imagem de loading no padrao correto");
            return;
        }
        _backgroundPorPersonagem = new Dictionary<string, List<GameObject>>();
        for(int i = 0;i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            List<GameObject> list = new List<GameObject>();
            for(int j = 0; j < child.childCount; j++)
            {
                list.Add(child.GetChild(j).gameObject);
                child.GetChild(j).gameObject.SetActive(false);
            }
            _backgroundPorPersonagem.Add(child.name, list);
        }
        gameObject.SetActive(false);
    }

    private void Update()
    {
        Vector3 posicaoFixada = Camera.main.transform.position;
        // Takes the camera's x and y but keeps this object's own z.
        posicaoFixada.z = transform.position.z;
        transform.position = posicaoFixada;
    }

    public void _habilitarLoading(bool status)
    {
        Vector3 posicaoFixada = Camera.main.transform.position;
        posicaoFixada.z = transform.position.z;
        transform.position = posicaoFixada;
        gameObject.SetActive(status);

        foreach(var item in _backgroundPorPersonagem)
        {
            foreach (var itemgameobject in item.Value)
                itemgameobject.SetActive(false);
        }

        // With false, the picked image is set inactive too, so everything ends hidden.
        ativarBackgroundAleatorio(status);
    }

    private void ativarBackgroundAleatorio(bool status)
    {
        string nomePersonagem = ControladorIdol.nomeIdolEscolhida;
        if (_backgroundPorPersonagem.ContainsKey(nomePersonagem))
        {
            // Integer Random.Range excludes the maximum, so a group of 3 yields index 0, 1 or 2.
            GameObject backgroundUnico = _backgroundPorPersonagem[nomePersonagem][Random.Range(0, _backgroundPorPersonagem[nomePersonagem].Count)];
            backgroundUnico.SetActive(status);
        }
    }

    public Transform recuperarTransform()
    {
        return transform;
    }

}
