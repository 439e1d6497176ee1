/*
 * Counts time while this object is active, shows afterShowGameObject once that count passes
 * afterShowTime, and hides itself after activeTime, resetting the count so a reactivation restarts
 * from zero.
 */
using UnityEngine;

public class ParticleInActive : MonoBehaviour
{

	private float runtime;//运行时间

	[Tooltip("激活结束后显示物体")]
	public GameObject afterShowGameObject;//激活后显示的游戏物体

	[Tooltip("激活音效")]
	public AudioClip sound;//激活音效
		
	[Tooltip("激活时间")]
	public float activeTime=5;//激活时间

	[Tooltip("afterShowGameObject开始显示时间")]
	public float afterShowTime=4;//激活物体的显示时间
	
	// Use this for initialization
	void Start ()
	{
		runtime = 0f;
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (gameObject.activeSelf) {
			runtime += Time.deltaTime;

			//激活结束
			if (runtime > activeTime) {
				runtime = 0;
				gameObject.SetActive(false);
			}
			
			if (afterShowGameObject) {
				// Shown only between afterShowTime and activeTime: with 0.8 and 1, from 0.8 s to 1
				// s.
				if (!afterShowGameObject.activeSelf && runtime > afterShowTime && runtime < this.activeTime) {
					afterShowGameObject.SetActive (true);
				} else if (afterShowGameObject.activeSelf) {
				}
			}
		}

	}
}
