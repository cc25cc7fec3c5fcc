/*
 * Slides a RectTransform between its origin and one of four offsets using iTween value tweens.
 * PlayTween goes from the origin to a direction's offset and ReverseTween comes back. The Played
 * flag makes the two alternate: play is ignored while Played is true, reverse while it is false.
 * Each tween step writes the value to anchoredPosition, and both tweens invoke OnCompleted at the
 * end. JumpToPosition snaps to an offset and counts as played.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(RectTransform))]
public class RootMover : MonoBehaviour 
{
	public enum Directions 
	{
		DIR_UP=0,	// for vert
		DIR_RIGHT,
		DIR_DOWN,	// for vert
		DIR_LEFT,
	}

	/// <summary>
	/// Tween length in seconds, passed to iTween as "time".
	/// </summary>
	public float Duration = 0f;
	public EaseType Ease = EaseType.Linear;
	public UnityEvent OnCompleted = null;

	private RectTransform rectTransform;
	private bool Played = false;
	
	private Vector2[] To = new Vector2[4];

	void Start () 
	{
		rectTransform = GetComponent<RectTransform>();
		// Start puts the rect at the origin, which is where every forward tween begins.
		rectTransform.anchoredPosition = Vector2.zero;
		// Vertical offsets are fixed at 1024 units, while horizontal ones use the rect width. For
		// example, width 768 gives (-768,0) for DIR_RIGHT.
		To[(int)Directions.DIR_UP] = new Vector2(0,-1024);
		To[(int)Directions.DIR_DOWN] = new Vector2(0,1024);
		To[(int)Directions.DIR_RIGHT] = new Vector2(rectTransform.sizeDelta.x*-1,0);
		To[(int)Directions.DIR_LEFT] = new Vector2(rectTransform.sizeDelta.x,0);
	}

	void OnEnable()
	{
		// Re-enabling clears Played without moving the rect.
		Played = false;
	}

	public void JumpToPosition(Directions direction)
	{
		Played = true;
		rectTransform.anchoredPosition = To[(int)direction];
	}
	
	public bool IsPlayed()
	{
		return Played; 
	}

	public void PlayTween(int direction)
	{
		if (Played) return;
		// iTween calls the named methods on this GameObject by message, so these strings must
		// match the handler names below.
		iTween.ValueTo(gameObject,iTween.Hash(	"from",Vector2.zero,
												"to",To[direction],
												"time",Duration,
												"easetype",iTweenX.Ease(Ease),
												"looptype",iTweenX.Loop(LoopType.None),
											  	"onstarttarget",gameObject,"onstart","RootMover_onstarttween",
										  		"onupdatetarget",gameObject,"onupdate","RootMover_onupdatetween",
											 	"oncompletetarget",gameObject,"oncomplete","RootMover_oncompletedtween"));
		// Played is set when the tween starts rather than when it ends, so ReverseTween is
		// accepted as soon as this returns.
		Played = true;
	}

	public void ReverseTween(int direction)
	{
		if (!Played) return;
		// The reverse starts from To[direction], so pass the same direction that PlayTween used.
		iTween.ValueTo(gameObject,iTween.Hash(	"from",To[direction],
												"to",Vector2.zero,
												"time",Duration,
												"easetype",iTweenX.Ease(Ease),
												"looptype",iTweenX.Loop(LoopType.None),
											  	"onstarttarget",gameObject,"onstart","RootMover_onstartreversetween",
										  		"onupdatetarget",gameObject,"onupdate","RootMover_onupdatetween",
											 	"oncompletetarget",gameObject,"oncomplete","RootMover_oncompletedreversetween"));
		Played = false;
	}

	void RootMover_onstarttween() { }
	/// <summary>
	/// Receives each interpolated value from both the forward and reverse tweens.
	/// </summary>
	void RootMover_onupdatetween(Vector2 position) 
	{ 
		rectTransform.anchoredPosition = position;
	}
	void RootMover_oncompletedtween() 
	{ 
		OnCompleted.Invoke();
	}

	void RootMover_onstartreversetween() { }
	void RootMover_oncompletedreversetween() 
	{ 
		OnCompleted.Invoke();
	}
}
