/*
 * Animates a plate's y scale between 0 and 1 after a delay. scheduledShow and scheduledHide store
 * a start time. Update waits for it to pass, then reuses scaleStart as a 0 to 1 Lerp fraction
 * advancing at showSpeed, so a transition takes about 0.1 s. z is -0.01 when shown and 0.01 when
 * hidden.
 */
using UnityEngine;

public class Plate : MonoBehaviour {

	protected float scaleStart;
	protected bool shouldScale;
	protected bool scaling;
	protected Vector3 beginScale;
	protected bool scaleUp;
	protected Vector3 destScale;
	protected float showSpeed = 10f;

	public void makeSize(float s)
	{
		transform.localScale = new Vector3 (1, s, 1);
	}

	public void setZ(float z)
	{
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, z);
	}

	public void scheduledShow(float time)
	{
		shouldScale = true;
		scaleStart = Time.time + time;
		scaleUp = true;
		// A show moves z forward at once, so the plate is in front while it grows; a hide changes
		// z only after the shrink ends.
		setZ (-0.01f);
	}
	public void scheduledHide(float time)
	{
		shouldScale = true;
		scaleStart = Time.time + time;
		scaleUp = false;
	}

	// Use this for initialization
	void Start () {
	}


	void Update()
	{
		if (shouldScale)
		{
			if (Time.time - scaleStart > 0)
			{
				shouldScale = false;
				scaling = true;
				// From here on scaleStart counts Lerp progress instead of a time stamp.
				scaleStart = 0;
				beginScale = transform.localScale;
				if (scaleUp)
				{
					destScale = new Vector3(1,1,1);
				}
				else
				{
					destScale = new Vector3(1,0,1);
				}
			}
		}
		if (scaling && scaleStart < 1)
		{
			scaleStart += Time.deltaTime * showSpeed;
			// beginScale is whatever scale was current, so a hide started mid-show shrinks from
			// the partial size.
			transform.localScale = Vector3.Lerp (beginScale, destScale, scaleStart);
			if (scaleStart >= 1)
			{
				scaling = false;
				if (!scaleUp)
				{
					setZ (0.01f);
				}
				else
				{
					setZ (-0.01f);
				}
			}
		}

	}
}
