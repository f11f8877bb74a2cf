/*
 * Moves one platform to a random target height from -3 to 3. It may also toggle upDown every 3
 * seconds or slide sideways, and it may reveal one coin. The first time the player enters its
 * trigger, it asks the parent PlatformManager to add and remove platforms and records itself as
 * lastPlat.
 */
using UnityEngine;
using System.Collections;

public class Platform : MonoBehaviour {

    bool fatto = false;
    public bool rightLeft, upDown;
    int rnd;
    float x;
    Vector3 movement;
    int direction = 1;

    void Start()
    {       
        rnd = RandomPosY();
        x = transform.localPosition.x;
        // Range excludes 8, so each special case, 2 or 3, has a 1 in 8 chance.
        int rndUpDown = UnityEngine.Random.Range(0, 8);
        if (rndUpDown == 2)
        {
            StartCoroutine(UpDownFunction());
        }
        else if (rndUpDown == 3)
        {
            rightLeft = true;
        }
        RandomCoin();
      
    }

    void Update()
    {
        if (!upDown && !rightLeft)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, rnd, transform.position.z), 0.1f);
        }
        if (upDown)
        {
            // While upDown is true, the local height eases toward 4. When it toggles off, the
            // first branch eases back to rnd.
            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, 4, transform.localPosition.z), Time.deltaTime * 2);
        }
        if (rightLeft)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, rnd, transform.position.z), 0.1f);
            // Direction flips only after x passes ±2, so the platform moves back and forth at 2
            // units per second.
            if(transform.position.x > 2)
            {
                direction = -1;
                
            }
            else if(transform.position.x < -2)
            {
                direction = 1;
              
            }
            movement = Vector3.right * direction * 2 * Time.deltaTime;
            transform.Translate(movement);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!fatto)
        {
            if (other.tag == "Player")
            {
                PlatformManager platformManager = transform.parent.gameObject.GetComponent<PlatformManager>();
                // A sibling index of Count-2 or Count-3 in plats passes 2 instead of 1.
                if (transform.GetSiblingIndex() == platformManager.plats.Count - 2 || transform.GetSiblingIndex() == platformManager.plats.Count - 3)
                {
                    platformManager.AddandDelate(2);
                }
                else
                {
                    platformManager.AddandDelate(1);
                }
                this.fatto = true;
                platformManager.lastPlat = this.gameObject;

            }
        }
    }

    int RandomPosY()
    {
      
        return UnityEngine.Random.Range(-3, 4);
    }

    IEnumerator UpDownFunction()
    {
        while (true)
        {
            upDown = !upDown;
            yield return new WaitForSeconds(3.0f);
        }
    }

    void RandomCoin()
    {
        int rnd = UnityEngine.Random.Range(0, 4);
        // Only 2 or 3 pass, so half of platforms show a coin. The coins are the children of the
        // first child.
        if(rnd > 1)
        {
            GameObject coins = transform.GetChild(0).gameObject;
            int rndCoin = UnityEngine.Random.Range(0, coins.transform.childCount);
            coins.transform.GetChild(rndCoin).gameObject.SetActive(true);
        }
    }

}
