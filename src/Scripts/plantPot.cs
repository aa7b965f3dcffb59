/*
 * A clickable pot that shows a random sprite. On mouse release while stopped, it marks itself
 * filled and asks GameManager to place the selected plant on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class plantPot : MonoBehaviour
{
    public bool containsPlant;
    GameManager gameManager;
    SpriteRenderer SR;
    public Sprite[] potSprites;
    int plantToAdd; 
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        // Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can be
        // picked.
        SR.sprite = potSprites[Random.Range(0, potSprites.Length)];
    }
    private void OnMouseUp()
    {
        if (!containsPlant && !gameManager.playTrack)
        {
            containsPlant = true;
            gameManager.AddPlant(this.gameObject);
            Debug.Log("Add plant");
        }
    }
}
