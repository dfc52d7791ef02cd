/*
 * Animates the gold label toward CurrencyManager's current gold on each soft-update tick. The
 * displayed number steps at a rate chosen by the size of the gap, rather than jumping straight to
 * the new value.
 */
using UnityEngine;

public class GoldTextManager : MonoBehaviour 
{
	private int lastGold;

	private UILabel	label;
	
	void Awake()
	{
		label = GetComponent<UILabel>();
	}
	
    void OnEnable()
	{
		// Starts far from the current gold, so the first tick treats the label as out of date.
		lastGold = 9999999;

        SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, HandleSoftUpdate);
	}
	
	// Remember to unregister from the singletons!
    void OnDisable()
	{
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, HandleSoftUpdate);
	}
	
	private void HandleSoftUpdate(GameObject e)
	{
        int newGold = CurrencyManager.instance.currentGold;

        if (lastGold != newGold)
        {
			float levelUpEffectGoldPerSecond = 270;

			// For example, a gap of 3000 takes the 1300-per-second branch, so a 0.02 s frame adds
			// 26.
			if (newGold - lastGold > 5400)
			{
				levelUpEffectGoldPerSecond = 2700;
			}
			else if (newGold - lastGold > 2700)
			{
				levelUpEffectGoldPerSecond = 1300;
			}
			else if (newGold - lastGold > 1300)
			{
				levelUpEffectGoldPerSecond = 600;
			}

            int previousGold = NumberFormatTool.ParseInt(label.text);
            previousGold += Mathf.RoundToInt(levelUpEffectGoldPerSecond * Time.deltaTime);
            if (previousGold > newGold)
            {
                previousGold = newGold;
            }

            label.text = NumberFormatTool.FormattedNumber(previousGold);
            // lastGold holds the value shown, not the target, so the animation continues each tick
            // until the two match.
            lastGold = previousGold;
        }
        else
        {
            lastGold = newGold;
        }
	}
}
