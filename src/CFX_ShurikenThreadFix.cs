/*
 * Turns off emission on every child particle system when enabled. On the next frame it turns
 * emission back on and restarts each system along with its children.
 */
using UnityEngine;
using System.Collections;

//Fixes shuriken systems lagging the game when particles die
public class CFX_ShurikenThreadFix : MonoBehaviour {
	private ParticleSystem[] systems;
	
	void OnEnable () {
		systems = this.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem ps in systems)
			ps.enableEmission = false;
		StartCoroutine("WaitFrame");
	}
	
	IEnumerator WaitFrame () {
		// Yielding null resumes the coroutine after one frame.
		yield return null;
		foreach(ParticleSystem ps in systems){
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}
