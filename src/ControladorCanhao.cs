using System;
using UnityEngine;

[System.Serializable]

public class ControladorCanhao : MonoBehaviour {
	
	// variavel que guarda se o cursor do mouse está sobre o objeto.
	public int mouse_sobre = 0;
	
	// variavel que verifica se o objeto esta selecionado pelo mouse.
	public int selecionado = 0;
	
	// guarda informações sobre a boca do canhão.
	public GameObject bocaCanhao;
	// guarda informações da força do arremesso do canhão.
	public float forcaAcumulada = 0;
	
	// Guarda a informação do som quando o canhão gira para cima.
	public AudioClip somRaise;
	// Guarda a informação do som quando o canhão gira para baixo.
	public AudioClip somLower;
	// Guarda a informação do som de arremesso do canhão.
	public AudioClip somDisparo;
	
	// É Um controle de existencia do objeto, como a partida só pode ser jogado com um personagem foi aplicado essa solução.
	public int possuiMonkey = 1;
	
	// Guarda a fonte que é usada no texto da barra de força.
	public GUIStyle fonteTexto;
	
	// Guarda a imagem usada da barra de força.
	public Texture2D img_barra;
	
	// Força máxima que o canhão pode utilizar.
	public float forcaMax = 2000;
	
	// Guarda se o canhão ainda espera a escolha do seu alvo.
	public bool esperandoAlvo = true;
	
