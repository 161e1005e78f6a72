/*
 * Drives the stage-selection menu. A Fase component holds one FaseShop per stage, calls Start on
 * each once and Update on each every frame, and passes itself so a stage can find the previous
 * stage's settings by array position. Each FaseShop reads the shared KawaiiAutoSave data to decide
 * whether its stage is reachable, adds the save entry for a newly reached stage, shows its skulls
 * and infinite score, and wires its mode button so a click opens the mode panel and configures
 * each ModoJogo on it. Stage n must sit at index n-1 in both Fases and the saved levels list.
 */
using System;
using System.Collections.Generic;
using BayatGames.SaveGameFree;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.save;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;

namespace Quametra.kawaiideathudesu.fase
{
	[System.Serializable]
	public class FaseShop{
		
		
		//---- HUD ----//
		//======================================//
		public Text _textoQuantidadeVezesDesbloquear;
		[Header("Caixa de Lock")][SerializeField] GameObject lockBox;
		[Header("Caixa de Active")][SerializeField]GameObject activeBox;
		//======================================//
		[Space(20)]
		[Header(" ------ Seleção de Dificuldade E Carregamento da Fase ------ ")]
		//======================================//
		[Tooltip("Botão em que o jogador clica para definir os elementos, deixar vazio no Caso do elemento em que o script esta anexadoSeja o proprio botão"),SerializeField] Button _ModosJogoButton;
		[SerializeField] GameObject PainelModosJogo;

		[SerializeField] Button[] _ativadoresModoJogoButton;

		[Tooltip("Selecione as dificuldades da fase de acordo com a ordem do Ativadorres Modo Jogo Button array")]
		[SerializeField]DificuldadeShow[] _dificuldade = new DificuldadeShow[3];
		
		//======================================//
		[Space(20)]
		[Header("Estrelas e Scores da Fase")]
		[SerializeField] List<Animator> caveirasShow;
		[SerializeField] Text scoreInfinity;
		[SerializeField] Button botaoRankGlobal;
		//======================================//
		[Space(20)]
		[Header("Scriptable de Configuração da Fase")]
		//======================================//
		[SerializeField] ShowSettingScriptable scriptableShowSettings;

		public delegate void DefinirScoreFase(Quametra.kawaiideathudesu.inimigo.Fase fase);
		/// <summary>
		/// Static, so every FaseShop shares one subscriber list; each stage invokes it once from
		/// StartConfiguracao.
		/// </summary>
		public static DefinirScoreFase definirScoreFase;
		[SerializeField] string NomeFase = "fase1";
		//======================================//
		[Space(20)]
		[Header(" ------ Definição de Configuracao da Fase ------ ")]
		//======================================//
		[Header("Numero do Level"),Range(1, 10)] public int NumeroFase = 1;
		/// <summary>
		/// Threshold passed to VerificarFaseDesbloqueada for this stage. It gates the next stage,
		/// this stage's skulls, infinite score and extra modes, and it is shown as the second
		/// number of the win counter.
		/// </summary>
		[Header("Quantidade de vezes para desbloquear"),Range(1, 10),Tooltip("Quantidade Vezes Desbloquear ")] public int QuantidadeVezesDesbloquear = 3;
		[SerializeField] float TimeLoadingFase = 0.5f;

		/// <summary>
		/// Progression runs first because it may add this stage's save entry, which both later
		/// steps require.
		/// </summary>
		public void Start(Fase _fase)
		{
			StartProgressaoFase(_fase);
			StartConfiguracao();
			StartDificuldade();
		}
		public void Update(Fase _fase)
		{
			UpdateConfiguracaoFase(_fase);
		}


		/// <summary>
		/// Adds this stage's save entry once the previous stage passes its own threshold. Example:
		/// NumeroFase 3 needs at least two saved levels and checks levels index 1 against
		/// Fases[1].QuantidadeVezesDesbloquear. It then appends a Level built from NumeroLevel 3
		/// and marks index 2 unlocked.
		/// </summary>
		public void StartProgressaoFase(Fase _fase)
		{

			// Stage 1 has no previous stage, so this method never adds its entry.
			if(NumeroFase == 1)
				return;

			if(KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count < (NumeroFase - 1))
				return;


			if(!KawaiiAutoSave.Instance.kawaiiSaveFile.VerificarFaseDesbloqueada(NumeroFase - 2, _fase.Fases[NumeroFase - 2].QuantidadeVezesDesbloquear))
				return;




			Quametra.save.Level _levelSave = new Quametra.save.Level(NumeroLevel, true,false, 0, false,false);

			// The faseLevel lookup prevents a duplicate entry on later runs, and the save is
			// written only when something was added. Index NumeroFase-1 is the new entry only when
			// the list held exactly NumeroFase-1 entries.
			if(KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Find(level => level.faseLevel == _levelSave.faseLevel) == null){
				KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Add(_levelSave);
				KawaiiAutoSave.Instance.kawaiiSaveFile.levels[NumeroFase-1].unlocked = true;

				KawaiiAutoSave.Instance.Save();
			}
		}

