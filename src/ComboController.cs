/*
 * Turns each hit in infinite mode into score multiplied by a combo multiplier. It counts
 * consecutive hits and raises the multiplier each time the count reaches a configured step, up to
 * the number of combo modifier images. Each raise shows the matching image, updates the "xN" text,
 * plays its animation and restarts the count. Between raises, a marker image shrinks from
 * ScaleInicial toward ScaleFinal in step with progress. Score and kills go to the ControladorUI on
 * the same GameObject, and each scored hit shows a "+N" text taken from a pool that a coroutine
 * hides after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Quametra.kawaiideathudesu.inimigo;

/// <summary>
/// Classe que controla toda a mecanica score, kill da partida
/// </summary>
public class ComboController : MonoBehaviour, IComboController
{
    [Header("Agregador sprites modificador combos")]
    [ReadOnly] [SerializeField] private Transform _agregador;

    [Header("Configuracoes modificador combos")]
    [Tooltip(
        "Sempre que acabar o combo, seja pelo tempo ou por dano na idol. O valor será multiplicado pelo multiplicador definido. Depois de tantas pancadas esse multiplicador vai aumentar. Ex: começa multiplicando por 1, dois de 50 pancadas por 2 e assim por diante")]
    [SerializeField] private int _numeroParaElevarMultiplicadorFinal = 25;

    /// <summary>
    /// Starts at 1 and never goes above the image count, because a raise happens only while it is
    /// below that count.
    /// </summary>
    [ReadOnly] [SerializeField] private int _multiplicadorFinal = 1;

    [Header("Texto com o multiplicador de combo")]
    [ReadOnly] [SerializeField] private Text _multiplicadorText;

    [Header("Texto com o Incremento de combo")]
    [SerializeField] private Text _incrementadortext;

    [ReadOnly] [SerializeField] private float _tempoAnimacaoIncrementadorText;

    [ReadOnly] [SerializeField] private int _pancadasConsecutivas;

    [Header("Marcacao Visual da Mudança de Multiplicação de Combo")]
    [SerializeField] private Image _marcacaoMultiplicadorCombo;
    [SerializeField] private Vector2 ScaleInicial;
    

    [SerializeField] private Vector2 ScaleFinal;
    
    [ReadOnly] [SerializeField] private List<GameObject> _imagensModificadorCombo;
    /// <summary>
    /// The total amount the marker shrinks over one step, set in reset as ScaleInicial.x minus
    /// ScaleFinal.x; for example, 1 minus 0.5 gives 0.5.
    /// </summary>
    [ReadOnly] [SerializeField] private float _valorAtualScaleMarcador;
    
    private ControladorUI _scoreKill;
    /// <summary>
    /// Clones of the _incrementadortext template; an inactive clone is free to be reused.
    /// </summary>
    private List<Text> _poolIncrementText;



    private void Start()
    {
        
        _scoreKill = GetComponent<ControladorUI>();
        _poolIncrementText = new List<Text>();

        // reset sets the multiplier text, the images and the marker scale, so those references
        // must already be assigned when Start runs.
        reset();
    }

    private void Update()
    {

        if (EnemyController._enemyType != TipoModoShow.INFINITE)
        {
            return;
        }

    }
    

    public void adicionarScore(int pontuacao)
    {
        
        // Outside infinite mode, a hit adds no score through this method.
        if (EnemyController._enemyType != TipoModoShow.INFINITE)
        {
            return;
        }
        
        // With a step of 25 and 5 images, the 25th hit raises the multiplier from 1 to 2 and sets
        // the count back to 0. Once the multiplier reaches 5, no more raises happen and the count
        // keeps growing.
        _pancadasConsecutivas += 1;
       
       //Modificar o multiplicador do combo sempre na vez do xx em  xx pancadas
        if(_pancadasConsecutivas != 0 && _pancadasConsecutivas % _numeroParaElevarMultiplicadorFinal == 0 && _multiplicadorFinal < _imagensModificadorCombo.Count)
        {
            _multiplicadorFinal += 1;
            _multiplicadorText.text = "x" + _multiplicadorFinal;
            _multiplicadorText.GetComponent<Animator>().SetTrigger("ativar");
            // Every image is hidden first, so only the image for the current multiplier stays
            // visible.
            desativarImages();
            
            // The image index is the multiplier minus one, so x2 shows the second image.
            ativarImagemCombo(_multiplicadorFinal-1);
            _marcacaoMultiplicadorCombo.rectTransform.localScale = new Vector2(ScaleInicial.x, ScaleInicial.y);
            // Clearing the count here makes the marker progress start again from ScaleInicial.
            _pancadasConsecutivas = 0;
        }

        if (_multiplicadorFinal < _imagensModificadorCombo.Count)
        {
            // With 10 of 25 hits and a shrink of 0.5, the offset is 0.4 × 0.5 = 0.2, so both axes
            // become ScaleInicial minus 0.2. At the maximum multiplier the marker is no longer
            // updated and keeps its last scale.
            atualizarMarcadorCombo(((float) _pancadasConsecutivas / (float) _numeroParaElevarMultiplicadorFinal) * _valorAtualScaleMarcador);
        }
        
                
        // The UI receives the base points times the multiplier; for example, 10 points at x3 sends
        // 30.
        _scoreKill.setScore(pontuacao * _multiplicadorFinal);

        Text incrementText = recuperarTextIncrementador();
        incrementText.text = "+" + (pontuacao * _multiplicadorFinal);

    }

    public void adicionarKill(int valor, bool porSkill)
    {
        // Kills are passed on unchanged, with no multiplier and no mode check.
        _scoreKill.setKill(valor, porSkill);
    }

    public void reset()
    {
        _multiplicadorFinal = 1;
        _pancadasConsecutivas = 0;
        _multiplicadorText.text = "x" + _multiplicadorFinal;
        desativarImages();
        
        ativarImagemCombo(_multiplicadorFinal-1);
        // The offset is derived from the x axis only, but atualizarMarcadorCombo subtracts it from
        // both axes.
        _valorAtualScaleMarcador = ScaleInicial.x - ScaleFinal.x;
       
        _marcacaoMultiplicadorCombo.rectTransform.localScale = new Vector2(ScaleInicial.x, ScaleInicial.y);
    }

    private void ativarImagemCombo(int index)
    {
        // A null slot just leaves no combo image showing.
        if (_imagensModificadorCombo[index] == null)
        {
            return;
        }
        _imagensModificadorCombo[index].SetActive(true);
    }

    private void atualizarMarcadorCombo(float valorAtual)
    {
        Debug.Log("Valor para marcacao de combo " + valorAtual);
        _marcacaoMultiplicadorCombo.rectTransform.localScale = new Vector2(ScaleInicial.x - valorAtual, ScaleInicial.y - valorAtual);
    }

    private void desativarImages()
    {
        foreach (var imagem in _imagensModificadorCombo)
        {
            imagem.SetActive(false);
        }
    }

    ///<summary>
    /// Responsavel por gerenciar pool de objetos e recuperar text para incrementador visual do score na tela.
    ///</summary>
    private Text recuperarTextIncrementador()
    {
        // Reuses the first inactive text; a text stays active while its hide coroutine is waiting.
        foreach (var t in _poolIncrementText)
        {
            if (!t.gameObject.activeSelf)
            {
                t.gameObject.SetActive(true);
                StartCoroutine(desativarTextoIncrementador(t));
                return t;
            }
        }


        // When no text is free, the template is cloned under the same parent, so the pool grows to
        // the largest number of "+N" texts shown within one hide delay.
        Text textUi = Instantiate(_incrementadortext, _incrementadortext.transform.parent);
        textUi.gameObject.SetActive(true);
        _poolIncrementText.Add(textUi);

        StartCoroutine(desativarTextoIncrementador(textUi));

        return textUi;
    }

    private IEnumerator desativarTextoIncrementador(Text t)
    {
        // WaitForSeconds runs on scaled time, so a lower Time.timeScale makes the text stay
        // visible longer.
        yield return new WaitForSeconds(_tempoAnimacaoIncrementadorText);
        t.gameObject.SetActive(false);
    }
}
