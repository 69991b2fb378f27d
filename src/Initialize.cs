/*
 * On start, loads the Gameplay scene additively beside the current scene.
 */
using UnityEngine;

public class Initialize : MonoBehaviour
{
	public virtual void  Start (){
		Application.LoadLevelAdditive("Gameplay");
	}
	
}
