using UnityEngine;

/// <summary>
/// LockSkill.cs
/// Bloque le message d'achat des skills de la freeVersion
/// </summary>
public class LockSkill : MonoBehaviour {

	private Upgrade upgrade;

	void Start()
	{
		/**
		 * Cherche le script Upgrade pour le supprimer
		 */
		upgrade = (Upgrade)gameObject.GetComponent(typeof(Upgrade));
		// In the free version, removing Upgrade from this object stops its purchase handling.
		if (HighScoreManager.FreeVersion == true) Destroy(upgrade);
	}
}
