// Stand-in for Unity's UI, not Unity: the two parts that the scripts use.
namespace UnityEngine.UI;

public class Text : Component { public string text; }
public class Image : Component { public bool enabled = true; }
