using System;
using UnityEngine;

[System.Serializable]

public class Trampolim: MonoBehaviour
{
	//usado para ser verificado o primeiro posicionamento do trampolim.
	public bool esperaPosicionar;

	/// <summary>
	/// Starts unplaced, so it follows the mouse from the first frame.
	/// </summary>
	public Trampolim()
	{
		esperaPosicionar = true;
	}
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	// faz o posicionamento do trampolim logo apo ele ser criado atrelado ao mouse.
		if(esperaPosicionar == true){
		GameObject c;
		c = GameObject.Find("Camera");
		Vector3 pos;
		pos = Input.mousePosition;
		// For ScreenToWorldPoint, z is the distance from the camera, so the trampoline follows the
		// mouse 53 units in front of it.
		pos.z = 53;
		transform.position = c.camera.ScreenToWorldPoint(pos);
		}
	}
	
	// verifica quando o personagem entra em contato com o objeto.
	// com isso ele faz parte de um script para disparar o personagem em direção pré estabelecida.
	public virtual void OnCollisionStay (Collision quem) {
		// No bounce until it is placed with a right click.
		if(esperaPosicionar == true)return;
		// The force is applied on every physics step while the monkey stays in contact.
		if(quem.gameObject.name == "monkeyInicial") quem.gameObject.rigidbody.AddForce(50,600,0);
	}
	
	//faz o posicionamento do trampolim na cena.
	public virtual void OnMouseOver () {
	if(Input.GetMouseButton(1)) esperaPosicionar = false;
	}
}
