/*
 * Builds up to four end-of-match praise messages comparing the player's stats with an average,
 * then slides them in one by one. Initialized hides the four panels, moves them to alternating
 * sides (x = -300, 300, -300, 300) and resets the slot index. Each Set method formats English or
 * Chinese text according to Localization.language and fills the next free label. Play, run as a
 * coroutine, reveals as many panels as messages were set. The expected order is Initialized, then
 * the Set calls, then Play.
 */
using UnityEngine;
using System.Collections;

public class PlayerAverageMessage : MonoBehaviour {


	[SerializeField]
	TweenPosition message_TweenPosition_01;
	[SerializeField]
	UILabel message_UILabel_01;

	[SerializeField]
	TweenPosition message_TweenPosition_02;
	[SerializeField]
	UILabel message_UILabel_02;

	[SerializeField]
	TweenPosition message_TweenPosition_03;
	[SerializeField]
	UILabel message_UILabel_03;

	[SerializeField]
	TweenPosition message_TweenPosition_04;
	[SerializeField]
	UILabel message_UILabel_04;

	/// <summary>
	/// Number of messages set since Initialized; it is both the next label slot and the number of
	/// panels Play shows.
	/// </summary>
	int nowMessageIndex = 0;

	[SerializeField]
	AudioClip messageIn_Sound;

	public void Initialized()
	{
		nowMessageIndex = 0;
		message_TweenPosition_01.gameObject.SetActive(false);
		message_TweenPosition_02.gameObject.SetActive(false);
		message_TweenPosition_03.gameObject.SetActive(false);
		message_TweenPosition_04.gameObject.SetActive(false);
		message_TweenPosition_01.transform.localPosition = new Vector3(-300, 0, 0);
		message_TweenPosition_02.transform.localPosition = new Vector3(300, 0, 0);
		message_TweenPosition_03.transform.localPosition = new Vector3(-300, 0, 0);
		message_TweenPosition_04.transform.localPosition = new Vector3(300, 0, 0);
	}

	public void SetKillCountMessage(int count, float averageCount)
	{
		if (Localization.language == "English")
		{
			// Division is done in float, then rounded. For example, count 30 against average 20
			// gives 1.5 × 100 = 150, minus 100, so the text reads 50%. A count below the average
			// gives a negative number.
			SetMessage("Great Job! Your Kills is " + count + ", Greater than the average " + (Mathf.RoundToInt((count / averageCount) * 100) - 100) + "%");

		}
		else
		{
			SetMessage("干得好！你的击杀数为" + count + "，比其他玩家的平均水平高出" + (Mathf.RoundToInt((count / averageCount) * 100) - 100) + "%");

		}
	}

	public void SethitsComboMessage(int count, float averageCount)
	{
		if (Localization.language == "English")
		{
			SetMessage("Great Job! Your Hits is " + count + ", Greater than the average " + (Mathf.RoundToInt((count / averageCount) * 100) - 100) + "%");

		}
		else
		{
			SetMessage("干得好！你的连击数为" + count + "，比其他玩家的平均水平高出" + (Mathf.RoundToInt((count / averageCount) * 100) - 100) + "%");

		}
	}

	public void SetKillsComboMessage(int count, float averageCount)
	{
		if (Localization.language == "English")
		{
			SetMessage("Great Job! Your Multiple is " + count + ", Greater than the average " + (Mathf.RoundToInt((count / averageCount) * 100) - 100) + "%");

		}
		else
		{
			SetMessage("干得好！你的连杀数为" + count + "，比其他玩家的平均水平高出" + (Mathf.RoundToInt((count / averageCount) * 100) - 100) + "%");

		}
	}

	public void SetScoreMessage(int count, float averageCount)
	{
		if (Localization.language == "English")
		{
			SetMessage("Great Job! Your Scores is " + count + ", Greater than the average " + (Mathf.RoundToInt((count / averageCount) * 100) - 100) + "%");

		}
		else
		{
			SetMessage("干得好！你的得分为" + count + "，比其他玩家的平均水平高出" + (Mathf.RoundToInt((count / averageCount) * 100) - 100) + "%");

		}
	}

