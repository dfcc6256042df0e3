// The stand-in's UI: values only.
namespace UnityEngine.UI;

public class Text : Component { public string text = ""; }

public class Slider : Component { public float value; }
