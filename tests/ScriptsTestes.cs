/*
 * Tests the player scripts and the match script against the example scene. Each test class
 * inherits Cenario, whose field initializers rebuild that scene, so every test starts with nothing
 * awoken or started. A test usually runs Cena.Quadro first so that Awake and Start happen. It then
 * drives the scripts the way the host does: touches through Exemplo.Tocar, Colisor messages,
 * clicks and further frames. The checks read script fields, the objects left in Cena.Objetos and
 * the lines GUI drew in the last frame, finding track segments by tag and by the lane's x.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ControleColisaoTestes : Cenario {
	[Fact]
	public void MoedaContaTocaOSomESome_OutroToqueNao() {
		// Start must run before the touches, since AddComponent alone leaves the scripts neither
		// awoken nor started.
		Cena.Quadro();
		var colisao = J1.GetComponent<ControleColisao>();
		var som = GameObject.Find("Audio Moeda").GetComponent<AudioSource>();
		Exemplo.Tocar(J1, "Parede");
		Assert.Equal(0, colisao.Pontos);
		Assert.False(som.isPlaying);
		// A touch on anything but "Moedas" leaves the touched object in the scene, while a coin is
		// expected to be removed once it is counted.
		Assert.NotNull(GameObject.Find("Parede"));
		Exemplo.Tocar(J1, "Moedas");
		Assert.Equal(1, colisao.Pontos);
		Assert.True(som.isPlaying);
		Assert.Null(GameObject.Find("Moedas"));
	}
}

public class ControlePersonagemTestes : Cenario {
	// After Start has saved (-100, 10), the player has moved off it and is moving on every axis.
	ControlePersonagem EmMovimento() {
		Cena.Quadro();
		var p = J1.GetComponent<ControlePersonagem>();
		// Every move flag is set and EsperarInput is cleared, so each test can see exactly which
		// ones Colisor changes.
		p.MoveDireita = p.MoveEsqrd = p.MoveCima = p.MoveBaixo = true;
		p.EsperarInput = false;
		// The position is 3 off the start on x and y, and z is 40 ahead, so a reset of either axis
		// shows in the result.
		J1.transform.position = new Vector3(-97, 13, 40);
		J1.GetComponent<Rigidbody>().velocity = new Vector3(4, 6, 15);
		return p;
	}

	[Theory]
	[InlineData("Dir", true)]
	[InlineData("Esq", true)]
	[InlineData("Cima", false)]
	[InlineData("Baixo", false)]
	public void ColisaoParaOEixoDoLado(string lado, bool eixoX) {
		var p = EmMovimento();
		J1.SendMessage("Colisor", lado);
		// Dir or Esq put x back to the start's -100 and zero velocity.x; Cima or Baixo put y back
		// to 10 and zero velocity.y; z and its speed are never touched.
		Assert.Equal(eixoX ? new Vector3(-100, 13, 40) : new Vector3(-97, 10, 40), J1.transform.position);
		Assert.Equal(eixoX ? new Vector3(0, 6, 15) : new Vector3(4, 0, 15), J1.GetComponent<Rigidbody>().velocity);
		// Only the flag of the side that was hit turns false, e.g. "Cima" gives {true, true,
		// false, true}.
		Assert.Equal(new[] { lado != "Dir", lado != "Esq", lado != "Cima", lado != "Baixo" }, new[] { p.MoveDireita, p.MoveEsqrd, p.MoveCima, p.MoveBaixo });
		Assert.True(p.EsperarInput);
		// One collision takes 15 from the starting life of 100.
		Assert.Equal(85, p.Life);
	}

	[Fact]
	public void LadoDesconhecidoSoCustaVida() {
		var p = EmMovimento();
		// An unknown side leaves position, speed and flags alone but still costs the 15 of life.
		J1.SendMessage("Colisor", "Frente");
		Assert.Equal(new Vector3(-97, 13, 40), J1.transform.position);
		Assert.Equal(new Vector3(4, 6, 15), J1.GetComponent<Rigidbody>().velocity);
		Assert.True(p.MoveDireita && p.MoveEsqrd && p.MoveCima && p.MoveBaixo && !p.EsperarInput);
		Assert.Equal(85, p.Life);
	}

	[Fact]
	public void ResetPlayerVolta200AFrente() {
		var p = EmMovimento();
		p.Life = p.Energia = 10;
		p.Imortal = p.Caindo = true;
		p.ResetPlayer();
		// z goes 200 ahead of where the player was, 40 + 200 = 240, while x and y return to the
		// start.
		Assert.Equal(new Vector3(-100, 10, 240), J1.transform.position);
		Assert.Equal((100, 100), (p.Life, p.Energia));
		Assert.False(p.Imortal || p.Caindo || J1.GetComponent<Rigidbody>().useGravity);
		Assert.True(p.EsperarInput);
	}
}

public class CriarMapasAleatoriosTestes : Cenario {
	[Fact]
	public void TrilhaCresceDe100EmZComDoisSegmentosNoMaximo() {
		Cena.Quadro();
		var mapas = J1.GetComponent<CriarMapasAleatorios>();
		// Before any touch, each lane holds a single segment at z 0.
		Assert.Equal(new[] { 0f }, Segmentos(-100));
		Assert.Equal(new[] { 0f }, Segmentos(200));
		Exemplo.Tocar(J1, "CriarNovoMapa");
		Assert.Equal(new[] { 0f, 100f }, Segmentos(-100));
		// For z of 200 and then 300, each touch adds a segment 100 further on and keeps only the
		// last two. The pick-ups of the segment being dropped are read before the touch and must
		// leave the scene; an OnlyGold segment has no CriarEspec and so no pick-ups.
		for (var z = 200f; z <= 300; z += 100) {
			Cena.Quadro();
			var espec = mapas.MapaInicio.GetComponent<CriarEspec>();
			var pickUps = espec == null ? new GameObject[0] : new[] { espec.AuxEnergia, espec.AuxImortal, espec.AuxEnergiaExtra };
			Exemplo.Tocar(J1, "CriarNovoMapa");
			Assert.Equal(new[] { z - 100, z }, Segmentos(-100));
			Assert.DoesNotContain(Cena.Objetos, o => pickUps.Contains(o));
		}
		// Three segments remain: two in Player1's lane and Player2's untouched one.
		Assert.Equal(3, Objetos("Mapa", "OnlyGold").Length);
	}

	[Fact]
	public void SegmentoOnlyGoldSaiSemPickUps() {
		var mapas = J1.GetComponent<CriarMapasAleatorios>();
		// The first segment comes from the OnlyGold prefabs, which carry no CriarEspec, yet two
		// touches still move the lane to z 100 and 200.
		mapas.MapaInicial = mapas.MapaOnlyGold;
		Cena.Quadro();
		Exemplo.Tocar(J1, "CriarNovoMapa");
		Exemplo.Tocar(J1, "CriarNovoMapa");
		Assert.Equal(new[] { 100f, 200f }, Segmentos(-100));
	}

	[Fact]
	public void OutroToqueNaoMudaATrilha() {
		Cena.Quadro();
		Exemplo.Tocar(J1, "Parede");
		Assert.Equal(new[] { 0f }, Segmentos(-100));
		// posz keeps 100, the z the next segment would take.
		Assert.Equal(100, J1.GetComponent<CriarMapasAleatorios>().posz);
	}
}

public class CriarEspecTestes : Cenario {
	/// <summary>
	/// A player's current pick-ups hang off the CriarEspec of the segment in MapaInicio.
	/// </summary>
	static CriarEspec Espec(GameObject jogador) => jogador.GetComponent<CriarMapasAleatorios>().MapaInicio.GetComponent<CriarEspec>();

	[Fact]
	public void PrimeiroUpdateCriaPickUpsNaFaixaDoJogador() {
		Cena.Quadro();
		foreach (var (jogador, x) in new[] { (J1, -100f), (J2, 200f) }) {
			var espec = Espec(jogador);
			// Any of the three pick-ups may be missing, so only the ones that were created are
			// checked.
			var pickUps = new[] { (espec.AuxImortal, "Imortal"), (espec.AuxEnergia, "Energia"), (espec.AuxEnergiaExtra, "EnergiaExtra") }.Where(p => p.Item1 != null).ToArray();
			foreach (var (pickUp, tag) in pickUps) {
				var pos = pickUp.transform.position;
				Assert.Equal(tag, pickUp.tag);
				Assert.Contains(pickUp, Cena.Objetos);
				// x is the lane's x or 5 either side, y is 5, 10 or 15, and z lies within 99 of
				// the segment's 0.
				Assert.Contains(pos.x - x, new[] { -5f, 0f, 5f });
				Assert.Contains(pos.y, new[] { 5f, 10f, 15f });
				Assert.InRange(pos.z, -99, 99);
			}
			espec.DestruirObjeto();
			Assert.DoesNotContain(Cena.Objetos, o => pickUps.Any(p => p.Item1 == o));
		}
		Assert.Empty(Objetos("Energia", "Imortal", "EnergiaExtra"));
	}

	[Theory]
	[InlineData("Player1", -1, -105, 15)]
	[InlineData("Player1", 0, -100, 10)]
	[InlineData("Player1", 1, -95, 5)]
	[InlineData("Player2", -1, 195, 15)]
	[InlineData("Player2", 0, 200, 10)]
	[InlineData("Player2", 1, 205, 5)]
	public void ConverterPosicaoDaAFaixa(string jogador, int sorteio, int x, int y) {
		Cena.Quadro();
		var espec = Espec(GameObject.FindWithTag(jogador));
		// A draw s gives x = lane + 5·s and y = 10 − 5·s, e.g. s = −1 on lane −100 gives (−105,
		// 15).
		espec.Xrandom = espec.Yrandom = sorteio;
		espec.ConverterPosicao();
		Assert.Equal((x, y), (espec.Xrandom, espec.Yrandom));
	}

	[Fact]
	public void CriaSoUmaVez() {
		Cena.Quadro();
		var antes = Objetos("Energia", "Imortal", "EnergiaExtra");
		// Further frames must not create pick-ups again.
		Cena.Quadro();
		Cena.Quadro();
		Assert.Equal(antes, Objetos("Energia", "Imortal", "EnergiaExtra"));
	}
}

public class ControleMultiPlayerTestes : Cenario {
	/// <summary>
	/// Full-screen textures are found by their rectangle, which spans the 800 by 600 screen.
	/// </summary>
	static string[] TelaCheia() => GUI.Tela.Where(l => l.StartsWith("DrawTexture (0, 0, 800, 600)")).ToArray();

	[Fact]
	public void TelaDividida() {
		// Player2 starts inactive; the first frame must turn it on and split the screen, with the
		// right camera starting at 0.501.
		J2.active = false;
		Cena.Quadro();
		Assert.True(J2.active);
		Assert.Equal(new Rect(0, 0, 0.5f, 1), GameObject.FindWithTag("CameraP1").camera.rect);
		Assert.Equal(new Rect(0.501f, 0, 0.5f, 1), GameObject.FindWithTag("CameraP2").camera.rect);
	}

	[Theory]
	[InlineData(2, 2, "1º - Player1 | 2 Moedas ", "2º - Player2 | 2 Moedas", "Primeiro", "Segundo")]
	[InlineData(1, 3, "1º - Player2 | 3 Moedas ", "2º - Player1 | 1 Moedas", "Segundo", "Primeiro")]
	public void RankingAoVivo(int moedasJ1, int moedasJ2, string primeiro, string segundo, string esquerda, string direita) {
		Cena.Quadro();
		Exemplo.Moedas(J1, moedasJ1);
		Exemplo.Moedas(J2, moedasJ2);
		Cena.Quadro();
		Assert.Contains("Label (330, 30, 150, 30) " + primeiro, GUI.Tela);
		Assert.Contains("Label (330, 50, 150, 30) " + segundo, GUI.Tela);
		Assert.Contains($"Label (330, 90, 150, 30) Player1: {moedasJ1}", GUI.Tela);
		Assert.Contains($"Label (330, 110, 150, 30) Player2: {moedasJ2}", GUI.Tela);
		Assert.Contains("DrawTexture (10, 500, 60, 80) " + esquerda, GUI.Tela);
		Assert.Contains("DrawTexture (720, 500, 60, 80) " + direita, GUI.Tela);
	}

	[Fact]
	public void FimDaRodadaLimpaATrilhaEProximaPartidaRecomeca() {
		// With three rounds, this round's end is not the match's end, so it shows who leads
		// (J2Frente) instead of a winner.
		Partida.NumeroDePartida = 3;
		Cena.Quadro();
		Exemplo.Moedas(J1, 1);
		Exemplo.Moedas(J2, 3);
		Morrer(J1, J2);
		Assert.Equal(new[] { "DrawTexture (0, 0, 800, 600) J2Frente" }, TelaCheia());
		// When the round ends, no segment or pick-up is left in the scene.
		Assert.Empty(Objetos("Mapa", "OnlyGold", "Energia", "Imortal", "EnergiaExtra"));
		Exemplo.ProximaPartida();
		// Unity may send OnGUI again in the same frame, before Update.
		Partida.OnGUI();
		Assert.Contains("Label (330, 110, 150, 30) Player2: 3", GUI.Tela);
		// The click takes NumeroDePartida from 3 to 2 and keeps the totals of 1 and 3, while each
		// player returns to 0 coins, 100 life and one segment.
		Assert.Equal((2, 1, 3), (Partida.NumeroDePartida, Partida.PontosJ1Final, Partida.PontosJ2Final));
		foreach (var (jogador, x) in new[] { (J1, -100f), (J2, 200f) }) {
			Assert.Equal((0, 100), (jogador.GetComponent<ControleColisao>().Pontos, jogador.GetComponent<ControlePersonagem>().Life));
			Assert.Single(Segmentos(x));
		}
		Assert.True(Partida.Play);
	}

	[Fact]
	public void FimDoJogoMostraOVencedor() {
		Partida.NumeroDePartida = 1;
		Cena.Quadro();
		Exemplo.Moedas(J2, 2);
		Morrer(J1, J2);
		Assert.Equal(new[] { "DrawTexture (0, 0, 800, 600) J2Ganhou" }, TelaCheia());
		// At the match's end no button is drawn.
		Assert.DoesNotContain(GUI.Tela, l => l.StartsWith("Button"));
	}

	// Player1 takes round 1 by 3 to 0; Player2 takes round 2: the winner is on the totals.
	[Theory]
	[InlineData(2, "J1Ganhou")]
	[InlineData(3, null)]
	public void VencedorPelosTotaisDasRodadas(int moedasJ2, string vencedor) {
		// NumeroDePartida is 2, as MontarCena leaves it. Totals of 3–2 give J1Ganhou, while 3–3 is
		// a tie and draws no full-screen texture.
		Cena.Quadro();
		Exemplo.Moedas(J1, 3);
		Morrer(J1, J2);
		Exemplo.ProximaPartida();
		Exemplo.Moedas(J2, moedasJ2);
		Morrer(J1, J2);
		Assert.Contains("Label (330, 90, 150, 30) Player1: 3", GUI.Tela);
		Assert.Contains($"Label (330, 110, 150, 30) Player2: {moedasJ2}", GUI.Tela);
		Assert.Equal(vencedor == null ? new string[0] : new[] { "DrawTexture (0, 0, 800, 600) " + vencedor }, TelaCheia());
	}
}
