/*
 * Builds a sky object, a platform prefab holding three inactive coins, and a manager with five
 * platform copies. It then runs six rounds of 15 simulated seconds. Each round ends with a player
 * landing on the next platform and a printout of the sky colour and the course.
 */
using UnityEngine;

public class Program
{
    public static ChangeSkyboxColor sky;
    public static PlatformManager manager;

    public static void Main()
    {
        Time.time = 0;
        sky = new GameObject().AddComponent<ChangeSkyboxColor>();
        sky.skyboxMat = new Material();
        sky.colors = [new(1, 0, 0), new(0, 1, 0), new(0, 0, 1)];
        var prefab = new GameObject();
        prefab.AddComponent<Platform>();
        var coins = new GameObject();
        coins.SetParent(prefab);
        for (int k = 0; k < 3; k++) new GameObject { activeSelf = false }.SetParent(coins);
        manager = new GameObject().AddComponent<PlatformManager>();
        manager.platform = prefab;
        // Seeds the list so AddandDelate has a last platform to measure from, and the four copies
        // it adds land at z 4, 8, 12 and 16.
        manager.plats.Add(GameObject.Instantiate(prefab, manager.transform));
        manager.AddandDelate(4);
        var player = new GameObject { tag = "Player" }.AddComponent<Collider>();
        for (int round = 0; round < 6; round++)
        {
            Engine.Run(15, sky.gameObject, manager.gameObject);
            // While lastPlat is null, IndexOf returns -1, so the first landing goes to platform 0;
            // after that it targets the platform following lastPlat.
            manager.plats[manager.plats.IndexOf(manager.lastPlat) + 1].SendMessage("OnTriggerEnter", player);
            Console.WriteLine($"{Time.time:F0} s: sky {sky.skyboxMat.GetColor("_Color2")}");
            // A platform whose three coins are all inactive prints -1.
            foreach (var p in manager.plats)
                Console.WriteLine($"  {p.position}, coin {Enumerable.Range(0, 3).FirstOrDefault(k => p.GetChild(0).GetChild(k).activeSelf, -1)}");
        }
    }
}
