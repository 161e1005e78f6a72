/*
 * Starts a game mode from a menu button. On click it copies its difficulty, mode type, enemy
 * configuration and stage number into static fields of EnemyController, shows the loading screen
 * if there is one, and loads the named scene after a delay. FaseShop fills the read-only fields
 * before any click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using BayatGames.SaveGameFree;
using Quametra;
using Quametra.save;
using Quametra.kawaiideathudesu.inimigo;

public class ModoJogo: MonoBehaviour
{
	[SerializeField] TipoModoShow _tipoJogo;

	public StructConfigEnemyController _struct;

	//======================================
	[Header(" ----- Apenas Leitura ----- ")]
	[ReadOnly] public DificuldadeShow _dificuldade;
	[ReadOnly] public Button botaoModoJogo;
	[ReadOnly] public int NumeroFase;
	[ReadOnly] public float TimeLoadingFase;
	[ReadOnly] public string NomeFase;
	[ReadOnly] public GameObject PainelModosJogo;
	
	void Start()
	{
		botaoModoJogo = GetComponent<Button>();

		botaoModoJogo.onClick.AddListener(() =>{
			// The static fields are written before the load starts, so the scene loaded next reads
			// this button's settings.
			_definirDificuldade();
			_carregarSceneFase();
		});

	}
	public void _definirDificuldade()
	{	
		EnemyController._enemyLevel = _dificuldade;
		EnemyController._enemyType = TipoJogo;
		EnemyController._enemyStructConfig = _struct;
		EnemyController._numeroFase = NumeroFase;

	}
	public void _carregarSceneFase()
	{
		if(Loading.Instance != null)
		{
			Loading.Instance._habilitarLoading(true);
		}
		StartCoroutine(carregarSceneEnumarator(TimeLoadingFase,NomeFase));
	}
	IEnumerator carregarSceneEnumarator(float time, string nome)
	{
		// Waits TimeLoadingFase seconds (FaseShop passes 0.5 by default) so the loading screen is
		// visible before loading begins.
		yield return new WaitForSeconds(time);
		SceneManager.LoadSceneAsync(nome);
	}


	/// <summary>
	/// Propriedades
	/// </summary>
	public TipoModoShow TipoJogo
	{
		get
		{
			return _tipoJogo;
		}	
		set
		{
			this._tipoJogo = value;
		}
	}
	

}
