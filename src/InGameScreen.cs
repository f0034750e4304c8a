/*
 * Runs a looping tutorial on the in-game screen. A mask slides from each maskStarts point to the
 * matching maskLocs point, and when it arrives that step's tutorial object is moved forward, its
 * cross appears and the next object is revealed. Meanwhile, coroutines flash clickButton between
 * its active and normal states. showTutorial resets to step 0 and Update advances the mask. After
 * the last step the tutorial restarts half a second later, until hideTutorial clears
 * showingTutorial. tutorialObjects, crosses, maskStarts and maskLocs are read at the same index.
 */
using UnityEngine;
using System.Collections;

public class InGameScreen : GameScreen {

	public GameObject[] tutorialObjects;
	public Transform maskObject;
	public GameObject[] crosses;
	public Transform[] maskStarts;
	public Transform[] maskLocs;

	protected int currentMaskDest;
	protected bool showingTutorial;
	protected float moveTime;
	protected Vector3 startPos;

	public UIPanel linesPanel;

	/// <summary>
	/// Has no initializer, so it is 0; waiting tutorial objects sit at this z and finished ones
	/// move to shownZ.
	/// </summary>
	protected float hiddenZ;

	public UIButton clickButton;

	protected float maskSpeed = 3f;

	protected float shownZ = -1f;

	protected float nextStepTimeout = 0.7f;

	public void Start()
	{
		linesPanel.gameObject.SetActive (false);
	}

	protected void prepareTut()
	{
		Debug.Log ("preparing tutorial");
		for (int i=0;i<tutorialObjects.Length;i++)
		{
			tutorialObjects[i].transform.localPosition = new Vector3(tutorialObjects[i].transform.localPosition.x,
			                                     tutorialObjects[i].transform.localPosition.y,
			                                     hiddenZ);
			tutorialObjects[i].SetActive(false);
			crosses[i].SetActive(false);
		}
	}

	public void hideTutorial()
	{
		if (showingTutorial)
		{
			showingTutorial = false;
			// Only dismisses the panel once; pending coroutines check showingTutorial and then do
			// nothing.
			linesPanel.Dismiss();
		}
	}
	public void showTutorial()
	{
		linesPanel.gameObject.SetActive (true);

		currentMaskDest = 0;
		maskObject.transform.localPosition = maskStarts [currentMaskDest].localPosition;
		// A negative moveTime delays the mask: it grows by deltaTime*maskSpeed, so -0.7 at speed 3
		// waits about 0.23 s before moving.
		moveTime = -nextStepTimeout;

		linesPanel.BringIn ();
		showingTutorial = true;
		for (int i=0;i<tutorialObjects.Length;i++)
		{
			tutorialObjects[i].transform.localPosition = new Vector3(tutorialObjects[i].transform.localPosition.x,
			                                     tutorialObjects[i].transform.localPosition.y,
			                                     hiddenZ);
			if (i > 0)
			{
				tutorialObjects[i].SetActive(false);
			}
			else
			{
				tutorialObjects[i].SetActive(true);
			}
			crosses[i].SetActive(false);
		}

		// Simulates a press at 0.2 s and a release at 0.4 s; each step is skipped if the tutorial
		// has been hidden by then.
		StartCoroutine (scheduledResetState (clickButton, 0.2f, UIButton.CONTROL_STATE.ACTIVE));
		StartCoroutine (scheduledResetState (clickButton, 0.4f, UIButton.CONTROL_STATE.NORMAL));
	}

	private IEnumerator scheduledResetState(UIButton butt, float time, UIButton.CONTROL_STATE state)
	{
		yield return new WaitForSeconds (time);
		if (showingTutorial)
		{
			butt.SetControlState(state);
		}
	}

	public override void show ()
	{
		base.show ();
	}

	void Update()
	{
		handleTutorial ();
	}

	protected void handleTutorial()
	{
		if (showingTutorial)
		{
			// moveTime is the Lerp fraction; at maskSpeed 3 a full slide takes a third of a
			// second.
			moveTime += Time.deltaTime * maskSpeed;
			if (moveTime >= 0)
			{
				maskObject.localPosition = Vector3.Lerp(maskStarts[currentMaskDest].localPosition, 
				                                        maskLocs[currentMaskDest].localPosition, moveTime);

				if (moveTime >= 1)
				{
					// Every step except the last finishes here and moves the mask to the next
					// start point.
					if (currentMaskDest < maskLocs.Length - 1)
					{
						tutorialObjects[currentMaskDest].transform.localPosition = new Vector3(tutorialObjects[currentMaskDest].transform.localPosition.x,
						                                                       tutorialObjects[currentMaskDest].transform.localPosition.y,
						                                                       shownZ);
						crosses[currentMaskDest].SetActive(true);

						currentMaskDest ++;
						tutorialObjects[currentMaskDest].SetActive(true);

						maskObject.transform.localPosition = maskStarts [currentMaskDest].localPosition;
						moveTime = 0;
						// The flash is centred on the end of the next delay: 0.7/3 ≈ 0.233 s, so
						// ACTIVE is set at about 0.133 s and NORMAL at about 0.333 s.
						StartCoroutine (scheduledResetState (clickButton, 
						                                     nextStepTimeout/maskSpeed - 0.1f, 
						                                     UIButton.CONTROL_STATE.ACTIVE));
						StartCoroutine (scheduledResetState (clickButton, 
						                                     nextStepTimeout/maskSpeed + 0.1f, 
						                                     UIButton.CONTROL_STATE.NORMAL));
						moveTime = -nextStepTimeout;
					}
					else
					{
						// Moving -5 back stops further lerping (reaching 0 again would take about
						// 1.67 s), while the restart half a second later resets everything.
						moveTime = -5f;
						crosses[currentMaskDest].SetActive(true);
						StartCoroutine(scheduledShowTutorial(0.5f));
					}
				}
			}
		}
	}


	private IEnumerator scheduledShowTutorial(float time)
	{
		yield return new WaitForSeconds (time);
		// The restart only happens if hideTutorial has not run in the meantime.
		if (showingTutorial)
		{
			showTutorial();
		}
	}
}
