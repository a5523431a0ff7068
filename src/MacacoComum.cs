using UnityEngine;

[System.Serializable]
//faz o controle de todo o comportamento do macaco comum

public class MacacoComum: MonoBehaviour {
	
	//guarda a pontuação do macaco quando pega banana.
	public int pontuacao = 0;
	
	//guarda informaçõesda banana, quando ela é coletada
	public GameObject banana;
	
	//guarda informações da fonte que é utilizada para mostrar a pontuação para o jogador. 
	public GUIStyle fonteTexto;
	
	//verificação usada para atualizar mensagem de acerto do player.
	public bool ganhouFase = false;
	
	//verificação usada para evitar que o personagem pegue um bonus em duplicidade na banana.
	public bool emColisaoBanana = false;

	/// <summary>
	/// Gravity stays off until the cannon launch turns it on.
	/// </summary>
	public virtual void Start () {
		// desativa a gravidade como padrão.
		rigidbody.useGravity = false;
	}
	
	public virtual void Update () 
	{
		// destroi a banana coletada depois que o som dela termina de tocar.
		if(banana != null)
		{
		// Unity's == treats a destroyed object as null, so the destroy runs only once.
		if (banana.gameObject.audio.isPlaying == false) Destroy(banana.gameObject);
		}
		
		// verifica se o personagem chegou em 30 ou mais pontos
		if(pontuacao >= 30) ganhouFase = true;

	}
	
	//faz a verificação da que esta tocando no monkey atualmente e 
	//verifica se esse objeto é o terreno. 
	public virtual void OnCollisionStay (Collision quem) {
	// Both scene names count as ground.
	if(quem.gameObject.name == "Terreno" || quem.gameObject.name == "Terrain")
	{
	// chama o metodo que faz a atualização da velocidade do macaco em função do atrtio com o terreno
	float recebida;
	recebida = AtualizaVelocidadeEmFuncaoDeAtrito(rigidbody.velocity.x);
	Vector3 velocidade;
	velocidade = gameObject.rigidbody.velocity;
	velocidade.x = recebida;
	gameObject.rigidbody.velocity = velocidade;
	
	
	// chama o metodo que faz a atualização da velocidade do macaco em função do atrtio com o terreno
	float recebida2;
	recebida2 = AtualizaVelocidadeEmFuncaoDeAtrito(rigidbody.velocity.z);
	Vector3 velocidade2;
	velocidade2 = gameObject.rigidbody.velocity;
	velocidade2.z = recebida2;
	gameObject.rigidbody.velocity = velocidade2;
	}
	}
	
	// faz a verificação de quando o personagem entra em conato com algum objeto
	//nesse caso ele verifica se o objeto que ele tocou foi a banana.
	public virtual void OnCollisionEnter (Collision quem) {
	// The flag blocks repeated scoring while contact with a banana continues. It is cleared on
	// exit.
	if(quem.gameObject.name == "Banana" && emColisaoBanana == false)
		{
		
		//caso seja a banana que tenha sido tocada, 
		//é feita a execução do som da banana caso já nao esteja sendo executado
		if(!(quem.gameObject.audio.isPlaying))
		{
		quem.gameObject.audio.Play();	
		}
		//a pontução do macaco é incrementada e a banana é guardada para ser destruída quando o som terminar.
		banana = quem.gameObject;
		pontuacao = pontuacao+10;
		emColisaoBanana = true;
		}

	}
	
	//faz o controle do estado da variavel emColisaoBanana
	public virtual void OnColissionExit (Collision quem) {
	if(quem.gameObject.name == "Banana")
	{
	emColisaoBanana = false;
	}
	}
	
	/// <summary>
	/// Unity calls only this message name; it forwards to OnColissionExit, which resets the banana
	/// flag.
	/// </summary>
	public virtual void OnCollisionExit (Collision quem) {
	OnColissionExit(quem);
	}
	
	//faz o controle de simulação de atrito do personagem com o chão.
	public virtual float AtualizaVelocidadeEmFuncaoDeAtrito (float velocidade) 
	{
		// Moves the speed toward zero by 1 per second and stops at zero instead of flipping sign:
		// 0.01 with a 0.02 step gives 0. Zero stays zero.
		if(velocidade != 0)
		{	
		if(velocidade > 0)
		{
		velocidade = (velocidade - (1*Time.deltaTime));
		velocidade = velocidade <= 0 ? 0 : velocidade ;
		}
		else
		{
		velocidade = (velocidade + (1*Time.deltaTime));
		velocidade = velocidade >= 0 ?  0 : velocidade;
		}
		
		}
		Debug.Log("Velocidade: " + velocidade);
		return velocidade;
	}
	
	// faz a exibição dos textos na tela.
	public virtual void OnGUI () 
	{
		// atualiza a pontuação na tela do palyer. colocando sua pontuacao em tempo real.
		GUI.Label ( new Rect ( (Screen.width - 100 )  , 20 , 200 , 50 ) , "Pontos: " + pontuacao, fonteTexto);	
		
		// verifica se o player ganhou a fase e exibe o texto caso seja verdadeiro.
		if(ganhouFase) GUI.Label ( new Rect ( ((Screen.width/2) - 150 )  , ((Screen.height/2) - 25 ) , 300 , 50 ) , "Parabéns, você completou a fase", fonteTexto);
	}
}
