/*
 * Shows a barricade's wear with three sprite states and records its loss when its health runs out.
 * Start picks a multiplier from the material and sets the initial state. Update swaps to a worse
 * sprite as health falls below each threshold. At zero health it writes the Block row's health to
 * the database and destroys the object.
 */
using UnityEngine;

public class BlockScript : MonoBehaviour {

    public int curhealth = 600;
    public string type;
    int lasthealth;
    int koeff;

    public SpriteRenderer block1;
    public SpriteRenderer block2;
    public SpriteRenderer block3;
    // Use this for initialization
    void Start () {
        lasthealth = curhealth;
        // Start expects type to be Wood, Stone or Iron. The multiplier scales both thresholds, 200
        // and 400 health per unit.
        switch(type)
        {
            case "Wood":
                koeff = 1;
                break;
            case "Stone":
                koeff = 2;
                break;
            case "Iron":
                koeff = 3;
                break;
        }
        // Integer division picks the state: Stone with 600 health gives 600/400 = 1, so state 2;
        // Wood with 600 gives 3, so state 1.
        if(curhealth/(200*koeff) < 1)
        {
            BlockState(type, 3);
        }
        else
        {
            if (curhealth / (200 * koeff) < 2)
            {
                BlockState(type, 2);
            }
            else
            {
                BlockState(type, 1);
            }
        }
        
	}
	
	// Update is called once per frame
	void Update () {
        if (curhealth <= 0)
        {
            GameObject.Find("Main Camera").GetComponent<SQL>().NonQuery("UPDATE Defend SET Health='0' WHERE Name='Block'");            
            Destroy(gameObject);
        }
        else
        {
            // lasthealth changes only when a threshold is crossed, so each sprite swap happens
            // once rather than every frame. The lower threshold is tested first, so a hit that
            // crosses both ends on the worst sprite.
            if ((curhealth < lasthealth) & (lasthealth >= 200 * koeff) & (curhealth < 200 * koeff))
            {
                lasthealth = curhealth;
                BlockState(type, 3);
            }
            if ((curhealth < lasthealth) & (lasthealth >= 400*koeff) & (curhealth < 400 * koeff))
            {
                lasthealth = curhealth;
                BlockState(type, 2);
            }
        }

	}
    void BlockState(string type, int state)
    {
        // All three renderers get the same sprite, such as "Defend/dstone2" for Stone in state 2.
        block1.sprite = Resources.Load<Sprite>("Defend/d" + type.ToLower() + state);
        block2.sprite = Resources.Load<Sprite>("Defend/d" + type.ToLower() + state);
        block3.sprite = Resources.Load<Sprite>("Defend/d" + type.ToLower() + state);
    }
}
