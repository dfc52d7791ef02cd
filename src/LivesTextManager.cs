/*
 * Keeps a label showing HealthManager's lives and rewrites the text only when the count changes.
 * It listens to both soft-update and soft-pause ticks, so the label also follows changes during a
 * soft pause.
 */
using UnityEngine;

public class LivesTextManager : MonoBehaviour 
{
	private int lastLives;

	private UILabel	label;
	
	void Awake()
	{
		label = GetComponent<UILabel>();
	}
	
	void OnEnable()
	{
		// If lives are still 3 on the first tick, the label keeps its existing text.
		lastLives = 3;

        SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, HandleSoftUpdate);
        SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftPause, HandleSoftUpdate);
	}
	
	// Remember to unregister from the singletons!
	void OnDisable()
	{
        SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, HandleSoftUpdate);
        SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftPause, HandleSoftUpdate);
    }
	
	private void HandleSoftUpdate(GameObject e)
	{
        int currentLives = HealthManager.instance.lives;
        if (lastLives != currentLives)
        {
            label.text = NumberFormatTool.FormattedNumber(currentLives);
        }

        lastLives = currentLives;
    }
}
