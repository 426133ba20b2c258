/*
 * Serializable holder for the normal and hard mode high scores and points earned.
 */
using System;

[Serializable]
class PlayerData {
	public int normalMode_HS;
	public int hardMode_HS;
	public int pointsEarned;
}
