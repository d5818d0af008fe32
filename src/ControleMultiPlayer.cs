/*
 * Runs the two-player split-screen match loop. Start finds both players and cameras by tag, splits
 * the screen and caches each player's ControleColisao and ControlePersonagem. Update copies coins
 * and life from those components every frame and ranks the players. OnGUI draws the HUD while Play
 * is set, and shows an end screen once both lives reach zero. Between matches it clears tagged map
 * objects, folds the match coins into running totals, resets both players and rebuilds their
 * tracks through CriarMapasAleatorios.
 */
using UnityEngine;
using System.Linq;

//Multiplayer
[System.Serializable]
public class ControleMultiPlayer: MonoBehaviour  {

	// Use this for initialization

	public void Start () {
		J1 = GameObject.FindGameObjectWithTag("Player1");
		J2 = GameObject.FindWithTag("Player2");
		
		CameraP1 = GameObject.FindWithTag("CameraP1");
		CameraP2 = GameObject.FindWithTag("CameraP2");
		J2.active = true;
		// Camera rects are in viewport fractions: Player1 gets x 0 to 0.5 and Player2 starts at
		// 0.501 with width 0.5, so each camera draws on its own half of the screen.
		CameraP1.camera.rect = new Rect(0,0,0.5f,1);
		CameraP2.camera.rect = new Rect(0.501f,0,0.5f,1);
		ControleP1Moedas = J1.GetComponent<ControleColisao>();
		ControleP2Moedas = J2.GetComponent<ControleColisao>();
		ControlePersonagem1 = J1.GetComponent<ControlePersonagem>();
		ControlePersonagem2 = J2.GetComponent<ControlePersonagem>();
	}
	
	// Update is called once per frame
	public void Update () {
		
		// These are polled every frame rather than pushed, so the HUD and the end test in OnGUI
		// see values from the most recent Update.
		PontosJ1Atual = ControleP1Moedas.Pontos;
		PontosJ2Atual = ControleP2Moedas.Pontos;
		LifeJ1 = ControlePersonagem1.Life;
		LifeJ2 = ControlePersonagem2.Life;
		//ranking of the current match
		if(PontosJ1Atual>=PontosJ2Atual){
			
			// Because the test is >=, equal coin counts rank Player1 first and give Player1 the
			// Primeiro portrait.
			Nome1Lugar = "Player1";
			Pontos1Lugar = PontosJ1Atual;
			Nome2Lugar = "Player2";
			Pontos2Lugar = PontosJ2Atual;
			DesenhaP1 = Primeiro;
			DesenhaP2 = Segundo;
		}else if (PontosJ2Atual>PontosJ1Atual){
			
			Nome1Lugar = "Player2";
			Pontos1Lugar = PontosJ2Atual;
			Nome2Lugar = "Player1";
			Pontos2Lugar = PontosJ1Atual;
			DesenhaP1 = Segundo;
			DesenhaP2 = Primeiro;
		}
	}
	
