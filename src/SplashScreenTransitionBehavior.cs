/*
 * Shows splash panels in sequence, then sets isComplete. Start shows only the first panel. Update
 * alternates between a display phase of delay seconds and a cross-fade of transitionDuration
 * seconds. Panels after the first are reached only when the language is Simplified Chinese.
 */
using UnityEngine;

public class SplashScreenTransitionBehavior : MonoBehaviour {

	public UIPanel[] splashScreenPanels;

	public float delay = 1f;
	public float transitionDuration = 0.5f;

	private bool _isComplete;
	public bool isComplete {
		get {
			return _isComplete;
		}
	}

	private float _displayTime;
	private bool _isDisplaying;
	private float _transitionTime;
	private bool _isTransitioning;
	private int _currentPanelIndex;
	private int _nextPanelIndex;

	void Start() {
		_isComplete = false;
		_displayTime = 0;
		_isDisplaying = false;
		_transitionTime = 0f;
		_isTransitioning = false;
		_currentPanelIndex = 0;
		_nextPanelIndex = -1;

		// Expects at least one panel; index 0 is enabled last.
		for(int i = splashScreenPanels.Length - 1; i >= 0; i--) {
			splashScreenPanels[i].enabled = false;
		}
		splashScreenPanels[_currentPanelIndex].enabled = true;
	}

	void Update() {
		if(_isTransitioning) {
			_transitionTime += Time.deltaTime;
			if(_transitionTime >= transitionDuration) {
				_transitionTime = 0f;
				_isTransitioning = false;
				_displayTime = 0f;
				splashScreenPanels[_currentPanelIndex].enabled = false;
				_currentPanelIndex = _nextPanelIndex;
				_nextPanelIndex = -1;
			}
			else {
				// The outgoing panel fades from 1 to 0 while the next panel, already enabled,
				// shows underneath.
				splashScreenPanels[_currentPanelIndex].alpha = Mathf.Lerp(1f, 0f, _transitionTime/transitionDuration);
			}
		}
		else {
			_displayTime += Time.deltaTime;
			if(_displayTime >= delay) {
				// Completion is set again every frame after the delay. With 2 panels, delay 1 and
				// fade 0.5 in Simplified Chinese, it completes at about 2.5 seconds.
				if(_currentPanelIndex >= splashScreenPanels.Length - 1 || !OptionsManager.IsLanguageChineseSimplified) {
					_isComplete = true;
				}
				else {
					TransitionToPanel(_currentPanelIndex + 1);
				}
			}
		}
	}

	void TransitionToPanel(int panelIndex) {
		_nextPanelIndex = panelIndex;
		// Enabled before the fade starts, so nothing is blank during the fade.
		splashScreenPanels[_nextPanelIndex].enabled = true;
		_isTransitioning = true;
		_transitionTime = 0f;
	}
}
