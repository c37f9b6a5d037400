/*
 * Types out the mission text for the level saved under "levelno": the chosen text is kept in
 * story, and the Text is cleared. A coroutine then appends one character every 0.1 seconds and
 * plays the typewriter sound after each when a SoundManager exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UITextTypeWriter : MonoBehaviour {

	Text txt;
	string story;
	// Use this for initialization
	void Start () {
		assigCurrentLevelText ();
	}

	void assigCurrentLevelText()
	{
		txt = GetComponent<Text> ();

		// A levelno outside 1 to 10 leaves the Text's existing content, which is then typed out
		// instead.
		switch (PlayerPrefs.GetInt("levelno")) {
			case 1:
				txt.text="这个城市受到犯罪分子的威胁。 准备好和坏人搏斗，把他送进监狱吧。  ";
				break;
		case 2:
			txt.text = "只有你才能保证平民的安全。 和两个歹徒打架，给他们上一课。";
				break;
			case 3:
			txt.text ="是时候向他们展示武器威力了。 用你的战争技能摧毁敌人的车。  ";
				break;
			case 4:
			txt.text = "这次他们带着两辆车回来了。 狠狠地打击他们，并展示一些爆炸行动。 ";
				break;
			case 5:
			txt.text = "歹徒在等你。 不要让他们久等，向他们展示你的力量。  ";
				break;
			case 6:
			txt.text = "是时候使用武器和战斗行动了。 摧毁2辆敌方汽车";
				break;
			case 7:
			txt.text = "他们带着庞大的兵力回来了。 这次击中4个罪犯，直到他们倒下  ";
				break;
			case 8:
			txt.text = "摧毁两辆车，从这些罪犯手中清除城市。";
				break;
			case 9:
			txt.text = "准备好迎接挑战了吗? 这次击败4个匪徒并展示你的战斗能力。  ";
				break;
			case 10:
			txt.text = "这次摧毁2辆车。 你是个真正的超级英雄。  ";
				break;
		}

		story = txt.text;
		txt.text = string.Empty;
		StartCoroutine ("PlayText");
	}

	
	IEnumerator PlayText ()
	{

		foreach (char c in story) {
			txt.text += c; 
			yield return new WaitForSeconds (0.1f);
			if(SoundManager.instance!=null)
				SoundManager.instance.playTypeWriter();
		}
	}
}
