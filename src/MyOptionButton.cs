/*
 * Controls one letter option button. Assigning state shows, enables or shrinks it. Move tweens the
 * button onto the PlayScreen child whose name matches destinationWhenMove, and Popup scales it up
 * from zero. reset clears the data fields without touching visuals.
 */
using UnityEngine;
using System.Collections;

public class MyOptionButton : MonoBehaviour {
	// This id will be the same in all the buttons with the same letter.
	// So when a button is released we have to look for the other button and change its status to nonselected.
	public string id;
	
	/// <summary>
	/// The setter always triggers ChangeState, even when the value is unchanged.
	/// </summary>
	[HideInInspector] public MyOptionStatesEnum state {
		get { return this._state; }
		set {
			this._state = value;
			this.ChangeState ();
		}
	}
	private MyOptionStatesEnum _state;

	public string destinationWhenMove;
	public string text = string.Empty;

	void ChangeState() {
		switch(this._state) {
			// Visible but not clickable.
			case MyOptionStatesEnum.HINT_SHOW_LETTER:
				this.gameObject.SetActive (true);
				gameObject.GetComponentInChildren<UIButton>().isEnabled = false;
				break;

			case MyOptionStatesEnum.HINT_REMOVE_LETTER:
				// Shrinks the button to zero scale, but leaves its object active.
				StartCoroutine(Desactivate());
				break;

			case MyOptionStatesEnum.NONSELECTED:
				this.gameObject.SetActive (true);
				gameObject.GetComponentInChildren<UIButton>().isEnabled = true;
				break;

			// SELECTED looks the same as NONSELECTED here; only the stored state differs.
			case MyOptionStatesEnum.SELECTED:
				this.gameObject.SetActive (true);
				gameObject.GetComponentInChildren<UIButton>().isEnabled = true;
				break;
		}
	}

	public void reset() 
	{
		this.id = string.Empty;
		// Assigns the backing field directly, so ChangeState does not run and the button's active
		// and enabled status stays as it was.
		this._state = MyOptionStatesEnum.NONSELECTED;
		this.text = string.Empty;
		this.destinationWhenMove = string.Empty;
	}

	IEnumerator Desactivate()
	{
		// The tween takes 0.30 s after a 0.01 s delay and ends at scale zero.
		TweenScale animation = TweenScale.Begin(gameObject, 0.30f, new Vector3(0,0,0));
		animation.style = UITweener.Style.Once;
		animation.delay = 0.01F;
		animation.Play(true);
		yield return new WaitForSeconds(0.3f);		
	}

	public bool isSELECTED()
	{
		// Reads through the property, which returns the backing field.
		if (this.state.Equals (MyOptionStatesEnum.SELECTED))
			return true;
		return false;
	}

	public bool isNONSELECTED()
	{
		if (this.state.Equals (MyOptionStatesEnum.NONSELECTED))
			return true;
		return false;
	}

	IEnumerator Move () {
		string pathPlayScreen = "/UI Root/Camera/PlayScreen";
		GameObject playScreen = GameObject.Find(pathPlayScreen);
		// GetComponentsInChildren includes PlayScreen itself, and the first name match wins.
		Transform[] children = playScreen.GetComponentsInChildren<Transform>();
		
		foreach (Transform child in children) {
			// The UIAnchor object has the same name of the letter.
			if (child.name == this.destinationWhenMove) {
				
				TweenTransform tween = TweenTransform.Begin(gameObject, 0.30f, gameObject.transform, child.transform);
				tween.delay = 0.01F;
				tween.Play(true);
				break;
			}
		}
		yield return new WaitForSeconds(0.3f);
	}
	
	/// <summary>
	/// Does the same search as the coroutine Move, but with a caller-chosen duration and without
	/// waiting. If no child matches, nothing moves.
	/// </summary>
	public void Move (float tweenSpeed)
    {
        string pathPlayScreen = "/UI Root/Camera/PlayScreen";
        GameObject playScreen = GameObject.Find(pathPlayScreen);
        Transform[] children = playScreen.GetComponentsInChildren<Transform>();

        foreach (Transform child in children)
        {
            // The UIAnchor object has the same name of the letter.
            if (child.name == this.destinationWhenMove)
            {

                // Tweens from the button's current transform to the target anchor's transform.
                TweenTransform tween = TweenTransform.Begin(gameObject, tweenSpeed, gameObject.transform, child.transform);
                tween.delay = 0.01F;
                tween.Play(true);
                break;
            }
        }
    }
	
	public void Popup (float tweenSpeed, float tweenDelay)
	{
		// A zero-duration tween snaps the button to zero scale first, so the next tween grows it
		// from nothing to full size after tweenDelay.
		TweenScale animation = TweenScale.Begin(gameObject, 0, new Vector3(0,0,0));
		animation = TweenScale.Begin(gameObject, tweenSpeed, new Vector3(1,1,1));
		animation.delay = tweenDelay;
		animation.Play(true);
	}
}
