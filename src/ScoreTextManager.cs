/*
 * Shows the number of poros caught, capped at maxValue, and rewrites the label only when the
 * capped value changes.
 */
using UnityEngine;

public class ScoreTextManager : MonoBehaviour 
{
	public int maxValue;

	private int lastScore;
	private UILabel	label;
	
	void Awake()
	{
		label = GetComponent<UILabel>();
	}
	
    void OnEnable()
	{
		// If the first tick's capped score is 999, the label keeps its existing text.
		lastScore = 999;
        SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
    }
	
	// Remember to unregister from the singletons!
	void OnDisable()
	{
        SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
    }
	
	private void SoftUpdate(GameObject e)
	{
        int currentScore = Mathf.Min(PoroManager.instance.numPorosCaught, maxValue);
        if (lastScore != currentScore)
        {
            label.text = NumberFormatTool.FormattedNumber(currentScore);
        }

        lastScore = currentScore;
    }
}
