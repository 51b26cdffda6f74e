using UnityEngine;

[System.Serializable]
public class LightsOffController : MonoBehaviour {

	public GameObject pointLights;

	public GameObject generatorSound;

	public Material flouresantMat;

	public Material bulkheadredMat;

	public Material bulkheadwhiteMat;

	public Shader shader1;

	public Shader shader2;

	public GameObject lightSounds;

	// Use this for initialization
	public virtual void Start () {

		flouresantMat = Resources.Load ("FlouresantLight") as Material;
		bulkheadredMat = Resources.Load ("BulkheadLight_Red") as Material;
		bulkheadwhiteMat =Resources.Load ("BulkheadLight_White") as Material;

		shader1 = Shader.Find ("Diffuse");
		shader2 = Shader.Find ("Self-Illumin/Diffuse");

				
		// These are shared material assets, so shader changes affect every object using them and
		// persist in the editor.
		flouresantMat.shader = shader2;
		flouresantMat.SetColor ("_Color", Color.white);
		
		bulkheadredMat.shader = shader2;
		bulkheadredMat.SetColor ("_Color", Color.red);
		bulkheadwhiteMat.shader = shader2;
		bulkheadwhiteMat.SetColor ("_Color", Color.white);
	
	}

	//function then turns off bulbs when called
	public virtual void LightsOff(){


		flouresantMat.shader = shader1;
		
		bulkheadredMat.shader = shader1;
		bulkheadwhiteMat.shader = shader1;

		//pointlights are generators for the Diffuse shaded stuff
		pointLights.SetActive (false);
		generatorSound.SetActive (false);
		lightSounds.SetActive (false);
   
	}

	//turn on bulbs
	public virtual void LightsOn(){


		flouresantMat.shader = shader2;
		flouresantMat.SetColor ("_Color", Color.white);
		
		bulkheadredMat.shader = shader2;
		bulkheadredMat.SetColor ("_Color", Color.red);
		bulkheadwhiteMat.shader = shader2;
		bulkheadwhiteMat.SetColor ("_Color", Color.white);
		
		pointLights.SetActive (true);
		generatorSound.SetActive (true);

		lightSounds.SetActive(true);
		

	}

	//when application is quit .shader variable is set normal so that it is not colored in the inspector
	public virtual void OnApplicationQuit() {


		flouresantMat.shader = shader2;
		flouresantMat.SetColor ("_Color", Color.white);
		
		bulkheadredMat.shader = shader2;
		bulkheadredMat.SetColor ("_Color", Color.red);
		bulkheadwhiteMat.shader = shader2;
		bulkheadwhiteMat.SetColor ("_Color", Color.white);
		


	}

}
