/*
 * A click shows the buy panel, but only while the free-version flag is set.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class showBuyPanel : MonoBehaviour
{
	public GameObject BuyPanel;

	public virtual void OnMouseDown()
	{
		if (HighScoreManager.FreeVersion)
			BuyPanel.SetActive(true);
	}
}
