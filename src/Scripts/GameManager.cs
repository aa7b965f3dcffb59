/*
 * Holds the garden scene's state: the placed plants, whether the track is playing, and the chosen
 * background and plant type. UI callbacks and plantPot clicks feed it: PlantSelect picks a Plant,
 * AddPlant clones the display template onto a pot, and RemovePlant destroys a clone. Play toggles
 * playTrack, which each plantDisplay polls every frame to start or silence its audio. While
 * playTrack is true, AddPlant and RemovePlant refuse changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public Sprite[] backGrounds;
    [HideInInspector]
    public int backGround;
    SpriteRenderer SR;

    public List<GameObject> activePlants = new List<GameObject>();

    public bool playTrack;

    public Plant[] plants;
    public GameObject plantDisplayObject;
    public Transform[] plantPots;
    /// <summary>
    /// Mirrors activePlants.Count and is what AddPlant checks against the number of pots.
    /// </summary>
    int activePlantsCount;
    [HideInInspector]
    public int plantToAdd;

    public Sprite pauseTrackImage;
    public Sprite playTrackImage;
    public Button playPauseButton;

    // Start is called before the first frame update
    void Start()
    {
        SR = gameObject.GetComponent<SpriteRenderer>();
        playTrack = false;
        backGround = 0;
        activePlantsCount = 0;

        if (backGrounds != null)
        {
            SR.sprite = backGrounds[backGround];
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Play();
        }
    }

    public void AddPlant(GameObject plantPotPosition)
    {
        // Plants can only be placed while stopped, and never more than there are pots, so three
        // pots allow three plants.
        if (activePlantsCount < plantPots.Length && !playTrack)
        {
            // The Plant is set on the template before cloning so the new instance already carries
            // it when its own Start reads it.
            plantDisplayObject.GetComponent<plantDisplay>().plant = plants[plantToAdd];
            GameObject tempPlant = Instantiate(plantDisplayObject, plantPotPosition.transform.position, Quaternion.identity);
            activePlants.Add(tempPlant);
            // The pot reference lets the plant clear that pot's containsPlant flag when it is
            // removed.
            tempPlant.GetComponent<plantDisplay>().plantPot = plantPotPosition;
            activePlantsCount++;
        }
        else
        {
            Debug.Log("You have run out of plant pots");
        }
    }

    public void RemovePlant(GameObject removePlant)
    {
        if (activePlantsCount > 0 && !playTrack)
        {
            for (int i = 0; i<activePlants.Count; i++)
            {
                if (removePlant == activePlants[i])
                {
                    GameObject temp = activePlants[i];
                    activePlants.Remove(temp);
                    Destroy(temp);
                    activePlantsCount--;
                }
            }
        }
    }    

    public void Play()
    {
        // With no plants placed the toggle is ignored, so playback cannot start on an empty
        // garden.
        if (activePlants.Count != 0)
        {
            playTrack = !playTrack;
            if (!playTrack)
            {
                playPauseButton.image.sprite = pauseTrackImage;
                // On stop, clips are halted and any plant the player muted is toggled back by
                // mute(), which restores full opacity and animation speed.
                for (int i = 0; i < activePlants.Count; i++)
                {
                    activePlants[i].GetComponent<AudioSource>().Stop();
                    if (activePlants[i].GetComponent<plantDisplay>().muted)
                    {
                        activePlants[i].GetComponent<plantDisplay>().mute();
                    }
                }
            }
            else
            {
                playPauseButton.image.sprite = playTrackImage;
                for (int i = 0; i < activePlants.Count; i++)
                {
                    // Clearing muted lets each plantDisplay's Update start its clip on the next
                    // frame.
                    activePlants[i].GetComponent<plantDisplay>().muted = false;
                    activePlants[i].GetComponent<Animator>().speed = 1f;
                }
            }
        }
    }

	public void backGroundSelect(int backGroundIndex){
        backGround = backGroundIndex;
        // backGroundIndex must be a valid index into backGrounds.
        SR.sprite = backGrounds[backGround];
    }

    public void PlantSelect(int plantIndex)
    {
        plantToAdd = plantIndex;
        Debug.Log("Plant Selected");
    }

    public void MainMenu()
    {
        SceneManager.LoadScene(0);
    }
}
