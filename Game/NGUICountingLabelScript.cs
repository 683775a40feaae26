using UnityEngine;

/// <summary>
/// Counts its label's number up from 0 to endingValue over the frames after endingValue is set.
/// </summary>
public class NGUICountingLabelScript : MonoBehaviour {
	public int endingValue;
	const float duration = 1f;
	int target;
	int current;

	void Update () {
		if (target != endingValue) {
			target = endingValue;
			current = 0;
		}
		if (current < target) {
			current = System.Math.Min(target, current + System.Math.Max(1, (int)(target * Time.deltaTime / duration)));
			GetComponent<UILabel>().text = "" + current;
		}
	}
}
