// Stand-in for Unity's scene manager: loads the engine stand-in's scenes by build index or name.
using System;

namespace UnityEngine.SceneManagement;

public record struct Scene(int buildIndex, string name);

public static class SceneManager
{
    public static void LoadScene(int buildIndex) => Engine.Load(buildIndex);
    public static void LoadScene(string name) => Engine.Load(Array.FindIndex(Engine.scenes, s => s.name == name));
    public static Scene GetActiveScene() => new Scene(Engine.scene, Engine.scenes[Engine.scene].name);
}