	public void SetDamageMessage(int count, float averageCount)
	{
		if (Localization.language == "English")
		{
			SetMessage("Great Job! Your Damage is " + count + ", Greater than the average " + (Mathf.RoundToInt((count / averageCount) * 100) - 100) + "%");

		}
		else
		{
			SetMessage("干得好！你对敌人造成" + count + "伤害，比其他玩家的平均水平高出" + (Mathf.RoundToInt((count / averageCount) * 100) - 100) + "%");
		}
	}

	/// <summary>
	/// Unlike the methods above, these print averageCount itself rather than a percentage.
	/// </summary>
	public void SetMyAverageKills(int count, float averageCount)
	{
		if (Localization.language == "English")
		{
			SetMessage("Great Job! Your Kills is " + count + ", Greater than your average " + averageCount);
		}
		else
		{
			SetMessage("干得好！你的击杀数为" + count + "，高于你的平均水平" + averageCount + "个");
		}
	}

	public void SetMyAverageComboKills(int count, float averageCount)
	{
		if (Localization.language == "English")
		{
			SetMessage("Great Job! Your Best Multiple is " + count + ", Greater than your average " + averageCount);
		}
		else
		{
			SetMessage("干得好！你的最高连杀数为" + count + "，高于你的平均水平" + averageCount + "个");
		}
	}

	public void SetMyAverageComboHits(int count, float averageCount)
	{
		if (Localization.language == "English")
		{
			SetMessage("Great Job! Your Best Hits is " + count + ", Greater than your average " + averageCount);
		}
		else
		{
			SetMessage("干得好！你的最高连击数为" + count + "，高于你的平均水平" + averageCount + "个");
		}
	}

	public void SetMyAverageScore(int count, float averageCount)
	{
		if (Localization.language == "English")
		{
			SetMessage("Great Job! Your Scores is " + count + ", Greater than your average " + averageCount);
		}
		else
		{
			SetMessage("干得好！你的分数为" + count + "，高于你的平均水平" + averageCount + "分");
		}
	}

	void SetMessage(string message)
	{
		// Slots fill in order 0 to 3. A fifth or later call sets no label but still raises the
		// index, so Play also waits and plays the sound for those entries without showing a panel.
		switch (nowMessageIndex)
		{
			case 0:
				message_UILabel_01.text = message;
				break;
			case 1:
				message_UILabel_02.text = message;
				break;
			case 2:
				message_UILabel_03.text = message;
				break;
			case 3:
				message_UILabel_04.text = message;
				break;
		}
		nowMessageIndex++;
	}

	public IEnumerator Play()
	{
		for (int a = 0; a < nowMessageIndex; a++)
		{
			// Each panel waits 0.25 s before appearing, so four messages take one second to show.
			yield return new WaitForSeconds(0.25f);
			// The clip plays at the world origin once per message.
			AudioSource.PlayClipAtPoint(messageIn_Sound, Vector3.zero);
			switch (a)
			{
				case 0:
					message_TweenPosition_01.gameObject.SetActive(true);
					// Resetting before PlayForward restarts the slide from its start position even
					// if the tween has already run.
					message_TweenPosition_01.ResetToBeginning();
					message_TweenPosition_01.PlayForward();
					break;
				case 1:
					message_TweenPosition_02.gameObject.SetActive(true);
					message_TweenPosition_02.ResetToBeginning();
					message_TweenPosition_02.PlayForward();
					break;
				case 2:
					message_TweenPosition_03.gameObject.SetActive(true);
					message_TweenPosition_03.ResetToBeginning();
					message_TweenPosition_03.PlayForward();
					break;
				case 3:
					message_TweenPosition_04.gameObject.SetActive(true);
					message_TweenPosition_04.ResetToBeginning();
					message_TweenPosition_04.PlayForward();
					break;
			}
		}
	}
}
