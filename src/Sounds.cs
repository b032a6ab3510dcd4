/// <summary>
/// Kinds of sound, ordered like each per-animal block in Audio.
/// </summary>
public enum Sounds {
    Death,
    Hit,
    Hit2,
    Talk,
    Transform,
    Ultimate,
    Attack
}
