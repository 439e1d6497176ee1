using UnityEngine;
using Application=UnityEngine.Application;

public class exitBtnClicked : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Goes back to main through loadingScene, which reads loadName.
	/// </summary>
	public void exitCurrenScene(){

		Debug.Log ("exit model show scene");
		Global.GetInstance().loadName = "main";
		Application.LoadLevel ("loadingScene");
	}
}
