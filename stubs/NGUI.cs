// Stand-in for NGUI: its UILabel and UISprite components, each with the one field that the scripts set.
public class UILabel : UnityEngine.MonoBehaviour {
	public string text;
}

public class UISprite : UnityEngine.MonoBehaviour {
	public int width;
}
