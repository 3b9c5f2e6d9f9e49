// Stand-in for the NGUI widgets: the members that GUILevelScript sets.
using UnityEngine;

public class UISprite : Component {
	public Color color;
}
public class UIButton : Component {
	public bool isEnabled;
}
public class UILabel : Component {
	public string text;
}
