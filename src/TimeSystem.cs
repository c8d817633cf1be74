/*
 * Counts down the level timer and shows it as mm:ss. The start time depends on the mode: mode 0
 * gives 300 s, mode 10 gives 240 s, and any other mode 180 s. At zero, level 0 opens panel 2 and
 * other levels call RewardedVideo(true). The countdown then stops until ResetTime adds the mode's
 * reward time.
 */
using UnityEngine;
using UnityEngine.UI;
public class TimeSystem : MonoBehaviour 
{
	public Text timer;
	public Text timer1;
	float time;
	string timeFormat;
	GameManager manager;
	bool check;
	int mode_time;
	float[] required_time = new float[3];
	float[] reward_time = new float[3];
	float next_reward_time = 90f;
	void Start () {
		manager = GetComponent <GameManager>();
		// Builds reward_time as 90, 60 and 30 seconds, matching the same mode order.
		for (int i = 0; i < 3; i++) 
		{
			reward_time [i] = next_reward_time;
			next_reward_time -= 30f;
		}
		required_time [0] = 300f;
		required_time [1] = 240f;
		required_time [2] = 180f;
		check = true;
		if (MainMenu.mode == 0) 
		{
			mode_time = 0;
		} 
		else if (MainMenu.mode == 10) 
		{
			mode_time = 1;
		} 
		else 
		{
			mode_time = 2;
		}
		time = required_time[mode_time];
	}
	

	void Update () {
		if (check) 
		{
			time -= Time.deltaTime;

			float minutes = time / 60; 
			int roundDownMinutes = (int) minutes;
			// For example, 125.7 s gives minutes 2 and seconds 5, shown as "02:05".
			float seconds = time  % 60;
			int roundDownSeconds = (int)seconds;
			timeFormat = string.Format("{0:00}:{1:00}", roundDownMinutes, roundDownSeconds);
			timer.text = timeFormat;
			if (time <= 0) 
			{
				if (LevelSelection.current_level == 0) {
					manager.ActivePanel (2);
				}
				else {
					manager.RewardedVideo (true);
				}
				check = false;
			}
		}
	}
	public void ResetTime ()
	{
		time = reward_time [mode_time];
		check = true;

	}
	public void StopTime ()
	{
		check = false;
	}
	public void ResumeTime ()
	{
		check = true;
	}
	public void TimeDisplay ()
	{
		// Copies the last formatted value, so it shows the time of the most recent Update.
		timer1.text = string.Empty + timeFormat;
	}
}
