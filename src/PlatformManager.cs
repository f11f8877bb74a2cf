/*
 * Keeps the ordered list of platform copies, appending new ones along z and then removing lastPlat
 * from the list and the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformManager : MonoBehaviour {

    public GameObject platform;
    public List<GameObject> plats = new List<GameObject>();
    public GameObject lastPlat;

    public void AddandDelate(int n)
    {
        for (int k = 0; k < n; k++)
        {
            GameObject newPlat = Instantiate(platform, transform);
            // Needs at least one platform already in the list; each copy sits 4 beyond the current
            // last one, with x and y reset to 0.
            newPlat.transform.position = new Vector3(0, 0, plats[plats.Count - 1].transform.position.z + 4);
            plats.Add(newPlat);
        }
        if (lastPlat != null)
        {
            plats.Remove(lastPlat);
            Destroy(lastPlat);
        }
    }

}
