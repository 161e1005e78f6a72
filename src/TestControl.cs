/*
 * Visualizes one player's assigned control for testing. Each frame it looks the control up through
 * ControleManage. With no control, or one of type NONE, the cube's material turns translucent
 * white. Otherwise the colour reflects the held button and both sticks rotate this object's
 * transform.
 */
using UnityEngine;
using Quametra.Controler;

public class TestControl : MonoBehaviour 
{
	
	public Player _player;
	public GameObject Cubo;
	private Renderer cachedRenderer;
	void Start () {
		cachedRenderer = Cubo.GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {

        // The null check comes first so the short-circuit prevents reading typeControl from a
        // missing control.
        if (ControleManage.Instance.AssociationControl(_player) ==  null || ControleManage.Instance.AssociationControl(_player).typeControl == TypeControl.NONE)
        {
            Debug.Log("Nenhum Controle disponível para o player " + _player);
			cachedRenderer.material.color = new Color(1f, 1f, 1f, 0.2f);
			return;
        }
		cachedRenderer.material.color = GetColorFromInput();
		// The rotation is 500 degrees per second times the stick value; full deflection at 60 fps
		// is about 8.3 degrees per frame. The left and right sticks add together on the same axis.
		transform.Rotate (Vector3.down, 500*Time.deltaTime * ControleManage.Instance.AssociationControl(_player).StickLeftHorizontal);
		transform.Rotate (Vector3.down, 500*Time.deltaTime * ControleManage.Instance.AssociationControl(_player).StickRightHorizontal);

		transform.Rotate (Vector3.right, 500*Time.deltaTime * ControleManage.Instance.AssociationControl(_player).StickLeftVertical);
		transform.Rotate (Vector3.right, 500*Time.deltaTime * ControleManage.Instance.AssociationControl(_player).StickRightVertical);

	}

     Color GetColorFromInput()
	{
		// Checks in the order A, B, X, Y, bumpers, triggers, Start, returning the first held one.
		// Holding both A and B shows green.
		if ( ControleManage.Instance.AssociationControl(_player).A)
		{
			return Color.green;
		}
		if ( ControleManage.Instance.AssociationControl(_player).B)
		{
			return Color.red;
		}
		if(ControleManage.Instance.AssociationControl(_player).X)
		{
			return Color.blue;
		}

		if(ControleManage.Instance.AssociationControl(_player).Y)
		{
			return Color.yellow;
		}

		if(ControleManage.Instance.AssociationControl(_player).BumperLeft || ControleManage.Instance.AssociationControl(_player).BumperRight)
		{
			return Color.cyan;
		}

		if(ControleManage.Instance.AssociationControl(_player).TriggerLeft || ControleManage.Instance.AssociationControl(_player).TriggerRight)
		{
			return Color.black;
		}
		if(ControleManage.Instance.AssociationControl(_player).StartButton)
		{
			return Color.magenta;
		}
		return Color.white;
		
	}
}
