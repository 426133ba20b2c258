using UnityEngine;

/// <summary>
/// Sits on the object named "chicken" and holds the player's score; bonuses are added through
/// Addbonus.
/// </summary>
public class GameManager : MonoBehaviour {
	public int score;

	public void Addbonus(int bn) {
		score += bn;
	}
}
