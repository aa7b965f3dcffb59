/*
 * Data asset describing one plant type; CreateAssetMenu lets it be created from the Assets menu.
 */
using UnityEngine;

[CreateAssetMenu]
public class Plant : ScriptableObject
{
    public string plantName;
    public AudioClip[] plantSounds;
    public Sprite plantSprite;
    public string plantAnimation;

    public float pitch = 1f;
    public float volume = 1f;
}
