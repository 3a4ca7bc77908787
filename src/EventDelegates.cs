// The game's plain event delegates: no argument, an int, a string or a GameObject.
using UnityEngine;

public delegate void ED_Void();
public delegate void ED_Void_I(int value);
public delegate void ED_Void_S(string value);
public delegate void ED_Void_Go(GameObject go);
