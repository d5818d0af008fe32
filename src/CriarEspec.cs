/*
 * Scatters pickups on a map segment once, on its first Update. Each Range(1,4) draw yields 1, 2 or
 * 3. That gives the immortal pickup and the energy pickup a one-in-three chance each, and the
 * extra-energy pickup a two-in-three chance. For each pickup, Sortear picks a random z near this
 * object and lane indices from -1 to 1. ConverterPosicao then turns those indices into world x and
 * y on the right player's track. DestruirObjeto removes whatever was spawned.
 */
using UnityEngine;

[System.Serializable]
public class CriarEspec: MonoBehaviour {

	public int Zrandom;
	public int Xrandom;
    public int Yrandom;

    public GameObject PrefabEnergia;
    public GameObject PrefabImortal;
    public GameObject PrefabEnergiaExtra;

	public GameObject AuxEnergia;
    public GameObject AuxImortal;
    public GameObject AuxEnergiaExtra;

    public float posInicial;
    public bool Primeira = true;

	// Use this for initialization
	public void Awake () {
	}
	
	// Use this for initialization
	public void Start () {
		
		}
	
	public void Update () {

        if(Primeira){
            int aleatorio;
            aleatorio = UnityEngine.Random.Range(1,4);
       
		    if(aleatorio==1){
			    Sortear();
                ConverterPosicao();
			    AuxImortal = (GameObject) Instantiate(PrefabImortal,new Vector3(Xrandom,Yrandom,Zrandom),Quaternion.identity);	
		    }

            aleatorio = UnityEngine.Random.Range(1, 4);
            
            if(aleatorio==1){
                Sortear();
                ConverterPosicao();
                AuxEnergia = (GameObject) Instantiate(PrefabEnergia,new Vector3(Xrandom,Yrandom,Zrandom),Quaternion.identity);
            }

            aleatorio = UnityEngine.Random.Range(1, 4);
            
            if(aleatorio ==1 || aleatorio==2){
                Sortear();
                ConverterPosicao();
                AuxEnergiaExtra = (GameObject) Instantiate(PrefabEnergiaExtra,new Vector3(Xrandom,Yrandom,Zrandom),Quaternion.identity); 
            }

            // Clearing the flag keeps the spawn block from running again on later frames.
            Primeira = false;
        }




	}
	
	/// <summary>
	/// Only an exact x of -100 marks Player1's track; any other x uses Player2's values. Lane -1, 0
	/// and 1 become x offsets of -5, 0 and +5 from the track centre (for example, -105, -100 and
	/// -95). y indices -1, 0 and 1 become heights 15, 10 and 5.
	/// </summary>
	public void ConverterPosicao(){
        string playeratual = null ;
        if(transform.position.x==-100)  playeratual = "Player1";
        if(transform.position.x==200) playeratual = "Player2";
        // converter para x
        if (Xrandom == -1 ){
            if (playeratual == "Player1")
            {
                print("Entrou aqui no p1");
                Xrandom = -105;
            }
            else Xrandom = 195;
        }
        else if (Xrandom == 0){
            if (playeratual == "Player1")
            {
                print("Entrou aqui no p1");
                Xrandom = -100;
            }
            else Xrandom = 200;
        }
        else if (Xrandom ==  1){
            if (playeratual == "Player1")
            {
                print("Entrou aqui no p1");
                Xrandom = -95;
            }
            else Xrandom = 205;
        }
        // converter para y
        if (Yrandom == -1) Yrandom = 15;
        else if (Yrandom == 0) Yrandom = 10;
        else if (Yrandom == 1) Yrandom = 5;

	}
	
	//Sorteia um valor de x
	public void Sortear(){
		// Float range within 99 units either side of this object, then truncated: at z = 300 the
		// result falls between 201 and 399.
		Zrandom		= (int)UnityEngine.Random.Range(transform.position.z-99,transform.position.z+99);
		// The int overload excludes its maximum, so each lane index is -1, 0 or 1, which are the
		// only values ConverterPosicao maps.
		Xrandom     = UnityEngine.Random.Range(-1,2);
        Yrandom     = UnityEngine.Random.Range(-1,2);
	}
	
	//Destroi o objeto da Memoria
	public void DestruirObjeto()
    {
        // Unity's overloaded null check also treats already-destroyed objects as null, so a pickup
        // destroyed earlier is skipped.
        if (AuxEnergia != null) Destroy(AuxEnergia);
        if (AuxImortal != null) Destroy(AuxImortal);
        if (AuxEnergiaExtra != null) Destroy(AuxEnergiaExtra);
	}
}
