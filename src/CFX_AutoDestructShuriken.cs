/*
 * Polls the attached particle system every half second after each enable. Once neither it nor its
 * child systems has live particles, it deactivates the object or destroys it, depending on
 * OnlyDeactivate.
 */
using UnityEngine;
using System.Collections;

//Destroys the GameObject after the particle system finishes
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {
	
	public bool OnlyDeactivate;

	void OnEnable() {
		StartCoroutine("CheckIfAlive");
	}

	IEnumerator CheckIfAlive () {
		
		ParticleSystem ps = this.GetComponent<ParticleSystem>();
		while(ps != null) {
			yield return new WaitForSeconds(0.5f);
			if(!ps.IsAlive(true)) {
				if(OnlyDeactivate) {
					this.gameObject.SetActive(false);
				} else
					GameObject.Destroy(this.gameObject);
				break;
			}
		}
	}
}
