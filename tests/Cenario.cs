using System.Linq;
using UnityEngine;
using Xunit;

// The scene is one static list: tests run one at a time, each on the example's scene, new.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Cenario {
	protected readonly ControleMultiPlayer Partida = Exemplo.MontarCena();
	protected readonly GameObject J1 = GameObject.FindWithTag("Player1");
	protected readonly GameObject J2 = GameObject.FindWithTag("Player2");

	protected static GameObject[] Objetos(params string[] tags) => Cena.Objetos.Where(o => tags.Contains(o.tag)).ToArray();

	// Segments standing for the player whose lane is at x, by z.
	protected static float[] Segmentos(float x) =>
		Objetos("Mapa", "OnlyGold").Where(o => o.transform.position.x == x).Select(o => o.transform.position.z).OrderBy(z => z).ToArray();

	// Collisions until both lives are gone, then the frame that sees it.
	protected static void Morrer(params GameObject[] jogadores) {
		foreach (var j in jogadores)
			while (j.GetComponent<ControlePersonagem>().Life > 0) j.SendMessage("Colisor", "Dir");
		Cena.Quadro();
	}
}
