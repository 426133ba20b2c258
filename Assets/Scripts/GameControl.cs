using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Keeps one instance across scene loads and saves the player's data to persistentDataPath.
/// </summary>
public class GameControl : MonoBehaviour {
	public static GameControl control;

	public int pointsEarned;

	void Awake() {
		if (control == null) {
			DontDestroyOnLoad(gameObject);
			control = this;
		} else if (control != this) {
			Destroy(gameObject);
		}
	}

	public void Save() {
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");
		PlayerData data = new PlayerData();
		data.pointsEarned = pointsEarned;
		bf.Serialize(file, data);
		file.Close();
	}
}
