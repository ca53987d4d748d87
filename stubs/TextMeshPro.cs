// A plain stand-in for the Unity engine's TextMesh Pro, not Unity.
namespace TMPro;

public class TextMeshProUGUI
{
    public string text;
}
