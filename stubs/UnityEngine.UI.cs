// Stand-in for Unity's UI text: the string it shows.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
