/*
 * Moves the camera over the ground plane with the movement axes, tilts it with E and Q, and draws
 * an item list whose buttons spawn a trampoline or balloon prefab; those spawned objects then
 * follow the mouse until right-clicked into place.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ControladorCamera: MonoBehaviour {
	public Vector3 direcao;
	public float velocidade = 20;
	// Velocidade com que a camera gira em torno do seu eixo x.
	public int velocidadeRotacao = 45;
	// opção do tipo baloes usado na lista de itens.
	public GameObject balao;
	// opção do tipo trampolim usado na lista de itens.
	public GameObject trampolim;

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
			// Only x and z are written each frame, so this is a per-frame step: full right axis,
			// velocidade 20 and a 0.05 s frame move 1 unit.
			direcao.x = (Input.GetAxis("Horizontal") * velocidade) * Time.deltaTime;	
			direcao.z = (Input.GetAxis("Vertical") * velocidade) * Time.deltaTime;

			this.transform.position = (this.transform.position + direcao);
			
			if (Input.GetKey(KeyCode.E)){
			float resultado;
			// eulerAngles returns a copy, so the changed vector must be assigned back.
			resultado = this.transform.eulerAngles.x - velocidadeRotacao * Time.deltaTime;
			Vector3 angulos;
			angulos = this.transform.eulerAngles;
			angulos.x = resultado;
			this.transform.eulerAngles = angulos;
			}
			if (Input.GetKey(KeyCode.Q)){
			float resultado;
			resultado = this.transform.eulerAngles.x + velocidadeRotacao * Time.deltaTime;
			Vector3 angulos;
			angulos = this.transform.eulerAngles;
			angulos.x = resultado;
			this.transform.eulerAngles = angulos;
		    }
			Mathf.Clamp(this.transform.eulerAngles.x , 0 , 90);
	
	}
	
	public virtual void OnGUI () {
		int altura = Screen.height;
		
		GUI.Box ( new Rect ( 0 , 0 , 100 , altura ) , "Lista de itens:" );
		if(GUI.Button(new Rect(10 , 20 , 80 , 60), "Trampolim")){
		// Spawns at the mouse's screen coordinates; the prefab's own Update then places it in the
		// world.
		Instantiate(trampolim, Input.mousePosition , Quaternion.identity);
		}
		if(GUI.Button(new Rect(10 , 100 , 80 , 60), "Balões")){
		Instantiate(balao, Input.mousePosition , Quaternion.identity);
		}
	
	}
	}
