/*
 * Fills two text labels with the goal and the reward for a numbered success, in the language
 * chosen in player preferences. Awake reads that choice, so it has to run before either method is
 * called. French, Russian and Chinese are matched exactly, and any other value falls back to
 * English. Both methods test the number against a chain of separate conditions, and a number above
 * 18 leaves the label as it was.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class SuccessInfosPanel : MonoBehaviour
{
	public GUIText rewardText;
	public GUIText descriptionText;
	/// <summary>
	/// Compared by exact, case-sensitive string equality, so a differently cased name is treated as
	/// English.
	/// </summary>
	private string Language;

	public virtual void Awake()
	{
		// An unset key gives the empty string, which every branch below treats as English.
		Language = PlayerPrefs.GetString("Language");
	}

	/// <summary>
	/// Sets descriptionText to the goal for a success number. Each test is a separate if, but the
	/// conditions never overlap, so at most one of them writes.
	/// </summary>
	public virtual void SuccesExplain(int success)
	{
		// Distance goal for the first five successes: success 3 gives 6000, shown as "Reach
		// 6000m", and success 0 gives 0. It is computed on every call but used only when the
		// number is below 5.
		var distance = (success * 2000).ToString();
		// Successes below 5 share one sentence built around the distance, and from 5 on each
		// number has its own fixed text.
		if (success < 5)
			if (Language == "French")
				descriptionText.text = "Dépasse les " + distance + "m";
			else
				if (Language == "Russian")
					descriptionText.text = "достигают " + distance + "м";
				else
					if (Language == "Chinese")
						descriptionText.text = "完成 " + distance + "м";
					else
						descriptionText.text = "Reach " + distance + "m";
		// Successes 5 to 8 are travel goals of 10, 20, 50 and 100 km.
		if (success == 5)
			if (Language == "French")
				descriptionText.text = "Parcours 10 km";
			else
				if (Language == "Russian")
					descriptionText.text = "паркур в 10 км";
				else
					if (Language == "Chinese")
						descriptionText.text = " 完成 10 км";
					else
						descriptionText.text = "Travel for 10 km";
		if (success == 6)
			if (Language == "French")
				descriptionText.text = "Parcours 20 km";
			else
				if (Language == "Russian")
					descriptionText.text = "паркур в 20 км";
				else
					if (Language == "Chinese")
						descriptionText.text = " 完成 20 км";
					else
						descriptionText.text = "Travel for 20 km";
		if (success == 7)
			if (Language == "French")
				descriptionText.text = "Parcours 50 km";
			else
				if (Language == "Russian")
					descriptionText.text = "паркур в 50 км";
				else
					if (Language == "Chinese")
						descriptionText.text = " 完成 50 км";
					else
						descriptionText.text = "Travel for 50 km";
		if (success == 8)
			if (Language == "French")
				descriptionText.text = "Parcours 100 km";
			else
				if (Language == "Russian")
					descriptionText.text = "паркур в 100 км";
				else
					if (Language == "Chinese")
						descriptionText.text = " 完成 100 км";
					else
						descriptionText.text = "Travel for 100 km";
		// Successes 9 to 11 are upgrade goals.
		if (success == 9)
			if (Language == "French")
				descriptionText.text = "Achète une amélioration";
			else
				if (Language == "Russian")
					descriptionText.text = "купить обновления";
				else
					if (Language == "Chinese")
						descriptionText.text = "购买一项升级";
					else
						descriptionText.text = "Buy one upgrade";
		if (success == 10)
			if (Language == "French")
				descriptionText.text = "Augmente une amélioration \n au niveau 3";
			else
				if (Language == "Russian")
					descriptionText.text = "одно обновление \n на уровень 3";
				else
					if (Language == "Chinese")
						descriptionText.text = "一项升级到达level 3";
					else
						descriptionText.text = "Up one upgrade \n to level 3";
		if (success == 11)
			if (Language == "French")
				descriptionText.text = "Augmente toutes les \n améliorations au niveau 3";
			else
				if (Language == "Russian")
					descriptionText.text = "все обновления \n на уровень 3";
				else
					if (Language == "Chinese")
						descriptionText.text = "所有升级到达level 3";
					else
						descriptionText.text = "Up all upgrades \n to level 3";
		// Successes 12 to 15 are score goals of 500, 1500, 2500 and 4000.
		if (success == 12)
			if (Language == "French")
				descriptionText.text = "Fais un \n bon score : 500";
			else
				if (Language == "Russian")
					descriptionText.text = "сделать \n хорошие оценки : 500";
				else
					if (Language == "Chinese")
						descriptionText.text = "得到不错的分数 : 500";
					else
						descriptionText.text = "Make a \n good score : 500";
		if (success == 13)
			if (Language == "French")
				descriptionText.text = "Fais un \n gros score : 1500";
			else
				if (Language == "Russian")
					descriptionText.text = "сделать \n хорошие оценки : 1500";
				else
					if (Language == "Chinese")
						descriptionText.text = "得到高分 : 1500";
					else
						descriptionText.text = "Make a \n big score : 1500";
		if (success == 14)
			if (Language == "French")
				descriptionText.text = "Fais un \n score énorme : 2500";
			else
				if (Language == "Russian")
					descriptionText.text = "сделать \n огромный счет : 2500";
				else
					if (Language == "Chinese")
						descriptionText.text = "惊人的分数 : 2500";
					else
						descriptionText.text = "Make an \n awesome score : 2500";
		if (success == 15)
			if (Language == "French")
				descriptionText.text = "Fais le \n score ultime : 4000";
			else
				if (Language == "Russian")
					descriptionText.text = "принимать \n окончательные оценки : 4000";
				else
					if (Language == "Chinese")
						descriptionText.text = "达到终极的分数: 4000";
					else
						descriptionText.text = "Make \n ultimate score : 4000";
		// Successes 16 and 17 ask the player to hold a sum of cash, written with a dot as the
		// thousands separator.
		if (success == 16)
			if (Language == "French")
				descriptionText.text = "Economise 25.000$";
			else
				if (Language == "Russian")
					descriptionText.text = "экономить 25.000$";
				else
					if (Language == "Chinese")
						descriptionText.text = "25000$余额";
					else
						descriptionText.text = "Spare 25.000$";
		if (success == 17)
			if (Language == "French")
				descriptionText.text = "Economise 50.000$";
			else
				if (Language == "Russian")
					descriptionText.text = "экономить 50.000$";
				else
					if (Language == "Chinese")
						descriptionText.text = "50000$余额";
					else
						descriptionText.text = "Spare 50.000$";
		// 18 is the highest number handled here, and anything above it leaves the text unchanged.
		if (success == 18)
			if (Language == "French")
				descriptionText.text = "Survis à un \n champs de météorites";
			else
				if (Language == "Russian")
					descriptionText.text = "Чтобы выжить метеор поле";
				else
					if (Language == "Chinese")
						descriptionText.text = " 逃离陨石";
					else
						descriptionText.text = "Survive to a \n meteor field";
	}

	/// <summary>
	/// Sets rewardText for a success number. The tests run one after another, but their number sets
	/// are disjoint and together cover 0 to 18, so exactly one of them writes for each number in
	/// that range.
	/// </summary>
	public virtual void Reward(int success)
	{
		// The multiplier is one more than the number: success 0 shows "Cash X1" and success 3
		// shows "Cash X4".
		var gain = (success + 1).ToString();
		if (success < 4)
			if (Language == "French")
				rewardText.text = "Cash multiplié par " + gain;
			else
				if (Language == "Russian")
					rewardText.text = "Денежные умноженное на " + gain;
				else
					if (Language == "Chinese")
						rewardText.text = "金币时 " + gain;
					else
						rewardText.text = "Cash X" + gain;
		// A new paint unlocks at 4, 8, 11, 15 and 18, and these case labels all fall into one
		// shared block.
		switch(success)
		{
		case 4:
		case 8:
		case 11:
		case 15:
		case 18:
		
		{
			if (Language == "French")
				rewardText.text = "Nouvelle peinture";
			else
				if (Language == "Russian")
					rewardText.text = "новые краски";
				else
					if (Language == "Chinese")
						rewardText.text = "新颜色";
					else
						rewardText.text = "NewPaint";
		
			break;
		}
		}
		// Cash prizes are fixed strings that are the same in every language, ranging from 2.500$
		// up to 50.000$.
		if (success == 9 || success == 12)
			rewardText.text = "2.500$";
		switch(success)
		{
		case 5:
		case 10:
		case 13:
		{
			rewardText.text = "5.000$";
			break;
		}
		}
		if (success == 6 || success == 14)
			rewardText.text = "10.000$";
		if (success == 7 || success == 16)
			rewardText.text = "20.000$";
		if (success == 17)
			rewardText.text = "50.000$";
	}
}
