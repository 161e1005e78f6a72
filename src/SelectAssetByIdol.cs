/*
 * When the match starts, gives this object's SpriteRenderer and Animator the sprite and controller
 * of the first asset whose idol matches the current idol's type. With no match, it copies them
 * from prupruGenerico instead, or deactivates the object if that field is unset.
 */
using UnityEngine;
using Quametra;
using Quametra.kawaiideathudesu.idol;
using System.Collections.Generic;
public class SelectAssetByIdol : QuametraBehaviour {

	public List<IdolFase7Asset> assets;
	[SerializeField]	SpriteRenderer prupruGenerico;

	void recuperarAssetCorreto(){
		foreach (var asset in assets) {
			if (ControladorIdol.Instance.getIdol().tipoIdol == asset.idol) {
				GetComponent<SpriteRenderer> ().sprite = asset.renderer.sprite;
				GetComponent<Animator> ().runtimeAnimatorController = asset.animador.runtimeAnimatorController;
				return;
			}
		}
		if(prupruGenerico != null){
			GetComponent<SpriteRenderer> ().sprite = prupruGenerico.sprite;
			GetComponent<Animator> ().runtimeAnimatorController = prupruGenerico.GetComponent<Animator> ().runtimeAnimatorController;
		}else{
			gameObject.SetActive (false);
		}
	}
	protected override void comecarPartida ()
	{
		base.comecarPartida ();
		recuperarAssetCorreto ();
	}

	[System.Serializable]
	public class IdolFase7Asset{
		public string name;
		public TipoIdol idol;
		public SpriteRenderer renderer;
		public Animator animador;
	}

}
