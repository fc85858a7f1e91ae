using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as the engine's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh on the example's scene builders and drives it with the start's
// typed commands, as a user would.
public abstract class Game : IDisposable
{
    protected readonly StringWriter output = new StringWriter();

    protected Game()
    {
        Engine.Reset();
        Scenes.Register();
        PlayerPrefs.path = Path.GetTempFileName();
        File.WriteAllText(PlayerPrefs.path, "");
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command, output);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static int Count(string name) => Engine.objects.Count(o => o.name == name && o.activeInHierarchy);

    protected static Vector3 At(string name) => Find(name).transform.position;

    protected static void Place(string name, float x, float y) => Find(name).transform.position = new Vector3(x, y);

    // A copy of the spawn manager's enemy or power-up prefab, placed at x, y.
    protected static GameObject Copy(string field, float x, float y, int index = 0)
    {
        object prefab = Get(Find("spawn_manager").GetComponent<spawn_manager>(), field);
        return UnityEngine.Object.Instantiate(prefab as GameObject ?? ((GameObject[])prefab)[index], new Vector3(x, y), Quaternion.identity);
    }

    // Reads or sets a serialized field as the inspector shows it.
    protected static object Get(Component c, string field) => Scenes.Field(c.GetType(), field).GetValue(c);

    protected static void Set(Component c, string field, object value) => Scenes.Field(c.GetType(), field).SetValue(c, value);
}
