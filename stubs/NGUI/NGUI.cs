// Stand-in for the NGUI plug-in: the two widgets the game uses.
using UnityEngine;

public class UISprite : Behaviour
{
}

public class UILabel : Behaviour
{
	public string text;
}