		/// <summary>
		/// Configurações gerais da Fase
		/// </summary>
		void StartConfiguracao()
		{
			calcularScoreInfinityNaFase();
			DefinirEstrelasGanhasNaFase();

			// Passes the zero-based stage index, cast to the inimigo Fase type rather than this
			// file's Fase component.
			if(definirScoreFase != null)
				definirScoreFase((Quametra.kawaiideathudesu.inimigo.Fase)(NumeroFase - 1));
		}
		/// <summary>
		/// Runs every frame, so the lock state follows save changes without a reload; while the
		/// stage is reachable, the score and skulls are recomputed each frame.
		/// </summary>
		void UpdateConfiguracaoFase(Fase _fase)
		{
			if(verificarFaseAdquirida(_fase))
			{
				lockBox.SetActive(false);
				activeBox.SetActive(true);
				_ModosJogoButton.interactable = true;

				calcularScoreInfinityNaFase();
				DefinirEstrelasGanhasNaFase();
			}
			else
			{
				lockBox.SetActive(true);
				activeBox.SetActive(false);

				_ModosJogoButton.interactable = false;
			}
		}


		
		/// <summary>
		/// Configuração geral da Fase
		/// </summary>
		/// <returns></returns>

		bool verificarFaseAdquirida(Fase _fase)
		{
			
			// A stage is reachable only if the chosen idol is in the save and the save has an
			// entry for this stage. Stage 1 then passes; any other stage also needs the previous
			// stage to pass its own threshold.
			if(!KawaiiAutoSave.Instance.kawaiiSaveFile.idolNomeTipo.Contains(ControladorIdol.nomeIdolEscolhida))
				return false;
			
			if(KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count < NumeroFase)
				return false;

			if(NumeroFase == 1)
				return true;

			if(!KawaiiAutoSave.Instance.kawaiiSaveFile.VerificarFaseDesbloqueada(NumeroFase - 2, _fase.Fases[NumeroFase - 2].QuantidadeVezesDesbloquear))
				return false;



			return true;
		}


		/// <summary>
		/// All skulls are hidden unless this stage's entry exists, is unlocked and passes its own
		/// threshold. Otherwise every skull is shown and the first estrelasShowMode of them get
		/// "ativar"; a value of 2 lights 2 of 3. That value must not exceed caveirasShow.Count.
		/// </summary>
		void DefinirEstrelasGanhasNaFase()
		{
			if(KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count < NumeroFase)
			{
				
				for(int i = 0; i < caveirasShow.Count;i++)
				{
					caveirasShow[i].gameObject.SetActive(false);
				}
				return;
			}

			if(KawaiiAutoSave.Instance.kawaiiSaveFile.levels[NumeroFase-1].unlocked == false)
			{
				//-----------------------------------
				for(int i = 0; i < caveirasShow.Count;i++)
				{
					caveirasShow[i].gameObject.SetActive(false);
					
				}
				return;
			}

			if(KawaiiAutoSave.Instance.kawaiiSaveFile.VerificarFaseDesbloqueada(NumeroFase-1, QuantidadeVezesDesbloquear) == false)
			{
				//-----------------------------------
				for(int i = 0; i < caveirasShow.Count;i++)
				{
					caveirasShow[i].gameObject.SetActive(false);
					
				}
				return;
			}
			
			//---------------------------------------

			for(int i = 0; i < caveirasShow.Count;i++)
				caveirasShow[i].gameObject.SetActive(true);

			int quantidadeEstrelasEscolhida = KawaiiAutoSave.Instance.kawaiiSaveFile.levels[NumeroFase-1].estrelasShowMode;

			for(int i = 0; i < quantidadeEstrelasEscolhida;i++)
			{
				caveirasShow[i].SetBool("ativar", true);
			}
	
		}

		/// <summary>
		/// Uses the same three gates as the skulls. The score's parent, the score text and the
		/// global rank button are shown or hidden together.
		/// </summary>
		void calcularScoreInfinityNaFase()
		{
			if(KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count < NumeroFase)
			{
				scoreInfinity.transform.parent.gameObject.SetActive(false);
				scoreInfinity.gameObject.SetActive(false);
				botaoRankGlobal.gameObject.SetActive(false);
				return;
			}

			if(KawaiiAutoSave.Instance.kawaiiSaveFile.levels[NumeroFase-1].unlocked == false)
			{
				scoreInfinity.transform.parent.gameObject.SetActive(false);
				scoreInfinity.gameObject.SetActive(false);
				botaoRankGlobal.gameObject.SetActive(false);
				return;
			}

			if(KawaiiAutoSave.Instance.kawaiiSaveFile.VerificarFaseDesbloqueada(NumeroFase-1, QuantidadeVezesDesbloquear) == false)
			{
				scoreInfinity.transform.parent.gameObject.SetActive(false);
				scoreInfinity.gameObject.SetActive(false);
				botaoRankGlobal.gameObject.SetActive(false);
                return;
			}

			//-------------------------------------------
			scoreInfinity.transform.parent.gameObject.SetActive(true);
			scoreInfinity.gameObject.SetActive(true);
			botaoRankGlobal.gameObject.SetActive(true);
			scoreInfinity.text = "" + KawaiiAutoSave.Instance.kawaiiSaveFile.levels[NumeroFase-1].scoreInfinity;
		}

