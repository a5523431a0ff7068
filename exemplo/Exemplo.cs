// O exemplo: faz a parte do motor sobre o substituto de stubs/UnityEngine. Monta a cena, lê da entrada um quadro por linha,
// roda os quadros chamando os métodos dos scripts pelo nome, como o motor faz, e mostra o que o GUI desenha.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Exemplo {
	// scripts que já receberam Start, contatos do quadro anterior e o que o GUI desenhou nele
	static HashSet<MonoBehaviour> iniciados = new HashSet<MonoBehaviour>();
	/// <summary>
	/// Pairs that touched in the previous frame. Quadro compares them with this frame's pairs to
	/// choose between Enter, Stay and Exit. Pairs are ordered, so (a, b) and (b, a) count as
	/// different contacts.
	/// </summary>
	static List<(GameObject, GameObject)> contatos = new List<(GameObject, GameObject)>();
	/// <summary>
	/// GUI text from the previous frame. Quadro prints the GUI only when it changes. The first
	/// frame always prints, since its joined text is never null.
	/// </summary>
	static string guiAnterior;

	public static void Main () {
		// With the invariant culture, "mouse:50.5,300" parses with a dot on any machine, and the
		// printed vectors use dots too. The comma stays free to separate coordinates.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		MontaCena();
		string linha;
		while ((linha = Console.ReadLine()) != null) Joga(linha);
	}

	// a cena, feita como os scripts a procuram
	public static void MontaCena () {
		// Resets the scene and every static field of the host, so MontaCena can run again before
		// each test.
		GameObject.cena.Clear();
		iniciados.Clear();
		contatos.Clear();
		guiAnterior = null;
		// Each frame adds 0.1 to Time.time, so ten frames make one second. A clip of length 1
		// plays for ten frames.
		Time.deltaTime = 0.1f;
		Time.time = 0;
		Screen.width = 800;
		Screen.height = 600;
		Input.mousePosition = new Vector3(0, 0, 0);

		// os prefabs da lista de itens ficam fora da cena
		var trampolim = new GameObject("Trampolim");
		trampolim.AddComponent<Trampolim>();
		var balao = new GameObject("Balao");
		balao.AddComponent<Baloes>().posicaoMacaco = Filho(balao, "PosicaoMacaco", new Vector3(0, -3, 0));
		UnityEngine.Object.Destroy(trampolim);
		UnityEngine.Object.Destroy(balao);

		var camera = new GameObject("Camera");
		camera.transform.position = new Vector3(-80, 50, -50);
		camera.AddComponent<Camera>();
		var controladorCamera = camera.AddComponent<ControladorCamera>();
		// The camera script holds the prefabs as references. Because the prefabs are outside the
		// scene, their own scripts never get Start or Update.
		controladorCamera.trampolim = trampolim;
		controladorCamera.balao = balao;

		new GameObject("ObjetoSelecionado").AddComponent<Selecionado>();
		new GameObject("Terreno");

		var navio = new GameObject("Navio");
		navio.transform.position = new Vector3(-100, 0, 0);
		// The cannon ends up at world position (-100, 5, 0), and its muzzle at (-100, 6, 2).
		var canhao = Filho(navio, "Ship Cannon", new Vector3(0, 5, 0));
		canhao.AddComponent<AudioSource>();
		canhao.AddComponent<Renderer>();
		var controladorCanhao = canhao.AddComponent<ControladorCanhao>();
		controladorCanhao.bocaCanhao = Filho(canhao, "BocaCanhao", new Vector3(0, 1, 2));
		controladorCanhao.somRaise = Som("somRaise", 1);
		controladorCanhao.somLower = Som("somLower", 1);
		controladorCanhao.somDisparo = Som("somDisparo", 1);
		controladorCanhao.img_barra = new Texture2D();
		canhao.AddComponent<ControladorDeSelecao>();

		var alvo = Filho(new GameObject("Ilha"), "Alvo", new Vector3(0, 2, 60));
		alvo.AddComponent<Renderer>();
		alvo.AddComponent<ControladorDeSelecao>();

		var macaco = new GameObject("monkeyInicial");
		// The monkey is a root object, so it gets the muzzle's world position (-100, 6, 2) without
		// becoming its child.
		macaco.transform.position = controladorCanhao.bocaCanhao.transform.position;
		macaco.AddComponent<Rigidbody>();
		macaco.AddComponent<MacacoComum>();

		// The three bananas share one name. Find returns the first one still in cena, so each
		// toca:...,Banana hits the earliest remaining banana.
		for (int i = 0; i < 3; i++) new GameObject("Banana").AddComponent<AudioSource>().clip = Som("somBanana", 0.3f);
	}

	static GameObject Filho (GameObject pai, string nome, Vector3 posicaoLocal) {
		var filho = new GameObject(nome);
		filho.transform.parent = pai.transform;
		filho.transform.localPosition = posicaoLocal;
		return filho;
	}

	static AudioClip Som (string nome, float duracao) {
		return new AudioClip { name = nome, length = duracao };
	}

	// uma linha: o que o jogador faz num quadro, ou em N com xN; num nome, _ está no lugar de um espaço
	public static void Joga (string linha) {
		// Keys and buttons last for one line only, so a held key must be written on every line.
		// The mouse position carries over.
		Input.teclas.Clear();
		Input.botoes = new bool[3];
		int quadros = 1;
		var sobre = new List<string>();
		var cliques = new List<string>();
		var toques = new List<string[]>();
		var mostrar = new List<string>();
		foreach (var palavra in linha.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			// The split limit of 2 keeps any later ':' inside the value. A word without ':' gets
			// an empty value.
			var partes = palavra.Split(':', 2);
			var valor = partes.Length > 1 ? partes[1].Replace('_', ' ') : "";
			try {
				switch (partes[0]) {
					case "mouse":
						var xy = valor.Split(',');
						Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
						break;
					case "botao": Input.botoes[int.Parse(valor)] = true; break;
					case "sobre": sobre.Add(valor); break;
					case "clique": cliques.Add(valor); break;
					// A value with fewer than two names throws here, and the catch below reports
					// it.
					case "toca": toques.Add(valor.Split(',')[..2]); break;
					case "mostra": mostrar.Add(valor); break;
					default:
						// A word like "x5" repeats the frame; "xa" throws FormatException. Any
						// other word must be the exact name of a KeyCode.
						if (palavra[0] == 'x') quadros = int.Parse(palavra.Substring(1));
						else if (Enum.TryParse(palavra, out KeyCode tecla) && tecla.ToString() == palavra) Input.teclas.Add(tecla);
						else throw new FormatException();
						break;
				}
			} catch (Exception) {
				// Only the bad word is skipped. The other words of the line still apply.
				Console.WriteLine("palavra desconhecida, ignorada: " + palavra);
			}
		}
		// Every repeated frame gets the same input. With "toca:a,b x5", the pair gets one Enter
		// and five Stays.
		for (int i = 0; i < quadros; i++) Quadro(sobre, cliques, toques);
		foreach (var nome in mostrar) Mostra(nome);
	}

	/// <summary>
	/// Each frame runs in this order: time advances, new scripts get Start, every script gets
	/// Update, then the mouse messages, the collisions and the GUI.
	/// </summary>
	static void Quadro (List<string> sobre, List<string> cliques, List<string[]> toques) {
		Time.time += Time.deltaTime;
		// This is a snapshot taken before Update. An object that Instantiate creates during Update
		// gets Start and Update only in the next frame.
		var scripts = Scripts();
		// HashSet.Add returns false for a script already seen, so Start runs once per script
		// instance, in its first frame.
		foreach (var s in scripts) if (iniciados.Add(s)) Chama(s, "Start");
		foreach (var s in scripts) Chama(s, "Update");

		foreach (var nome in sobre) Envia(Acha(nome), "OnMouseOver");
		foreach (var nome in cliques) Envia(Acha(nome), "OnMouseUp");
		// Pairs with a name missing from the scene are dropped, after Acha prints a message.
		var agora = toques.Select(t => (Acha(t[0]), Acha(t[1]))).Where(c => c.Item1 != null && c.Item2 != null).ToList();
		foreach (var (a, b) in agora) {
			if (!contatos.Contains((a, b))) Contato(a, b, "OnCollisionEnter");
			Contato(a, b, "OnCollisionStay");
		}
		// A pair from the last frame that is absent now gets Exit. A line without toca therefore
		// ends all contacts.
		foreach (var (a, b) in contatos) if (!agora.Contains((a, b))) Contato(a, b, "OnCollisionExit");
		contatos = agora;

		GUI.desenhado.Clear();
		// OnGUI takes a fresh list, so objects created during this frame's Update also draw.
		foreach (var s in Scripts()) Chama(s, "OnGUI");
		var gui = string.Join(" | ", GUI.desenhado);
		if (gui != guiAnterior) Console.WriteLine("GUI: " + gui);
		guiAnterior = gui;
	}

	static List<MonoBehaviour> Scripts () {
		return GameObject.cena.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
	}

	/// <summary>
	/// Returns the first object in cena with that name, or null after printing a message. Envia
	/// ignores null.
	/// </summary>
	static GameObject Acha (string nome) {
		var objeto = GameObject.Find(nome);
		if (objeto == null) Console.WriteLine(nome + " não está na cena");
		return objeto;
	}

	// cada um dos dois sabe do outro por um Collision
	static void Contato (GameObject a, GameObject b, string mensagem) {
		Envia(a, mensagem, new Collision { gameObject = b });
		Envia(b, mensagem, new Collision { gameObject = a });
	}

	static void Envia (GameObject objeto, string mensagem, params object[] argumentos) {
		if (objeto != null) foreach (var s in objeto.GetComponents<MonoBehaviour>()) Chama(s, mensagem, argumentos);
	}

	static void Chama (MonoBehaviour script, string metodo, params object[] argumentos) {
		// GetMethod with only a name finds public methods only. A script method that is missing or
		// not public is silently skipped.
		script.GetType().GetMethod(metodo)?.Invoke(script, argumentos);
	}

	// a posição, os ângulos e os campos públicos dos componentes do objeto (um objeto pelo nome)
	static void Mostra (string nome) {
		var objeto = Acha(nome);
		if (objeto == null) return;
		Console.WriteLine(nome + ": posição " + objeto.transform.position + ", ângulos " + objeto.transform.eulerAngles);
		foreach (var c in objeto.GetComponents<Component>()) {
			// Only fields declared on the component's own type are shown. Values that are
			// UnityEngine objects are shown by their name.
			var campos = c.GetType().GetFields().Where(f => f.DeclaringType == c.GetType())
				.Select(f => f.Name + "=" + (f.GetValue(c) is UnityEngine.Object o ? o.name : f.GetValue(c)));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", campos));
		}
	}
}
