// Os trabalhos do jogo, pela cena e pelos quadros do exemplo: as mesmas palavras que o jogador digita.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit creates a new instance for each test, so the constructor rebuilds the scene and each test
/// starts from the same state.
/// </summary>
public class JogoTestes {
	public JogoTestes () {
		Exemplo.MontaCena();
	}

	/// <summary>
	/// Each string is one input line, just as Main reads it.
	/// </summary>
	static void Joga (params string[] linhas) {
		foreach (var linha in linhas) Exemplo.Joga(linha);
	}

	static T Componente<T> (string nome) where T : Component {
		return GameObject.Find(nome).GetComponent<T>();
	}

	static Vector3 Posicao (string nome) {
		return GameObject.Find(nome).transform.position;
	}

	/// <summary>
	/// Each coordinate is compared rounded to three decimal places.
	/// </summary>
	static void Igual (Vector3 esperado, Vector3 atual) {
		Assert.Equal(esperado.x, atual.x, 3);
		Assert.Equal(esperado.y, atual.y, 3);
		Assert.Equal(esperado.z, atual.z, 3);
	}

	[Fact]
	public void Camera_SetasMovemEEQInclinam () {
		// Two frames move the camera +2 per frame along x and z, from (-80, 50, -50) to (-76, 50,
		// -46). They also tilt it to -9, which is -4.5 per frame.
		Joga("RightArrow UpArrow E x2");
		Igual(new Vector3(-76, 50, -46), Posicao("Camera"));
		Assert.Equal(-9, GameObject.Find("Camera").transform.eulerAngles.x, 3);
		// Three frames move the camera -2 per frame on x, to -82, and tilt it +4.5 per frame, from
		// -9 to 4.5.
		Joga("LeftArrow Q x3");
		Igual(new Vector3(-82, 50, -46), Posicao("Camera"));
		Assert.Equal(4.5, GameObject.Find("Camera").transform.eulerAngles.x, 3);
	}

	[Fact]
	public void ListaDeItens_BotoesCopiamOsPrefabsQueSeguemOMouse () {
		// GUI y counts from the top, so the clicks at mouse y 550 and 470 land at GUI y 50 and
		// 130. At the screen centre, the expected point is the camera at (-80, 50, -50) plus 53 on
		// z.
		Joga("mouse:50,550 botao:0", "mouse:50,470 botao:0", "mouse:400,300");
		Assert.Contains("Lista de itens:", GUI.desenhado);
		Igual(new Vector3(-80, 50, 3), Posicao("Trampolim(Clone)"));
		Igual(new Vector3(-80, 50, 3), Posicao("Balao(Clone)"));
	}

	[Fact]
	public void Trampolim_PosicionadoEmpurraOMacaco () {
		// A right click while over the clone fixes it. The later mouse move to (600, 100) leaves
		// it at the centre point.
		Joga("mouse:50,550 botao:0", "mouse:400,300 sobre:Trampolim(Clone) botao:1", "mouse:600,100");
		Igual(new Vector3(-80, 50, 3), Posicao("Trampolim(Clone)"));
		// Two frames of contact leave the monkey with velocity (10, 120, 0).
		Joga("toca:monkeyInicial,Trampolim(Clone) x2");
		Igual(new Vector3(10, 120, 0), Componente<Rigidbody>("monkeyInicial").velocity);
	}

	[Fact]
	public void Balao_LevaOMacacoParaCimaEDepoisEmXESome () {
		Joga("mouse:50,470 botao:0", "mouse:331,378 sobre:Balao(Clone) botao:1", "toca:monkeyInicial,Balao(Clone)", "x5");
		var inicio = Componente<Baloes>("Balao(Clone)").posicaoInicial;
		Igual(new Vector3(inicio.x, inicio.y + 0.5f, inicio.z), Posicao("Balao(Clone)"));
		// The prefab's PosicaoMacaco is outside the scene, so Find returns the clone's copy.
		// Instantiate repointed the field to that copy.
		Igual(Posicao("PosicaoMacaco"), Posicao("monkeyInicial"));
		Joga("x20");
		Assert.True(Posicao("Balao(Clone)").y >= 60);
		Assert.True(Posicao("Balao(Clone)").x > inicio.x);
		Joga("x20");
		// Forty frames after the lift-off, the balloon clone is no longer in the scene.
		Assert.Null(GameObject.Find("Balao(Clone)"));
	}

