using UnityEngine;
using System.Collections;
using Application=UnityEngine.Application;

public class loading : MonoBehaviour {
		
		
		
		// Use this for initialization
		void Start () {
				
				StartCoroutine(loadScene());
		}
		
		// Update is called once per frame
		void Update () {
				
		}

		IEnumerator loadScene(){

				// loadName must be set before this scene opens; it names the scene loaded next.
				yield return Application.LoadLevelAsync(Global.GetInstance().loadName);
		}
}
