using UnityEngine;



/*Script que cria os mapas, tem por funsão buscar de forma aleatoria mapas na pasta do mesmo nivel
 * ele busca o objeto e mapa no nivel "EASY", "Normal", "Hard", "OnlyGold" e nivel inicial.
 * A criação do próximo mapa é feita pela colisão com o penultimo mapa */

[System.Serializable]
public class CriarMapasAleatorios : MonoBehaviour {

	//Array de Mapas
	public GameObject[] MapaInicial;
	public GameObject[] MapaEasy;
	public GameObject[] MapaNormal;
	public GameObject[] MapaOnlyGold;
	public GameObject[] MapaHard;
	//Variavel de Apoio
	public GameObject MapaInicio;
	public GameObject MapaFinal;

	public float posz;
	public bool Primeira = true;
	public bool Segunda;
	
	public float PosXCriar;

	// Use this for initialization
	public void Awake () {
		// mapas iniciam em posiçoes de acordo com os personagens
		if(transform.tag =="Player1")
			PosXCriar = -100;
		if(transform.tag =="Player2")
			PosXCriar = 200;
		// PosXCriar has to be set from the tag before the first segment is built; a tag other than
		// these two leaves it at 0.
		CriarInicio();
	}
	
	// Update is called once per frame
	public void Update () {
	}

	public void OnTriggerEnter( Collider colisao){
		var ColCon = colisao.gameObject.name;
        int dificuldade=0;
		if(ColCon == "CriarNovoMapa"){
			// Não destroi o mapa Inicial para reiniciar o jogo ja carregado
			if(!Segunda){
				if(MapaInicio.tag != "OnlyGold")
					MapaInicio.GetComponent<CriarEspec>().DestruirObjeto();
			}
			
			// Range(1,17) gives 1 to 16, so the chances are: start 3/16, easy 4/16, gold 1/16,
			// normal 5/16 and hard 3/16 (8, 9 and 16).
			dificuldade = UnityEngine.Random.Range(1,17);
			
			if(dificuldade == 1 || dificuldade == 2 || dificuldade == 3 )
				CriarInicio();
			
			else if (dificuldade==4 || dificuldade == 5 || dificuldade== 6 || dificuldade==7)
				CriarEasy();
			
			else if (dificuldade== 10)
				CriarOnlyGold();
			
			else if(dificuldade==11 || dificuldade == 12 || dificuldade==13 || dificuldade ==14 || dificuldade ==15)
				CriarNormal();
			
			else if(dificuldade==16 || dificuldade == 17 || dificuldade ==8  || dificuldade==9)
				CriarHard();
			
			// Each new segment is placed 100 further along in z.
			posz = posz +100;
		}
		
	}

	// Mapa Inicial deve ser funtoSinicial para que o segundo objeto do inicio seja a continuação da posição do Mapa inicial
	public void CriarInicio(){
		// Only indices 0 to 2 are drawn, so every map array needs at least three prefabs.
		int MapaInic;
		
		MapaInic = UnityEngine.Random.Range(0,3);
		// Primeira builds the first segment; Segunda builds the second without destroying
		// anything; after that the oldest one is destroyed before the next is added, so at most
		// two segments exist at once.
		if(Primeira){
			//Instancia um objeto na Memoria
			MapaInicio = (GameObject) Instantiate(MapaInicial[MapaInic], new Vector3(PosXCriar,0,posz),Quaternion.identity);
			//Posição da criação do Mapa sempre aumenta 100 de destaOc
			posz = posz+100;
			MapaFinal = null;
			Segunda = true;
			Primeira = false;
		}else if(Segunda){
			MapaFinal = (GameObject) Instantiate(MapaInicial[MapaInic], new Vector3(PosXCriar,0,posz),Quaternion.identity);
			Segunda = false;
		}else{
			Destroy(MapaInicio);
			MapaInicio = MapaFinal;
			MapaFinal = (GameObject) Instantiate(MapaInicial[MapaInic], new Vector3(PosXCriar,0,posz),Quaternion.identity);

		}
		
	}
	
	// Diferentes niveis de mapa sendo que possui a mesma quatitidades
	public void CriarEasy(){
		int MapaEas;
		
		MapaEas = UnityEngine.Random.Range(0,3);
		if(Segunda){
			MapaFinal = (GameObject) Instantiate(MapaEasy[MapaEas], new Vector3(PosXCriar,0,posz),Quaternion.identity);
			Segunda = false;
		}else{
			Destroy(MapaInicio);
			MapaInicio = MapaFinal;
			MapaFinal = (GameObject) Instantiate(MapaEasy[MapaEas], new Vector3(PosXCriar,0,posz),Quaternion.identity);
			
		}
	}

	// Diferentes niveis de mapa sendo que possui a mesma quatitidades
	public void CriarNormal(){
		int MapaNor;
		
		MapaNor = UnityEngine.Random.Range(0,3);
		if(Segunda){
			MapaFinal = (GameObject) Instantiate(MapaNormal[MapaNor], new Vector3(PosXCriar,0,posz),Quaternion.identity);
			Segunda = false;
		}else{
			Destroy(MapaInicio);
			MapaInicio = MapaFinal;
			MapaFinal = (GameObject) Instantiate(MapaNormal[MapaNor], new Vector3(PosXCriar,0,posz),Quaternion.identity);
			
		}
		
	}
	
	// Diferentes niveis de mapa sendo que possui a mesma quatitidades
	// a função Difere do does outros apenas que ele contem apenas objetos do tipo Coin
	public void CriarOnlyGold(){
		int MapaOG;
		
		MapaOG = UnityEngine.Random.Range(0,3);
		if(Segunda){
			MapaFinal = (GameObject) Instantiate(MapaOnlyGold[MapaOG], new Vector3(PosXCriar,0,posz),Quaternion.identity);
			Segunda = false;
		}else{
			Destroy(MapaInicio);
			MapaInicio = MapaFinal;
			MapaFinal = (GameObject) Instantiate(MapaOnlyGold[MapaOG], new Vector3(PosXCriar,0,posz),Quaternion.identity);
			
		}
		
	}
	
	// Diferentes níveis de mapa sendo que possui a mesma quantitidades
	public void CriarHard(){
		int MapaH;
		
		MapaH = UnityEngine.Random.Range(0,3);
		if(Segunda){
			MapaFinal = (GameObject) Instantiate(MapaHard[MapaH], new Vector3(PosXCriar,0,posz),Quaternion.identity);
			Segunda = false;
		}else{
			Destroy(MapaInicio);
			MapaInicio = MapaFinal;
			MapaFinal = (GameObject) Instantiate(MapaHard[MapaH], new Vector3(PosXCriar,0,posz),Quaternion.identity);
			
		}

	}
}