	public void OnGUI () {
		int PosX, PosY, largura, altura;
		
		if(Play){
			// Centres the 200-pixel box: with a screen 1280 wide, PosX is 640 - 100 = 540.
			PosX = Screen.width/2-100;
			PosY = 0;
			largura = 200;
			altura = 130;
			
			GUI.Box(new Rect(PosX,PosY,largura,altura),"");

			PosX = PosX +30;
			PosY = PosY +10;
			largura = 150;
			altura = 30;
			
			GUI.Label(new Rect(PosX,PosY,largura,altura),"Atual:");
			PosY = PosY + 20;
			GUI.Label(new Rect(PosX,PosY,largura,altura),"1º - "+Nome1Lugar+" | "+Pontos1Lugar+" Moedas ");
			PosY = PosY + 20;
			GUI.Label(new Rect(PosX,PosY,largura,altura),"2º - "+Nome2Lugar+" | "+Pontos2Lugar+" Moedas");
			PosY = PosY + 20;
			GUI.Label(new Rect(PosX,PosY,largura,altura),"Total:");
			PosY = PosY + 20;
			largura = 150;
			altura = 30;
			// Totals are this match's live coins plus the sum banked from earlier matches in
			// PontosJ1Final/PontosJ2Final.
			GUI.Label(new Rect(PosX,PosY,largura,altura),"Player1: "+(PontosJ1Atual+PontosJ1Final).ToString());
			PosY = PosY + 20;
			GUI.Label(new Rect(PosX,PosY,largura,altura),"Player2: "+(PontosJ2Atual+PontosJ2Final).ToString());
			
			// Both portraits sit 100 pixels above the bottom edge; the right one starts at width -
			// 80, so the 60-wide texture leaves a 20-pixel margin.
			PosY = Screen.height-100;
			PosX = 10;
			largura = 60;
			altura = 80;
			GUI.DrawTexture(new Rect(PosX,PosY,largura,altura),DesenhaP1);
			
			PosX = Screen.width-80;
			largura = 60;
			altura = 80;
			GUI.DrawTexture(new Rect(PosX,PosY,largura,altura),DesenhaP2);
		}
		
		//Fim de jogo
		if(LifeJ1 <=0 && LifeJ2 <= 0){
			// NumeroDePartida counts matches left. Any value other than 1 shows the
			// between-matches screen, and a value of 1 shows the final winner screen.
			if(NumeroDePartida!=1){
				PosX = 0;
				PosY = 0;
				largura = Screen.width;
				altura = Screen.height;
				
				// When the totals are equal, neither branch matches and no full-screen texture is
				// drawn.
				if(PontosJ1Final+PontosJ1Atual>PontosJ2Final+PontosJ2Atual){
					GUI.DrawTexture(new Rect(PosX,PosY,largura,altura),J1Frente);
				}else if(PontosJ2Final+PontosJ2Atual>PontosJ1Final+PontosJ1Atual){
					GUI.DrawTexture(new Rect(PosX,PosY,largura,altura),J2Frente);
				}
				
				PosX = Screen.width/2-50;
				PosY = (int)(Screen.height/1.5f);
				largura = 100;
				altura = 20;
				// Clearing Play hides the HUD block above on later GUI passes.
				Play=false;
				
				// Collects every object tagged Mapa, OnlyGold, Energia, Imortal or EnergiaExtra
				// and destroys it, which empties both tracks. This happens on every GUI pass while
				// this screen is shown.
				MapasEobjetos = GameObject.FindGameObjectsWithTag("Mapa");
				MapasEobjetos = MapasEobjetos.Concat(GameObject.FindGameObjectsWithTag("OnlyGold")).ToArray();
				MapasEobjetos = MapasEobjetos.Concat(GameObject.FindGameObjectsWithTag("Energia")).ToArray();
				MapasEobjetos = MapasEobjetos.Concat(GameObject.FindGameObjectsWithTag("Imortal")).ToArray();
				MapasEobjetos = MapasEobjetos.Concat(GameObject.FindGameObjectsWithTag("EnergiaExtra")).ToArray();
				
				for(var i =0; i< MapasEobjetos.Length; i++){ Destroy(MapasEobjetos[i]);}
				
				if(GUI.Button(new Rect(PosX,PosY,largura,altura), "Proxima Partida")){
					
					NumeroDePartida--;
					// The match coins are banked here, before the counters are zeroed and Update
					// re-reads them. In the other order, this match's coins would be lost from the
					// totals.
					PontosJ1Final+=PontosJ1Atual;
					PontosJ2Final+=PontosJ2Atual;
					ControlePersonagem1.ResetPlayer();
					ControlePersonagem2.ResetPlayer();
					ControleP1Moedas.Pontos=0;
					ControleP2Moedas.Pontos=0;
					// OnGUI may run again this frame: refresh coins, lives and ranking now.
					Update();
					
					// Setting Primeira makes CriarInicio take its first branch, so each player
					// gets a fresh start map at its current posz and its MapaInicio/MapaFinal pair
					// is restarted.
					J1.GetComponent<CriarMapasAleatorios>().Primeira=true;
					J1.GetComponent<CriarMapasAleatorios>().CriarInicio();
					J2.GetComponent<CriarMapasAleatorios>().Primeira=true;
					J2.GetComponent<CriarMapasAleatorios>().CriarInicio();
					// ResetPlayer has restored Life to 100 and Update has copied it, so the
					// end-of-game test fails on later passes and the HUD returns.
					Play = true;
				}
				
			}else{
				
				PosX = 0;
				PosY = 0;
				largura = Screen.width;
				altura = Screen.height;
				
				if(PontosJ1Final+PontosJ1Atual>PontosJ2Final+PontosJ2Atual){
					GUI.DrawTexture(new Rect(PosX,PosY,largura,altura),J1Ganhou);
				}else if(PontosJ2Final+PontosJ2Atual>PontosJ1Final+PontosJ1Atual){
					GUI.DrawTexture(new Rect(PosX,PosY,largura,altura),J2Ganhou);
				}
				
			}
		}
	}
	
	// global variables
	
	public int PontosJ1Atual;
	public int PontosJ2Atual;
	/// <summary>
	/// These accumulate each finished match's coins and are only added to when the button is
	/// clicked.
	/// </summary>
	public int PontosJ1Final;
	public int PontosJ2Final;
	
	public int LifeJ1;
	public int LifeJ2;
	
	public bool PegouImortalJ1;
	public bool PegouImortalJ2;
	
	public GameObject J1;
	public GameObject J2;
	
	public string Nome1Lugar;
	public int Pontos1Lugar;
	public int Life1lugar;
	
	public string Nome2Lugar;
	public int Pontos2Lugar;
	public int Life2lugar;
	
	public int ControlePartida;
	public int NumeroDePartidas;
	public GameObject CameraP1;
	public GameObject CameraP2;
	public ControleColisao ControleP1Moedas;
	public ControleColisao ControleP2Moedas;
	public ControlePersonagem ControlePersonagem1;
	public ControlePersonagem ControlePersonagem2;
	public string Frase01;
	public string Frase02;
	public Texture2D Primeiro;
	public Texture2D Segundo;
	
	/// <summary>
	/// Set in Update to Primeiro or Segundo according to the current ranking.
	/// </summary>
	public Texture2D DesenhaP1;
	public Texture2D DesenhaP2;
	
	public Texture2D ImagemEntrePartidas;
	
	public Texture2D J1Frente;
	public Texture2D J2Frente;
	
	public Texture2D J1Ganhou;
	public Texture2D J2Ganhou;
	
	public int PImortal;
	public int PMorreu;
	
	public bool Play;
	public int NumeroDePartida;
	
	public GameObject[] MapasEobjetos;

}
