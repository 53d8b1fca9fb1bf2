/*
 * Shows live progress on the current stage's three missions on two bars at once, and recomputes it
 * every frame. A finished mission counts as 1.0. An unfinished one takes its fraction from
 * Gamecontroller.cl.percentA, percentB or percentC, and both bars show the average of the three.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoalPercent : MonoBehaviour {
	private int goalA;
	private int goalB;
	private int goalC;

	private float percentA;
	private float percentB;
	private float percentC;
	private int currentGoal;
	private int goal;

	public Image imgPercent;
	public Text txtPercent;

	public Image imgPercent2;
	public Text txtPercent2;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		currentGoal = Gamecontroller.cl.currentGoal;
		if (currentGoal >= 7)
			return;
		goal = Gamecontroller.cl.goal [currentGoal];
		goalA = goal % 2;
		goalB = (goal / 2) % 2;
		goalC = (goal / 4) % 2;

		// Example: goal 1 with percentB 0.5 and percentC 0 averages to (1 + 0.5 + 0) / 3 = 0.5.
		if (goalA == 1)
			percentA = 1.0f;
		else
			percentA = Gamecontroller.cl.percentA;

		if (goalB == 1)
			percentB = 1.0f;
		else
			percentB = Gamecontroller.cl.percentB;

		if (goalC == 1)
			percentC = 1.0f;
		else
			percentC = Gamecontroller.cl.percentC;

		imgPercent.fillAmount = (percentA + percentB + percentC) / 3.0f;
		txtPercent.text = ((percentA + percentB + percentC) / 3.0f).ToString ("P0");

		imgPercent2.fillAmount = (percentA + percentB + percentC) / 3.0f;
		txtPercent2.text = ((percentA + percentB + percentC) / 3.0f).ToString ("P0");
	}

	/// <summary>
	/// Returns 1 when at least number animals with this name are at lv cote*3+3, otherwise 0.
	/// </summary>
	public int CheckGoalComplete(string name, int cote, int number){
		int count = 0;
		foreach (GameObject item in Gamecontroller.cl.listAnimal) {
			if (item.GetComponent<Animal>().name == name && item.GetComponent<Animal> ().lv == cote * 3 + 3) {
				count += 1;
			}
		}
		if (count >= number)
			return 1;
		return 0;
	}
}
