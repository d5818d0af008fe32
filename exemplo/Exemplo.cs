// The host's part, as Unity would do it: builds the scene with the inspector's values, runs the
// engine's frames and sends what physics and input would (triggers, collisions, the click).
using System;
using System.Linq;
using UnityEngine;

public static class Exemplo {

	/// <summary>
	/// Each Cena.Quadro runs Awake and Start for new scripts, then Update and OnGUI; the first one
	/// is expected to switch Player2 on and split the two cameras, as the line below prints.
	/// </summary>
	public static void Main() {
		MontarCena();
		Cena.Quadro();
		Console.WriteLine($"Player2 ativo: {GameObject.FindWithTag("Player2").active}; câmeras: {GameObject.FindWithTag("CameraP1").camera.rect} e {GameObject.FindWithTag("CameraP2").camera.rect}");
		Mostrar("início");
		// Round 1 goes to Player1, round 2 and the match to Player2.
		Rodada(3, 2);
		ProximaPartida();
		Mostrar("Proxima Partida clicada");
		Rodada(1, 4);
	}

	// The scene as it loads; returns the match object.
	public static ControleMultiPlayer MontarCena() {
		// Clearing the static scene and the GUI lines lets MontarCena run again, as every test
		// does when it builds a new Cenario.
		Cena.Limpar();
		// Each player's x is its lane: the tests find a player's segments by x = -100 or 200.
		Jogador("Player1", -100);
		Jogador("Player2", 200);
		new GameObject("Camera P1") { tag = "CameraP1" }.AddComponent<Camera>();
		new GameObject("Camera P2") { tag = "CameraP2" }.AddComponent<Camera>();
		// Rodada and the tests find this source by its name "Audio Moeda" to see whether a coin
		// played it.
		new GameObject("Audio Moeda").AddComponent<AudioSource>();
		// The inspector's fields are set before any frame, because AddComponent does not awaken a
		// script and Awake and Start only run in Cena.Quadro.
		var partida = new GameObject("Partida").AddComponent<ControleMultiPlayer>();
		partida.Primeiro = Textura("Primeiro");
		partida.Segundo = Textura("Segundo");
		partida.J1Frente = Textura("J1Frente");
		partida.J2Frente = Textura("J2Frente");
		partida.J1Ganhou = Textura("J1Ganhou");
		partida.J2Ganhou = Textura("J2Ganhou");
		partida.Play = true;
		// The tests set this to 1 or 3 to end the match after one round or to leave a round ending
		// without a winner.
		partida.NumeroDePartida = 2;
		return partida;
	}

	/// <summary>
	/// A texture carries only its name, which GUI.DrawTexture prints, so the output shows which
	/// image was drawn.
	/// </summary>
	static Texture2D Textura(string nome) => new Texture2D { name = nome };

	static void Jogador(string tag, float x) {
		var jogador = new GameObject(tag) { tag = tag };
		jogador.transform.position = new Vector3(x, 10, 0);
		jogador.AddComponent<Rigidbody>();
		jogador.AddComponent<ControleColisao>();
		jogador.AddComponent<ControlePersonagem>();
		var mapas = jogador.AddComponent<CriarMapasAleatorios>();
		mapas.MapaInicial = Mapas("Inicial", "Mapa");
		mapas.MapaEasy = Mapas("Easy", "Mapa");
		mapas.MapaNormal = Mapas("Normal", "Mapa");
		mapas.MapaHard = Mapas("Hard", "Mapa");
		mapas.MapaOnlyGold = Mapas("OnlyGold", "OnlyGold");
	}

	/// <summary>
	/// Each level gets three prefabs named level plus index (e.g. "Easy2"). Cena.Prefab keeps them
	/// out of the scene, so frames never run their scripts. Only "Mapa" segments get pick-up
	/// prefabs; OnlyGold ones get no CriarEspec.
	/// </summary>
	static GameObject[] Mapas(string nivel, string tag) => Enumerable.Range(0, 3).Select(i => {
		var mapa = Cena.Prefab(nivel + i, tag);
		if (tag == "Mapa") {
			var espec = mapa.AddComponent<CriarEspec>();
			espec.PrefabEnergia = Cena.Prefab("Energia", "Energia");
			espec.PrefabImortal = Cena.Prefab("Imortal", "Imortal");
			espec.PrefabEnergiaExtra = Cena.Prefab("EnergiaExtra", "EnergiaExtra");
		}
		return mapa;
	}).ToArray();

	// Physics: the player's trigger meets an object of that name.
	public static void Tocar(GameObject jogador, string nome) =>
		jogador.SendMessage("OnTriggerEnter", new GameObject(nome).AddComponent<Collider>());

	/// <summary>
	/// Every touch makes a new "Moedas" object in the scene and sends its collider to the player.
	/// </summary>
	public static void Moedas(GameObject jogador, int n) {
		for (var i = 0; i < n; i++) Tocar(jogador, "Moedas");
	}

	// Input: a click on "Proxima Partida", seen by the next frame.
	public static void ProximaPartida() {
		// The click lands at (400, 410), since 600 / 1.5 + 10 = 410. It counts only for a button
		// whose rectangle holds that point in the next OnGUI, and the frame clears it either way.
		GUI.Clicar(Screen.width / 2, Screen.height / 1.5f + 10);
		Cena.Quadro();
	}

	static void Rodada(int moedasJ1, int moedasJ2) {
		var jogadores = new[] { GameObject.FindWithTag("Player1"), GameObject.FindWithTag("Player2") };
		Moedas(jogadores[0], moedasJ1);
		Moedas(jogadores[1], moedasJ2);
		// A "Parede" touch is expected to change neither the coins nor the track.
		foreach (var j in jogadores) Tocar(j, "Parede");
		Cena.Quadro();
		Mostrar($"moedas e um toque em \"Parede\"; Audio Moeda tocou: {GameObject.Find("Audio Moeda").GetComponent<AudioSource>().isPlaying}");
		// Each of the three touches adds a segment 100 further on per player, and the frame after
		// it runs the new segment's scripts.
		for (var n = 0; n < 3; n++) {
			foreach (var j in jogadores) Tocar(j, "CriarNovoMapa");
			Cena.Quadro();
			Mostrar("CriarNovoMapa");
		}
		var lados = new[] { "Dir", "Esq", "Cima", "Baixo" };
		foreach (var j in jogadores)
			for (var n = 0; j.GetComponent<ControlePersonagem>().Life > 0; n++) {
				j.SendMessage("Colisor", lados[n % 4]);
				Console.WriteLine($"{j.name} colide em {lados[n % 4]}: vida {j.GetComponent<ControlePersonagem>().Life}");
			}
		// This frame lets the match script see both players dead and end the round.
		Cena.Quadro();
		Mostrar("fim da rodada");
	}

	static void Mostrar(string passo) {
		Console.WriteLine($"--- {passo}");
		foreach (var j in new[] { "Player1", "Player2" }.Select(GameObject.FindWithTag))
			Console.WriteLine($"{j.name}: moedas {j.GetComponent<ControleColisao>().Pontos}, vida {j.GetComponent<ControlePersonagem>().Life}, posição {j.transform.position}");
		// Prefabs are not in the scene, so only segments and pick-ups placed in the scene are
		// listed.
		foreach (var o in Cena.Objetos.Where(o => o.tag is "Mapa" or "OnlyGold" or "Energia" or "Imortal" or "EnergiaExtra"))
			Console.WriteLine($"  {o.tag} {o.name} em {o.transform.position}");
	}
}
