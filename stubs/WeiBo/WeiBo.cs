// Stand-in for the Sina/Tencent Weibo and Umeng share and score plug-in: no SDK or account is here,
// so it logs what it would have posted.
using UnityEngine;

public class WeiBo
{
	static WeiBo instance;

	public static WeiBo getInstance
	{
		get
		{
			if (instance == null) instance = new WeiBo();
			return instance;
		}
	}

	/// <summary>Shares to Sina (0) or Tencent (1) Weibo; level -1 is the game itself, else a level's index.</summary>
	public void WBLevel(int platform, int level)
	{
		Debug.Log("WeiBo: share to " + (platform == 0 ? "Sina" : "Tencent") + " Weibo, level " + level);
	}

	/// <summary>Reports a written-test score to Umeng.</summary>
	public void UMTestScores(int score)
	{
		Debug.Log("WeiBo: Umeng test score " + score);
	}
}