	// Guarda o objeto escolhido como alvo do canhão.
	public GameObject alvo;
	/// <summary>
	/// Rotation is handled first. A frame that rotates the muzzle returns early, so charging and
	/// launching wait until no rotation is happening.
	/// </summary>
	public virtual void Update () 
	{
		
		
		
		// Referencia ao macaco selecionado;
		GameObject monkey_Inicial;
		// Assumes an object named "monkeyInicial" exists; its rigidbody receives the launch force.
		monkey_Inicial = GameObject.Find("monkeyInicial");
		
		// controla a rotação da boca do canhão, pode ser controlado pela tecla z e x.
		if(Input.GetKey(KeyCode.Z))
		{
			// verifica quando o canhão esta apontado para cima e estabelece um limite de angulo maximo pra posição.
			if(bocaCanhao.transform.rotation.z < 0.6)
			{
				// verifica para saber se o som está sendo executado para saber se pode executar o som.
				if(audio.isPlaying == false)
				{
				audio.clip = somRaise;
				audio.Play();
				}
				
				// gira a boca do canhão apontando para cima.
				Vector3 resultado;
				resultado = bocaCanhao.transform.eulerAngles;
				// Turns 5 degrees per second.
				resultado.z = bocaCanhao.transform.eulerAngles.z + (5 * Time.deltaTime);
				bocaCanhao.transform.eulerAngles = resultado;
				
				// verifica se a boca do canhão esta na posição para cima aplica uma diferença na posição do macaco.
				// caso esse verificador não tivesse o macaco sairia de dentro do canhão na posição para cima do canhão.
				Vector3 posicaoMacaco;
				posicaoMacaco = monkey_Inicial.transform.position;
				// The monkey is shifted on every turning step so it stays inside the muzzle as it
				// moves.
				posicaoMacaco.y = monkey_Inicial.transform.position.y + 0.017f;
				posicaoMacaco.x = monkey_Inicial.transform.position.x - 0.01f;
				monkey_Inicial.transform.position = posicaoMacaco;
				return;
			}else
			{
				// verifica se o clip de audio está sendo execucutado e faz a parada da execução caso esteja sendo executado.
				if(audio.clip == somRaise)
				{
				audio.Stop();
				}
			}
		}
		// controla a rotação da boca do canhão, pode ser controlado pela tecla z e x.
		if(Input.GetKey(KeyCode.X))
		{	
			// verifica quando o canhão esta apontado para baixo e estabelece um limite de angulo minimo pra posição.
			if(bocaCanhao.transform.rotation.z > 0)
			{
				// verifica para saber se o som está sendo executado para saber se pode executar o som.
				if(audio.isPlaying == false){
				audio.clip = somLower;
				audio.Play();
				}
				
				
				// gira a boca do canhão apontando para baixo.
				Vector3 resultado;
				resultado = bocaCanhao.transform.eulerAngles;
				resultado.z = bocaCanhao.transform.eulerAngles.z - (5 * Time.deltaTime);
				bocaCanhao.transform.eulerAngles = resultado;
				
				// verifica se a boca do canhão esta na posição para cima aplica uma diferença na posição do macaco.
				// caso esse verificador não tivesse o macaco sairia de dentro do canhão na posição para cima do canhão.
				Vector3 posicaoMacaco;
				posicaoMacaco = monkey_Inicial.transform.position;
				posicaoMacaco.y = monkey_Inicial.transform.position.y - 0.017f;
				posicaoMacaco.x = monkey_Inicial.transform.position.x + 0.01f;
				monkey_Inicial.transform.position = posicaoMacaco;
				return;
			}else
			{
				// verifica se o clip de audio está sendo execucutado e faz a parada da execução caso esteja sendo executado.
				if(audio.clip == somLower)
				{
				audio.Stop();
				}
			}	
		}
		
		if(possuiMonkey != 0)
		{
		// faz o controle da força das barra de arremesso do canhão enquando a tecla espaço esta pressionada.
		if(Input.GetKey(KeyCode.Space))
		{
			Debug.Log("Carregando");
			// Charges 500 per second, so the default forcaMax of 2000 is reached after 4 seconds
			// of holding Space.
			forcaAcumulada = forcaAcumulada + (500 * Time.deltaTime);
			
			// segurar a força para um valor máximo possível de ser alcançado.
			forcaAcumulada = Mathf.Clamp(forcaAcumulada, 0, forcaMax);
		}
		// esse else é executado quando a tecla espaço nao esta pressionada, fazendo o arremesso do monkey.
		else
		{
			// Releasing Space fires only if some force was charged, so frames without a charge do
			// nothing.
			if(forcaAcumulada > 0)
			{
			Debug.Log("Lança");
			Vector3 dir;
			// The charge is split between up and forward by the quaternion z. For example, 1000
			// with z 0.25 gives 250 up and 750 forward, then it is turned into world space by the
			// cannon's transform.
			dir = new Vector3(0 , forcaAcumulada * bocaCanhao.transform.rotation.z , ( forcaAcumulada * ( 1 -bocaCanhao.transform.rotation.z)  ));
			dir = this.transform.TransformDirection(dir);
			// Clearing velocity first makes the launch independent of any earlier motion of the
			// monkey.
			monkey_Inicial.rigidbody.velocity = new Vector3(0, 0, 0);
			monkey_Inicial.rigidbody.angularVelocity = new Vector3(0, 0, 0);
			monkey_Inicial.rigidbody.AddForce(dir);
			
			//faz a verificação para realizar a parada dos sons de rotação do canhão
			if((audio.clip == somRaise || audio.clip == somLower))
			{
			audio.Stop();
			}
			
			// faz a reprodução de clip de audio do disparo do arremesso do monkey.
			if(audio.isPlaying == false)
			{
			audio.clip = somDisparo;
			audio.Play();
			}
			
			// manda a barra de força ser zerada
			forcaAcumulada = 0;
			
			selecionado = 0;
			
			// ativa a grauvidade do monkey que estar sendo arremessado.
			monkey_Inicial.rigidbody.useGravity = true;
			
			// faz o controle de existencia do monkey a partir desse ponto o monkey nao e mais jogável.
			possuiMonkey = 0;
			}
			
			
	    }
	}
	}

	public virtual void OnGUI () 
	{
	// guarda a quantidade de pixels na tela pra verificação do tamanho e posição ao criar os botões.
	int altura = Screen.height - 50;
	
	// faz a construção do texto que da uma ideia de carga disparo.
	GUI.Box ( new Rect ( (Screen.width - 200 )  , (altura - 30) , ( 220)  , ( 80 ) ) , "Força Arremesso:" , fonteTexto );
			
	// Faz as variaçõas de tamanho da textura que é utilizada para mostrar a a barra de força na tela.
	float tamanho;
	// The bar width scales the charge to 200 pixels: 1000 of 2000 draws 100 pixels.
	tamanho = forcaAcumulada * 200 / forcaMax;
	GUI.DrawTexture(new Rect(Screen.width - 200, altura, tamanho ,30), img_barra);
	}
}
