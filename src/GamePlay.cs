/// <summary>
/// Holds the static StopGame flag, which Ship_Script, Soilder and Tank check every frame before
/// acting, and StopMusic.
/// </summary>
[System.Serializable]
public class GamePlay : UnityEngine.MonoBehaviour {
    [System.NonSerialized]
    public static bool StopGame;

    [System.NonSerialized]
    public static bool StopMusic;

    public int CurrentLevel;

    public virtual void Start() {
    }

    public virtual void Update() {
    }
}
