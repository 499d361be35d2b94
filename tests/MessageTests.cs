/*
 * Checks PlayerAverageMessage on a freshly built scene. The first test fills the four labels in
 * English, then plays the slide-in over 10 ms frames, timing when each slot appears and checking
 * that a sound goes with it. The second test checks that Initialized hides the slots and puts them
 * at their from positions. It then checks that a fifth message in Chinese fills no label. Both
 * tests set the language before calling Initialized and the Set methods.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MessageTests
{
	[Fact]
	public void MessagesFillTheLabelsInCallOrderThenSlideInAQuarterSecondApart()
	{
		Scene scene = Scene.Build();
		PlayerAverageMessage messages = scene.messages;
		Localization.language = "English";
		messages.Initialized();
		messages.SetKillCountMessage(15, 10);
		messages.SethitsComboMessage(12, 8);
		messages.SetKillsComboMessage(6, 4);
		messages.SetScoreMessage(30, 20);

		Assert.Equal(new[]
		{
			"Great Job! Your Kills is 15, Greater than the average 50%",
			"Great Job! Your Hits is 12, Greater than the average 50%",
			"Great Job! Your Multiple is 6, Greater than the average 50%",
			"Great Job! Your Scores is 30, Greater than the average 50%",
		}, scene.labels.Select(label => label.text));

		// The played list is static, so it is read as a baseline.
		int sounds = AudioSource.played.Count;
		float start = Time.time;
		List<float> shown = new List<float>();
		messages.StartCoroutine(messages.Play());
		// 200 frames of 10 ms make 2 s.
		for (int i = 0; i < 200; i++)
		{
			Engine.Frame(0.01f);
			// Only the next slot in line is watched, so the slots must appear in order. The sound
			// count is checked in the same frame, so each slot must bring exactly one clip with
			// it.
			if (shown.Count < 4 && scene.slots[shown.Count].gameObject.activeSelf)
			{
				shown.Add(Time.time - start);
				Assert.Equal(sounds + shown.Count, AudioSource.played.Count);
			}
		}

		Assert.Equal(4, shown.Count);
		for (int i = 0; i < 4; i++)
		{
			// Frames are 10 ms, so a slot due at 0.25 s shows at the first frame at or after that
			// time; hence the small window above each quarter second.
			Assert.InRange(shown[i], 0.25f * (i + 1) - 0.001f, 0.25f * (i + 1) + 0.05f);
		}
		Assert.Equal(Enumerable.Repeat(scene.sound, 4), AudioSource.played.Skip(sounds));
		Assert.All(scene.slots, slot => Assert.Equal(slot.to, slot.transform.localPosition));
	}

	[Fact]
	public void InitializedHidesAndPlacesTheSlotsAndAFifthMessageFillsNoLabel()
	{
		Scene scene = Scene.Build();
		PlayerAverageMessage messages = scene.messages;
		Localization.language = "Chinese";
		messages.Initialized();

		Assert.All(scene.slots, slot => Assert.False(slot.gameObject.activeSelf));
		// These are the from values that Scene.Build gave the slots: −300 for the odd slots, 300
		// for the even ones.
		Assert.Equal(new float[] { -300, 300, -300, 300 }, scene.slots.Select(slot => slot.transform.localPosition.x));

		// Five messages go into four labels: the first four fill them in call order, and the score
		// message finds no label left.
		messages.SetDamageMessage(15, 10);
		messages.SetMyAverageKills(3, 2);
		messages.SetMyAverageComboKills(4, 2);
		messages.SetMyAverageComboHits(9, 6);
		messages.SetMyAverageScore(100, 80);

		Assert.Equal(new[]
		{
			"干得好！你对敌人造成15伤害，比其他玩家的平均水平高出50%",
			"干得好！你的击杀数为3，高于你的平均水平2个",
			"干得好！你的最高连杀数为4，高于你的平均水平2个",
			"干得好！你的最高连击数为9，高于你的平均水平6个",
		}, scene.labels.Select(label => label.text));
	}
}
