/*
 * Holds one character's movement flags, life, energy and start position. Start records the spawn
 * x/y and sets the speed and force values. ResetPlayer puts the character back between matches and
 * is called by ControleMultiPlayer. Colisor handles a hit from one direction by zeroing velocity
 * on that axis, snapping back to the stored PosAtualX or PosAtualY, stopping that move and
 * re-enabling input.
 */
using UnityEngine;

[System.Serializable]
public class ControlePersonagem: MonoBehaviour {

	public float ForcaDirecoes = 2000;
	public int AltMaxima = 15	;
	public bool MoveDireita		;
	public bool MoveEsqrd		;
	public bool MoveCima		;
	public bool MoveBaixo		;

	public float PosAtualX		;
	public float PosAtualY       	;

	public float VelocidadeFrente;
	public float ControleDeFrame  ;
	public float Distancia		  ;
	
	public bool EsperarInput = true	 ;
	
	/// <summary>
	/// Each Colisor call removes 15, so from 100 the sixth hit leaves 10 and the seventh leaves -5.
	/// ControleMultiPlayer reads any value at or below 0 as dead.
	/// </summary>
	public int Life = 100;
	public bool Colisao		 ;
	public System.Object SColisor				 ;
	
	public int Energia=100		 ;
	
	[System.NonSerialized]
	static public int Pontos = 0    ;
	
	public bool Caindo			 ;
	
	public bool Imortal			 ;
	//Tempo para ver se foi passado o prazo
	public float TempoImortal	 ;
	
	public float Deslocamento = 5    ;
	
	public char Key				 ;
	
	public float ControleEnergia	;
	public bool Play				 ;
	
	public float posxInicial		;
	public float posyInicial		 ;

	// Use this for initialization
	public void Start () {
		
		PosAtualX = transform.position.x;
		PosAtualY = transform.position.y;
		
		ForcaDirecoes = 2000;
		Distancia = 20;
		
		VelocidadeFrente = 15f;
		
		posxInicial = transform.position.x;
		posyInicial = transform.position.y;
	}

	// reset player position
	public void ResetPlayer(){
		
		// The character is first moved 200 units ahead on z, and then x and y are set back to the
		// values recorded in Start. The z axis keeps the advanced value.
		var posz = transform.position.z +200;
		var posicao = transform.position;
		posicao.z = posz;
		transform.position = posicao;
		Life = 100;
		Energia = 100;
		Imortal=false;
		
		
		posicao = transform.position;
		posicao.x = posxInicial;
		transform.position = posicao;
		
		
		posicao = transform.position;
		posicao.y = posyInicial;
		transform.position = posicao;	
		
		transform.rigidbody.useGravity = false;	
		EsperarInput = true;
		Caindo = false;
	}
	
	// management of colisions
	public void Colisor(object TipoDeColisao){
		
		// object.Equals uses string value equality here, so any string equal to "Dir" matches
		// regardless of where it came from.
		if(object.Equals(TipoDeColisao, "Dir")){
			var velocidade = transform.rigidbody.velocity;
			velocidade.x = 0;
			transform.rigidbody.velocity = velocidade;
			
			var posicao = transform.position;
			posicao.x = PosAtualX;
			transform.position = posicao;
			MoveDireita = false;
			EsperarInput = true;
		}else if(object.Equals(TipoDeColisao, "Esq")){
			var velocidade = transform.rigidbody.velocity;
			velocidade.x = 0;
			transform.rigidbody.velocity = velocidade;
			var posicao = transform.position;
			posicao.x = PosAtualX;
			transform.position = posicao;
			MoveEsqrd = false;
			EsperarInput = true;
		}else if(object.Equals(TipoDeColisao, "Cima")){
			var velocidade = transform.rigidbody.velocity;
			velocidade.y = 0;
			transform.rigidbody.velocity = velocidade;
			var posicao = transform.position;
			posicao.y = PosAtualY;
			transform.position = posicao;
			MoveCima = false;
			EsperarInput = true;
		}else if(object.Equals(TipoDeColisao, "Baixo")){
			var velocidade = transform.rigidbody.velocity;
			velocidade.y = 0;
			transform.rigidbody.velocity = velocidade;
			var posicao = transform.position;
			posicao.y = PosAtualY;
			transform.position = posicao;
			MoveBaixo = false;
			EsperarInput = true;
		}
		
        // This sits outside the if-chain, so life is lost on every call, even when the argument
        // matches none of the four directions.
        Life-= 15;
	}

}
