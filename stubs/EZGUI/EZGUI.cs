// Stand-in for the EZ GUI plug-in: panels, texts, buttons and packed sprites as components.
// Nothing is drawn; each keeps the state that the game sets and the host shows.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public void BringIn()
	{
		gameObject.SetActive(true);
	}

	public void Dismiss()
	{
		gameObject.SetActive(false);
	}
}

public class SpriteText : MonoBehaviour
{
	public string text = "";

	public float characterWidth = 0.1f;

	public string Text { get => text; set => text = value; }

	public float TotalWidth => Text.Length * characterWidth;
}

public class UIButton : MonoBehaviour
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	public CONTROL_STATE controlState { get; private set; }

	public void SetControlState(CONTROL_STATE state)
	{
		controlState = state;
	}
}

public class PackedSprite : MonoBehaviour
{
	public float width = 0.3f;

	public TextureAnim[] textureAnimations = new TextureAnim[0];

	/// <summary>The index of the animation that plays, -1 before any.</summary>
	public int playingAnim { get; private set; } = -1;

	public void PlayAnim(int index)
	{
		playingAnim = index;
	}
}

public class TextureAnim
{
	public int loopCycles;
}
