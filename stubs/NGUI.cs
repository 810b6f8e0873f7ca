// Stand-in for the NGUI user-interface library: only the labels, popup list and position tween
// that the menu reads and writes. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIPopupList : MonoBehaviour
{
	public string selection;
}

/// <summary>Plays its tween while enabled.</summary>
public class TweenPosition : MonoBehaviour { }
