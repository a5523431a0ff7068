// Substituto simples do motor Unity: a entrada, o tempo, a tela, o GUI e o log que os scripts de src/ usam, e nada mais.
// Input, Time e Screen guardam o que o anfitrião (exemplo/) põe a cada quadro.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { E, Q, Z, X, Space, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input {
		public static HashSet<KeyCode> teclas = new HashSet<KeyCode>();
		public static bool[] botoes = new bool[3];
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) => teclas.Contains(key);
		public static bool GetMouseButton(int button) => botoes[button];

		// os eixos do Unity pelas setas, sem suavização
		public static float GetAxis(string axisName) => axisName == "Horizontal"
			? Eixo(KeyCode.RightArrow, KeyCode.LeftArrow) : Eixo(KeyCode.UpArrow, KeyCode.DownArrow);

		static float Eixo(KeyCode mais, KeyCode menos) => (GetKey(mais) ? 1 : 0) - (GetKey(menos) ? 1 : 0);
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public static class Screen {
		public static int width;
		public static int height;
	}

	// não desenha nada: guarda o texto das caixas, dos rótulos e dos botões, e a largura das texturas, para o anfitrião mostrar
	public static class GUI {
		public static List<string> desenhado = new List<string>();

		public static void Box(Rect position, string text) { desenhado.Add(text); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, text); }
		public static void Label(Rect position, string text, GUIStyle style) { desenhado.Add(text); }
		public static void DrawTexture(Rect position, Texture2D image) { desenhado.Add("textura " + position.width); }

		// verdadeiro no quadro em que o botão esquerdo do mouse está apertado sobre o retângulo
		// (o y do GUI conta do alto da tela, o do mouse de baixo)
		public static bool Button(Rect position, string text) {
			// Unity returns true once, when the click is released; this stub returns true each
			// frame the left button is held inside.
			desenhado.Add(text);
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.GetMouseButton(0) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}
