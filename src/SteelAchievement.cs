using UnityEngine;

/// <summary>
/// Nerves of steel: surviving the endless mode for the given seconds reports the achievement. A death
/// sets gotAchievement first, which stops the timer.
/// </summary>
public class SteelAchievement : MonoBehaviour {

	public bool gotAchievement;
	public float seconds = 60;
	public string achievementId = "nerves_of_steel";
	private float survived;

	// Update is called once per frame
	void Update () {
		if(!gotAchievement)
		{
			survived += Time.deltaTime;
			if(survived >= seconds)
			{
				Social.ReportProgress(achievementId, 100, (bool success) => {
				});
				gotAchievement = true;
			}
		}
	}
}
