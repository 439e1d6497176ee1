// Stand-in for Vuforia's tracker (a device, not rebuilt here): the tracker calls Found and Lost
// when the image target beneath this behaviour is found or lost. The example plays the tracker.
using UnityEngine;

namespace Vuforia
{
	public class DefaultTrackableEventHandler : MonoBehaviour
	{
		public virtual void Found ()
		{
		}

		public virtual void Lost ()
		{
		}
	}
}
