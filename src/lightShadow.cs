/*
 * Fades the light's intensity from 0 up to lightValue over half of time0, then back down to 0 over
 * the other half.
 */
using UnityEngine;
using System.Collections;

public class lightShadow : MonoBehaviour 
{

	public float time0;

	public float lightValue = 7f;

	IEnumerator LightIntensityChange() {
		float time1 = 0f;
		while (time1<time0/2) {
			light.intensity = Mathf.Lerp(0,lightValue,time1/(time0/2));
			time1 += Time.deltaTime;
			yield return Time.deltaTime;
		}
		// Snaps to the exact peak, since the loop stops just short of it.
		light.intensity = lightValue;
		
		yield return null;
		time1 = 0f;
		
		while (time1<time0/2) {
			light.intensity = Mathf.Lerp(lightValue,0,time1/(time0/2));
			time1 += Time.deltaTime;
			yield return Time.deltaTime;
		}
		light.intensity = 0f;
	}
}
