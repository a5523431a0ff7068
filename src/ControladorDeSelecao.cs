using UnityEngine;

[System.Serializable]

public class ControladorDeSelecao: MonoBehaviour{
	//guarda a variavel se o objeto esta selecionado ou não.
	public int estaSelecionado;
	
	//guarda a variavel se o objeto esta posicionado em outro objeto.
	public GameObject itemPosicionado;

	public virtual void Start () 
	{
	//desativa o renderer da caixa.
	gameObject.renderer.enabled = false;
	
	//informa ao objeto que ele nao esta posicioado em nenhum objeto.
	itemPosicionado = null;
	
	}
	
	public virtual void Update () 
	{
		// busca a referencia do objeto selecionado
		Selecionado sel;
		sel = (Selecionado)GameObject.Find("ObjetoSelecionado").gameObject.GetComponent("Selecionado");
		
		//verifica se o objeto selecionado no momento é o objeto que esta atrelado esse script.
		if(sel.objetoSelecionado != null){
		// Compares the names of both the object and its parent, so objects with the same name
		// under different parents count as different. Both need a parent.
		if(sel.objetoSelecionado.gameObject.name != (this.name) || sel.objetoSelecionado.gameObject.transform.parent.gameObject.name != (this.gameObject.transform.parent.gameObject.name))
		{
		//caso não seja o objeto selecionado no momento a variavel estaSelecionado é passado novamente ao estado inicial.
		estaSelecionado = 0;
		}
		}
		
		
		//ativa e descativa o objeto de acordo com o estado da variavel estaSelecionado
		if(estaSelecionado==1){
		gameObject.renderer.enabled = true;
		}
		else 
		{
		gameObject.renderer.enabled = false;
		}
	}
	
	//verifica quendo o mouse acabou de selecionar
	//secelciona o objeto atual
	public virtual void OnMouseUp () {
		// Sets the shared selection, so other instances clear their own flag in their next Update.
		estaSelecionado = 1;
		Selecionado sel;
		sel = (Selecionado)GameObject.Find("ObjetoSelecionado").gameObject.GetComponent("Selecionado");
		sel.objetoSelecionado = gameObject;
	}
	
	//faz a verificação de quando o mouse selecionou um item
	//utilizado para setar o como um alvo de posicionamento do canhão.
	public virtual void OnMouseOver () {
		Selecionado selecionado;
		selecionado = (Selecionado)GameObject.Find("ObjetoSelecionado").gameObject.GetComponent("Selecionado");
		ControladorCanhao canhao;
		
		if(selecionado.objetoSelecionado != null){
		if(selecionado.objetoSelecionado.gameObject.name == "Ship Cannon")
		{
		canhao = (ControladorCanhao)selecionado.objetoSelecionado.gameObject.GetComponent("ControladorCanhao");
		// Button 1 is the right mouse button. Only the first target is kept while the cannon waits
		// for one.
		if(Input.GetMouseButton(1))
		{
		if(canhao.esperandoAlvo)
		{
		canhao.alvo = gameObject;
		canhao.esperandoAlvo = false;
		}
		}
		}
		}
				
	
	}
}