	[Fact]
	public void TrampolimEBalao_NaoPosicionadosNaoFazemNada () {
		// Clones that were never fixed with a right click leave the monkey still and the balloon's
		// deveSubir at 0.
		Joga("mouse:50,550 botao:0", "mouse:50,470 botao:0", "toca:monkeyInicial,Trampolim(Clone) toca:monkeyInicial,Balao(Clone) x3");
		Igual(new Vector3(0, 0, 0), Componente<Rigidbody>("monkeyInicial").velocity);
		Assert.Equal(0, Componente<Baloes>("Balao(Clone)").deveSubir);
	}

	[Fact]
	public void Canhao_ZSobeEXDesceABocaComOMacacoEOsSons () {
		var macaco = Posicao("monkeyInicial");
		// Ten frames of Z raise the muzzle to 5, which is 0.5 per frame, and the monkey moves with
		// it.
		Joga("Z x10");
		Assert.Equal(5, GameObject.Find("BocaCanhao").transform.eulerAngles.z, 3);
		Igual(macaco + new Vector3(-0.1f, 0.17f, 0), Posicao("monkeyInicial"));
		var audio = Componente<AudioSource>("Ship Cannon");
		Assert.Equal("somRaise", audio.clip.name);
		Assert.True(audio.isPlaying);
		// Four frames of X lower the muzzle from 5 to 3, again 0.5 per frame.
		Joga("x10", "X x4");
		Assert.Equal(3, GameObject.Find("BocaCanhao").transform.eulerAngles.z, 3);
		Igual(macaco + new Vector3(-0.06f, 0.102f, 0), Posicao("monkeyInicial"));
		Assert.Equal("somLower", audio.clip.name);
		Assert.True(audio.isPlaying);
	}

	[Fact]
	public void Canhao_ABocaParaNosLimitesEOSomPara () {
		var audio = Componente<AudioSource>("Ship Cannon");
		// 149 frames at 0.5 per frame would reach 74.5. The angle stops at 74, and the test
		// expects no sound while it rests at the limit.
		Joga("Z x149");
		Assert.Equal(74, GameObject.Find("BocaCanhao").transform.eulerAngles.z, 3);
		Assert.False(audio.isPlaying);
		Joga("X x149");
		Assert.Equal(0, GameObject.Find("BocaCanhao").transform.eulerAngles.z, 3);
		Assert.False(audio.isPlaying);
	}

	[Fact]
	public void Canhao_EspacoCarregaESoltarLancaOMacaco () {
		var macaco = Componente<Rigidbody>("monkeyInicial");
		// The nonzero velocities show that the launch replaces them instead of adding to them.
		macaco.velocity = new Vector3(3, 3, 3);
		macaco.angularVelocity = new Vector3(1, 1, 1);
		// Four frames of Space charge 200, which is 50 per frame. The bar texture is drawn 20
		// wide, which is the force divided by 10.
		Joga("Space x4");
		Assert.Equal(200, Componente<ControladorCanhao>("Ship Cannon").forcaAcumulada, 3);
		Assert.Contains("textura 20", GUI.desenhado);
		// An empty line is one frame without keys, so the charge is released. (0, 0, 20) is 200
		// times deltaTime 0.1.
		Joga("");
		Igual(new Vector3(0, 0, 20), macaco.velocity);
		Igual(new Vector3(0, 0, 0), macaco.angularVelocity);
		Assert.True(macaco.useGravity);
		Assert.Equal("somDisparo", Componente<AudioSource>("Ship Cannon").clip.name);
		Assert.True(Componente<AudioSource>("Ship Cannon").isPlaying);
		Assert.Contains("textura 0", GUI.desenhado);
	}

	[Fact]
	public void Canhao_ACargaParaNoMaximoENaoHaSegundoLancamento () {
		// Fifty frames at 50 per frame would reach 2500, but the charge stops at 2000 and the bar
		// at 200.
		Joga("Space x50");
		Assert.Equal(2000, Componente<ControladorCanhao>("Ship Cannon").forcaAcumulada, 3);
		Assert.Contains("textura 200", GUI.desenhado);
		Joga("");
		var macaco = Componente<Rigidbody>("monkeyInicial");
		macaco.velocity = new Vector3(0, 0, 0);
		// After the first launch, a new charge and release leave the force at 0 and the monkey
		// still.
		Joga("Space x3", "");
		Assert.Equal(0, Componente<ControladorCanhao>("Ship Cannon").forcaAcumulada, 3);
		Igual(new Vector3(0, 0, 0), macaco.velocity);
	}

