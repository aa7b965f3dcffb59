/*
 * Drives one placed plant. On Start it takes its sprite and animation trigger from its Plant
 * asset. While GameManager.playTrack is true, it replays a clip each time the previous one ends,
 * choosing the clip by distance to the object named Sun. Clicking toggles muting during playback,
 * and right-clicking while stopped frees its pot and asks GameManager to remove it.
 */
using UnityEngine;

public class plantDisplay : MonoBehaviour
{
    public Plant plant;

    GameManager gameManager;
    GameObject sun;
    AudioSource audioSource;
    SpriteRenderer SR;

    float pitch;
    float volume;
    Sprite plantSprite;
    AudioClip plantSound;
    string plantsAnimation;

    Animator anim;

    public GameObject plantPot;

    public bool muted = true;

    // Start is called before the first frame update
    void Start()
    {
        sun = GameObject.Find("Sun");
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        SR.sprite = plant.plantSprite;
        // The collider is replaced after the sprite is set so the new PolygonCollider2D takes the
        // new sprite's outline for mouse clicks.
        Destroy(GetComponent<PolygonCollider2D>());
        gameObject.AddComponent<PolygonCollider2D>();

        audioSource = gameObject.GetComponent<AudioSource>();

        plantsAnimation = plant.plantAnimation;
        anim = gameObject.GetComponent<Animator>();
        anim.SetTrigger(plantsAnimation);

        // Plants start muted; Play clears this flag to let them sound.
        muted = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameManager.playTrack)
        {
            // Because loop is false, a new clip is picked whenever the last one finishes, so
            // moving the Sun changes the next repetition.
            if (!audioSource.isPlaying && !muted)
            {
                audioSource.mute = false;
                muted = false;
                CalculateSound();
                audioSource.pitch = 1;
                audioSource.volume = plant.volume;
                audioSource.clip = plantSound;
                audioSource.loop = false;
                audioSource.Play();
            }
        }
        else
        {
            // While stopped, the flag is forced back to true every frame.
            audioSource.mute = true;
            muted = true;
            audioSource.loop = false;
        }
    }

    void CalculateSound()
    {
        float distance = Vector2.Distance(transform.position, sun.transform.position);

        // Needs at least two clips: a distance of 6 picks clip 0, and a distance of 10 or more
        // picks clip 1.
        if (distance < 10)
        {
            plantSound = plant.plantSounds[0];
        }
        if(distance >= 10)
        {
            plantSound = plant.plantSounds[1];
        }
    }

    void SelectedPlantSound()
    {
        plantSound = plant.plantSounds[gameManager.backGround];
    }


    private void OnMouseDown()
    {
        if (gameManager.playTrack)
        {
            mute();
            Debug.Log("Plant Muted");
        }
    }

    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(1)){
            if (!gameManager.playTrack)
            {
                plantPot.GetComponent<plantPot>().containsPlant = false;
                gameManager.RemovePlant(this.gameObject);
            }
        }
    }
    //Mute the plant.
    public void mute()
    {
        muted = !muted;
        audioSource.mute = muted;
        Debug.Log(muted);
        Color tempColour;
        if (muted)
        {
            tempColour = new Color(1f, 1f, 1f, 0.5f);
            //increase plants transparency to let user know they are muted
            anim.speed = 0f;
        }
        else
        {
            tempColour = new Color(1f, 1f, 1f, 1f);
            anim.speed = 1f;
        }

        gameObject.GetComponent<SpriteRenderer>().color = tempColour;
    }
}