		/// <summary>
		/// Escolher o Modo de Jogo
		/// </summary>
		void StartDificuldade()
		{
			// If the save has no entry for this stage at Start, no click listener is ever added to
			// this button.
			if((KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count < NumeroFase) || KawaiiAutoSave.Instance.kawaiiSaveFile == null)
				return;

			// The mode buttons are configured at click time, so their lock state reflects the save
			// as it is when the panel opens.
			_ModosJogoButton.onClick.AddListener(() => 
			{
				
				PainelModosJogo.SetActive(true);
				
				for(int i = 0; i < _ativadoresModoJogoButton.Length;i++)
				{
					if(_ativadoresModoJogoButton[i] != null)
					{
						if(_ativadoresModoJogoButton[i].GetComponent<ModoJogo>() != null)
						{
							ModoJogo _modoJogo = _ativadoresModoJogoButton[i].gameObject.GetComponent<ModoJogo>();
							_modoJogo.botaoModoJogo = _ativadoresModoJogoButton[i];
							_modoJogo._dificuldade = _dificuldade[i];
							_modoJogo.NumeroFase = NumeroFase;
							_modoJogo.TimeLoadingFase = TimeLoadingFase;
							_modoJogo.NomeFase = this.NomeFase;
							_modoJogo.PainelModosJogo = PainelModosJogo;

							// The first button gets the show settings and every later one the fan
							// attack settings, so the show mode must come first in the array.
							if(i > 0)
							{
								_modoJogo._struct = ScriptableShowSettings.settingsFanAttackGame;
							}else{
								_modoJogo._struct = ScriptableShowSettings.settingsShowGame;
							}

							

							// FAN_ATTACK and INFINITE stay locked until this stage passes its own
							// threshold. The button's first child serves as the lock overlay and
							// is shown while the button is not interactable.
							if(_modoJogo.TipoJogo == TipoModoShow.FAN_ATTACK)
							{	
								

								_modoJogo.botaoModoJogo.interactable = KawaiiAutoSave.Instance.kawaiiSaveFile.VerificarFaseDesbloqueada(NumeroFase-1, QuantidadeVezesDesbloquear);


								_modoJogo.botaoModoJogo.transform.GetChild(0).gameObject.SetActive(!_modoJogo.botaoModoJogo.interactable);
							}	
							else if(_modoJogo.TipoJogo == TipoModoShow.INFINITE)
							{
								_modoJogo.botaoModoJogo.interactable = KawaiiAutoSave.Instance.kawaiiSaveFile.VerificarFaseDesbloqueada(NumeroFase-1, QuantidadeVezesDesbloquear);


								// Habilitar o objeto travado
								_modoJogo.botaoModoJogo.transform.GetChild(0).gameObject.SetActive(!_modoJogo.botaoModoJogo.interactable);
							}

							// Tirando o textObject Quantidade Destivar da Fase caso ela esteja desbloqueada.
							_textoQuantidadeVezesDesbloquear.text = KawaiiAutoSave.Instance.kawaiiSaveFile.levels[NumeroFase-1].vezesVencidas + "|" + QuantidadeVezesDesbloquear;
							// The counter reads vezesVencidas and the threshold, for example
							// "1|3". The counter and its parent are hidden once the stage passes
							// the threshold.
							_textoQuantidadeVezesDesbloquear.gameObject.SetActive(!KawaiiAutoSave.Instance.kawaiiSaveFile.VerificarFaseDesbloqueada(NumeroFase-1, QuantidadeVezesDesbloquear));
							_textoQuantidadeVezesDesbloquear.transform.parent.gameObject.SetActive(!KawaiiAutoSave.Instance.kawaiiSaveFile.VerificarFaseDesbloqueada(NumeroFase-1, QuantidadeVezesDesbloquear));
						}
					}
				}

			});


			
		}
		/// <summary>
		/// Propriedades do Objeto
		/// </summary>
		public int NumeroLevel 
		{ 
			get
			{
				return NumeroFase;
			}
			set
			{
				this.NumeroFase = value; 
			}
		}

		public ShowSettingScriptable ScriptableShowSettings
		{
			get
			{
				return scriptableShowSettings;
			}
			set
			{
				this.scriptableShowSettings = value;
			}
		}	

	}

	public class Fase : MonoBehaviour
	{
		[SerializeField] FaseShop[] fases;



		public FaseShop[] Fases
		{
			get
			{
				return  fases;
			}
			set
			{
				this.fases = value;
			}
		}
		void Start()
		{
			for(int i = 0; i < Fases.Length; i++)
			{
				Fases[i].Start(this);
			}

		}
		void Update()
		{
			for(int i = 0; i < Fases.Length; i++)
			{
				Fases[i].Update(this);
			}
		}

	}
}
