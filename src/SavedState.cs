/*
 * Serializable container holding one saved level number.
 */
using UnityEngine;

[System.Serializable]
public class SavedState
{	
	public int level{get;set;}
}