	[Fact]
	public void Macaco_BananasDaoPontosEAVitoriaEOTerrenoFreia () {
		// One frame is enough for the monkey to lose gravity.
		Joga("");
		Assert.False(Componente<Rigidbody>("monkeyInicial").useGravity);
		Joga("toca:monkeyInicial,Banana");
		Assert.Equal(10, Componente<MacacoComum>("monkeyInicial").pontuacao);
		Assert.Equal(3, GameObject.cena.Count(g => g.name == "Banana"));
		// The touched banana is still in the scene in its contact frame and is gone four frames
		// later.
		Joga("x4");
		Assert.Equal(2, GameObject.cena.Count(g => g.name == "Banana"));
		Joga("toca:monkeyInicial,Banana", "x4", "toca:monkeyInicial,Banana", "x4");
		Assert.Equal(30, Componente<MacacoComum>("monkeyInicial").pontuacao);
		Assert.Contains("Parabéns, você completou a fase", GUI.desenhado);
		Componente<Rigidbody>("monkeyInicial").velocity = new Vector3(5, 7, -5);
		// Three frames on the ground take 0.1 per frame off x and z, from 5 to 4.7. They leave y
		// alone.
		Joga("toca:monkeyInicial,Terreno x3");
		Igual(new Vector3(4.7f, 7, -4.7f), Componente<Rigidbody>("monkeyInicial").velocity);
	}

	[Fact]
	public void Macaco_BananaContaUmaVezPorContatoEOAtritoParaEmZero () {
		// Five frames of the same contact send OnCollisionEnter once, so the banana scores only
		// once.
		Joga("toca:monkeyInicial,Banana x5");
		Assert.Equal(10, Componente<MacacoComum>("monkeyInicial").pontuacao);
		Componente<Rigidbody>("monkeyInicial").velocity = new Vector3(0.15f, 0, -0.15f);
		// Two frames at 0.1 per frame would take 0.15 past zero to -0.05. The expected velocity
		// stops at 0 instead.
		Joga("toca:monkeyInicial,Terreno x2");
		Igual(new Vector3(0, 0, 0), Componente<Rigidbody>("monkeyInicial").velocity);
	}

	[Fact]
	public void Selecao_CliqueSelecionaEDestacaEOCanhaoEscolheOAlvo () {
		// "_" in the word stands for the space in "Ship Cannon". The empty line runs a frame after
		// the click.
		Joga("clique:Ship_Cannon", "");
		Assert.Equal("Ship Cannon", Componente<Selecionado>("ObjetoSelecionado").objetoSelecionado.name);
		Assert.True(Componente<Renderer>("Ship Cannon").enabled);
		Joga("sobre:Alvo botao:1");
		Assert.Equal("Alvo", Componente<ControladorCanhao>("Ship Cannon").alvo.name);
		Assert.False(Componente<ControladorCanhao>("Ship Cannon").esperandoAlvo);
		Joga("clique:Alvo", "");
		Assert.True(Componente<Renderer>("Alvo").enabled);
		Assert.False(Componente<Renderer>("Ship Cannon").enabled);
	}

	[Fact]
	public void Selecao_OAlvoSoEEscolhidoUmaVezEComOCanhaoSelecionado () {
		var canhao = Componente<ControladorCanhao>("Ship Cannon");
		// Right clicks made while the cannon is not selected, and a hover without a button, leave
		// the target empty.
		Joga("sobre:Alvo botao:1", "clique:Alvo", "sobre:Ship_Cannon botao:1", "clique:Ship_Cannon", "sobre:Alvo");
		Assert.Null(canhao.alvo);
		Assert.True(canhao.esperandoAlvo);
		// With the cannon selected, the first right click sets the target, even on the cannon
		// itself. The later one on Alvo does not change it.
		Joga("sobre:Ship_Cannon botao:1", "sobre:Alvo botao:1");
		Assert.Equal("Ship Cannon", canhao.alvo.name);
	}
}
