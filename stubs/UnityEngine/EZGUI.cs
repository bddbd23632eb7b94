// Stand-in for EZGUI (Above and Beyond Software's UI kit): labels, buttons, toggle buttons and
// progress bars as plain holders of what the scripts set.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	string text = "";

	public string Text
	{
		get => text;
		set
		{
			if (text != value) Host.Trace?.Invoke($"label {name}: {value}");
			text = value;
		}
	}
}

public class UIButton : MonoBehaviour
{
}

public class UIStateToggleBtn : MonoBehaviour
{
	public int StateNum;
	public void SetToggleState(int state, bool suppressTransition) => StateNum = state;
}

public class UIProgressBar : MonoBehaviour
{
	float value;

	// Kept within 0..1, as the bar shows it.
	public float Value
	{
		get => value;
		set => this.value = Mathf.Clamp01(value);
	}
}
