using UnityEngine;

public class TweenTime : UITweener 
{
	// Group of the fade-in timer of a dungeon's transfer point; the other groups are passed as numbers.
	public const int Tween_Alpha = 6;
	//---------------------------------------------
	public static TweenTime BeginAlone (GameObject go, float fTime, int nGroudID = 0)
	{
		// The tween only supplies a duration; OnUpdate changes nothing, so it serves as a timer.
		TweenTime alone = UITweener.BeginAlone<TweenTime>(go, fTime, nGroudID);
		
		return alone;
	}

	//---------------------------------------------
	protected override void OnUpdate (float factor, bool isFinished)
	{
	}
	//---------------------------------------------
}
