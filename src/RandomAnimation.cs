using UnityEngine;

public class RandomAnimation : MonoBehaviour {
	protected int lastInd = -1;
	public PackedSprite[] sprites;
	public int animIndex;
	public float timeBase = 1f;
	public float timeDiff = 1f;
	protected float currentTimeout;
	protected float lastTime;
	public bool visible = true;
	public bool hideOnStart = true;


	// Use this for initialization
	void Start () {
	}

	protected void setTimeout()
	{
		// The delay is uniform in [timeBase, timeBase + timeDiff).
		currentTimeout = timeBase + Random.value * timeDiff;
	}

	// Update is called once per frame
	void Update () {
		if (visible)
		{
			if (Time.time - lastTime >= currentTimeout)
			{
				lastTime = Time.time;
				setTimeout();
				// Random.value can equal 1, so the index wraps to stay inside the array.
				int rnd = (int)(Random.value * sprites.Length)%sprites.Length;
				// Avoids playing the same sprite twice in a row; with one sprite the modulo gives
				// the same index anyway. An empty array throws.
				if (rnd == lastInd)
				{
					rnd = (rnd + 1)%sprites.Length;
				}
				lastInd = rnd;
				if (!sprites[rnd].gameObject.activeInHierarchy)
				{
					sprites[rnd].gameObject.SetActive(true);
				}
				sprites[rnd].PlayAnim(animIndex);
			}
		}
	}
}
