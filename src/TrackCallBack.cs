/*
 * Reacts to image tracking events: on Found it spawns trackEffect as a child, sets its
 * ParticleInActive timing so trackObject appears near the end of a one-second effect, and plays
 * its sound; on Lost it hides every child, destroys that effect and, if a Found came first, picks
 * a scene by trackObject's name, stores it in Global and loads the loading scene.
 */
using UnityEngine;
using Vuforia;
using System.Collections;
using Application=UnityEngine.Application;

public class TrackCallBack : DefaultTrackableEventHandler
{
	
	//是否有图被跟踪过
	public static bool isNotTracking = false;

	public static bool hasTracked = false;

	//显示的模型
	public GameObject trackObject;
	
	//跟踪分类时的效果
	public GameObject trackEffect;
		
	private GameObject effect;
	
	
	//丢失跟踪
	public override void Lost ()
	{
		foreach (Transform child in transform) {
			child.gameObject.SetActive(false);
		}

		Destroy(effect);

		Debug.Log ("current model name : " + trackObject.name);

		if (hasTracked) {
			hasTracked = false;
			// For example, a trackObject named keji_02 stores show3DModelScene and keji stores
			// showJingguanta; any other name loads nothing.
			if (trackObject.name == "keji_02") {
				Debug.Log ("keji_02_________________");
				Global.GetInstance().loadName = "show3DModelScene";
				Application.LoadLevel ("loadingScene");
			} else if (trackObject.name == "keji") {
				Global.GetInstance().loadName = "showJingguanta";
				Application.LoadLevel ("loadingScene");
			}
		}

	}


	IEnumerator LoadLevel (string name) {		
		yield return Application.LoadLevelAsync(name);
	}

	
	//跟踪到
	public override void Found ()
	{
		//第一次跟踪分类
		isNotTracking = false;

		hasTracked = true;

		effect = Instantiate (trackEffect)as GameObject;
		effect.transform.SetParent (transform);//作为transform的子物体
		effect.transform.position=transform.position;

		effect.transform.localScale=Vector3.one;
		
		ParticleInActive pa=effect.GetComponent<ParticleInActive>();
		pa.afterShowGameObject=trackObject;	
		pa.activeTime=1;//跟踪效果的时间
		pa.afterShowTime=0.8f;//生肖出现的时间
	
		effect.SetActive(true);

		//激活时的音乐
		Camera.main.audio.PlayOneShot(pa.sound);

	}

}
