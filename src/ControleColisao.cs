using UnityEngine;

//moedas
[System.Serializable]
public class ControleColisao: MonoBehaviour {

	//mechanic global variables

	//variable to coin count
	public int Pontos	;		
    /// <summary>
    /// Looked up again every frame by name, so an object called "Audio Moeda" must exist in the
    /// scene or the trigger below fails.
    /// </summary>
    public GameObject Audio;
    public AudioSource audiosource;
	
	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
        Audio = GameObject.Find("Audio Moeda");
	}	
	
	// load trigger to Coin
	public void OnTriggerEnter( Collider colisao){
		var ColCon = colisao.gameObject.name;
		// Only objects named exactly "Moedas" count as coins; any other trigger is ignored.
		if (ColCon == "Moedas") {
			audiosource = Audio.GetComponent<AudioSource>();
			audiosource.Play();
			Pontos+=1;
			//when colected, must be destroy
			Destroy(colisao.gameObject);
		}
	}

}
