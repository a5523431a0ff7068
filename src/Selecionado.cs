using System;
using UnityEngine;

[System.Serializable]
public class Selecionado: MonoBehaviour
{
	// Guarda o objeto selecionado  com o cursor do mouse.
	public GameObject objetoSelecionado;
}
