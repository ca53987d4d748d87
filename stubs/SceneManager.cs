// A plain stand-in for the Unity engine, not Unity: loads scenes from the list that the player sets.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Action[] scenes;

    public static void LoadScene(int sceneBuildIndex)
    {
        GameObject.all.ToList().ForEach(Object.Destroy);
        // Loads at once, unlike Unity, which loads in the next frame.
        scenes[sceneBuildIndex]();
        GameObject.all.ToList().ForEach(o => o.SendMessage("Start"));
    }
}
