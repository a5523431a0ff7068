using UnityEngine;

[System.Serializable]

public class Baloes: MonoBehaviour {
	// variavel usada para controlar a subida e descida do balão
	public int deveSubir;
	
	//deve guardar o objeto que foi atingido pelo balao
	public GameObject macaco;
	
	// altura maxima que o balão deve subir.
	public int altura = 35;
	
	// distancia maxima que o balão deve andar.
	public int distancia = 50;
	
	// velocidade de subida do balão.
	public int velocidade = 1;
	
	
	//posicao do macaco, referencia criada para ser usado no script do macaco;
	public GameObject posicaoMacaco;
	
	//posicao inicial do balao usado para controlar a distancia e altura que o balão deve percorrer.
	public Vector3 posicaoInicial; 
	
	// controles usado para posicionar o balão pela primeira vez na cena.
	public bool esperaPosicionar = true;
	

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	// Faz o controle de posicionamento inicial do balão.
	if(esperaPosicionar == false){
		// deveSubir is only set by OnCollisionStay, which also sets macaco, so macaco is never
		// null below.
		if(deveSubir != 0){
		int finalizado;
		finalizado = 0;
		
				
		
		//Controle de subida do balão 
		if ( ((this .transform.position.y- posicaoInicial.y) < altura ) && ( this.transform.position.y < 60) ){
				Vector3 resultado;
				resultado = this.transform.position;
				// At velocidade 1 and deltaTime 0.1 the balloon rises 0.1 a frame. It stops at
				// altura above the start or at y 60, whichever comes first.
				resultado.y = this.transform.position.y + (velocidade * Time.deltaTime);
				this.transform.position = resultado;
				}
		//Controle da distância do balão.
		else if( ((this.transform.position.x - posicaoInicial.x) < distancia) && (this.transform.position.x < 65-150) ){
				Vector3 resultado;
				resultado = this.transform.position;
				// Then it moves in x at the same rate, until distancia past the start or x -85,
				// and is destroyed on the next frame.
				resultado.x = this.transform.position.x + (velocidade * Time.deltaTime);
				this.transform.position = resultado;
				}
		//finaliza o controle caso o balão ultrapasse a distancia e altura permitida.
		// macro qeu destroi o objeto balão.
		else {
		// finalizado keeps the monkey from being moved after the balloon is gone.
		finalizado = 1;
		Destroy(this.gameObject);
		}
		
		
		//faz com que o macaco acompanhe o balão.
		if(finalizado == 0) {
		macaco.transform.position = posicaoMacaco.transform.position;
		}
		}
		
	}else{
	// parte do script que selciona o balão e tem o comportamento de seguiro mouse.
	GameObject c;
	c = GameObject.Find("Camera");
	Vector3 pos;
	pos = Input.mousePosition;
	// The z value is the distance in front of the camera, so the balloon follows the mouse on that
	// plane.
	pos.z = 53;
	transform.position = c.camera.ScreenToWorldPoint(pos);
	}
	}
	
	
	
	//faz o posicionamento do balão no ponto inicial e começa a controlar seu movimento.
	public virtual void OnMouseOver () {
	// Only the right button places it. posicaoInicial is the reference for the altura and
	// distancia limits.
	if (Input.GetMouseButton(1)){
		esperaPosicionar = false;
		posicaoInicial = transform.position;
	}
	}
	
	//faz a verificação em chega o personagem selecionado.
	//caso seja o monkey, o balão guarda o personagem e começa a subir levando-o junto.
	public virtual void OnCollisionStay (Collision quem) {
		// While it still follows the mouse, a contact does not pick up the monkey.
		if(esperaPosicionar == true) return;
		if(quem.gameObject.name == "monkeyInicial"){
		macaco = quem.gameObject;
		deveSubir = 1;
		}
	}
}
