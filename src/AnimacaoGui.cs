/*
 * Plays every GUIAnimator in animacoes forward on the first call to _ativarAnimacao. The
 * first-time flag is flipped there and never reset, so every later call plays them in reverse.
 */
using UnityEngine;

public class AnimacaoGui : MonoBehaviour {

	[Header("Animacoes")]
	[SerializeField]protected GUIAnimator[] animacoes;
	private bool habilitadoPrimeiraVez = true;
		
	public void _ativarAnimacao(){
		
		if(habilitadoPrimeiraVez) animarPrimeiraVez();
		else animarRevertido();


	}

	void animarPrimeiraVez(){

		foreach(GUIAnimator anim in animacoes){

			anim.Play();
		}

		habilitadoPrimeiraVez = !habilitadoPrimeiraVez;
	}

	void animarRevertido(){

		foreach(GUIAnimator anim in animacoes){
			anim.PlayReverse();
		}
	}
}
