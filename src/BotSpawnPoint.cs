using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Attach this script to an empty object (Spawn Point) and the spawn point will
/// behave as the focus for spawning animals. Some spawn points create more animals
/// but have a limitation to the maximum number of entities it creates. The entities
/// are attached as child objects to the Spawn Point. If you need more entities,
/// simply create a new Spawn Point rather than increasing the default limit.
/// </summary>
/// 
public class BotSpawnPoint : MonoBehaviour
{
    #region Private Static Fields
    private static List<GameObject> _bots;
    #endregion

    #region Public Static Properties
    /// <summary>
    /// The bots list for counting currently spawned animals
    /// </summary>
    public static List<GameObject> Bots
    {
        get
        {
            if (_bots == null)
            {
                _bots = new List<GameObject>();
            }
            return _bots;
        }
    }
    #endregion

    #region Public, Private, Protected, & Internal Fields

    /// <summary>
    /// The name of the scene object containing player controller script
    /// </summary>
    public string PlayerObjectName = "FPSController";

    /// <summary>
    /// The name of the water plane object
    /// </summary>
    public string WaterObjectName = "WaterProDaytime";

    /// <summary>
    /// The objects instantiated from this spawn point will dissapear if the player is farther than this distance
    /// </summary>
    public float MaxInstanceDistance = 180.0f;

    /// <summary>
    /// The objects instantiated from this spawn point will dissapear if the player is closer than this distance
    /// </summary>
    public float MinInstanceDistance = 70.0f;

    /// <summary>
    /// The maximum of bots per spawn point
    /// </summary>
    public int MaxBotsInSpawnPoint = 7;

    /// <summary>
    /// The time each animal could be respawned in seconds
    /// </summary>
    public float Timer = 1.0f;

    /// <summary>
    /// The chance to spawn an animal ex. if 50 percent then there is a 50% change to spawn an animal
    /// </summary>
    public int RandomInstancePercent = 50;

    /// <summary>
    /// This is the list of animal prefabs to spawn randomly. Animal prefabs need to be placed in the Prefabs folder
    /// that belongs to this project.
    /// </summary>
    public string[] PrefabNames = new string[] { "BotBoar", "BotWolf", "BotBear" };

    /// <summary>
    /// This is the list of fish prefabs to spawn randomly. Animal prefabs need to be placed in the Prefabs folder
    /// that belongs to this project.
    /// </summary>
    public string[] FishPrefabNames = new string[] { "BotFish" };

    /// <summary>
    /// This is the list of bird prefabs to spawn randomly. Animal prefabs need to be placed in the Prefabs folder
    /// that belongs to this project.
    /// </summary>
    public string[] BirdPrefabNames = new string[] { "BotBird" };
    #endregion

    #region Runtime Fields
    private Transform pltr;
    private Transform wtrtr;
    private float d;
    private float nearestDistance;
    private float t;
    public BotType Type = BotType.Ground; // fish bird or ground
    public List<GameObject> bots;
    private GameObject g;
    private int rnd;
    #endregion

    #region Unity Methods
    void Start()
    {
        // Destroy any preview meshes of the spawn point that could be left active
        Destroy(GetComponent<MeshRenderer>());
        Destroy(GetComponent<MeshFilter>());

        pltr = GameObject.Find(PlayerObjectName).transform;
        if (GameObject.Find(WaterObjectName) != null)
        {
            wtrtr = GameObject.Find(WaterObjectName).transform;
        }

        bots = new List<GameObject>();
        if (Bots.Count > 0)
        {
            Bots.Clear();
        }

        if (wtrtr != null)
        {
            if (transform.position.y < wtrtr.position.y)
            {
                Type = BotType.Fish;
            }
        }
    }

    void Update()
    {
        t += Time.deltaTime;
        if (t > Timer)
        {
            t = 0.0f;
            CreateBot(Type);
        }
    }
    #endregion

    #region Private Methods
    private void CreateBot(BotType type)
    {
        rnd = UnityEngine.Random.Range(1, 100);
        if (rnd <= RandomInstancePercent)
        {
            d = Vector3.Distance(pltr.position, transform.position);
            if (d > MinInstanceDistance && d < MaxInstanceDistance)
            {
                int count = bots.Count;
                
                if (Bots.Count < MaxBotsInSpawnPoint)
                {                    
                    nearestDistance = 99999.0f;
                    for (int i = 0; i < count; i++)
                    {
                        if (bots[i] != null)
                        {
                            d = Vector3.Distance(bots[i].transform.position, transform.position);
                            if (d > 0.001f && d < nearestDistance)
                            {
                                nearestDistance = d;
                            }
                        }
                        else
                        {
                            bots.RemoveAt(i);
                            i--;
                            count--;
                        }                       
                    }

                    if (nearestDistance > 8.0f)
                    {
                        if (type == BotType.Fish)
                        {
                            g = Instantiate(Resources.Load("Bots/" + FishPrefabNames[UnityEngine.Random.Range(0, FishPrefabNames.Length)]), transform.position + new Vector3(0.0f, UnityEngine.Random.Range(2.0f, -3.0f), 0.0f), Quaternion.Euler(new Vector3(0.0f, UnityEngine.Random.Range(0, 359), 0.0f))) as GameObject;
                        }
                        else
                        {
                            if (type == BotType.Ground)
                            {
                                g = Instantiate(Resources.Load("Bots/" + PrefabNames[UnityEngine.Random.Range(0, PrefabNames.Length)]), transform.position + new Vector3(0.0f, 1.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, UnityEngine.Random.Range(0, 359), 0.0f))) as GameObject;
                            }
                            else if (type == BotType.Bird)
                            {
                                g = Instantiate(Resources.Load("Bots/" + BirdPrefabNames[UnityEngine.Random.Range(0, BirdPrefabNames.Length)]), transform.position + new Vector3(0.0f, UnityEngine.Random.Range(5.0f, 10.0f), 0.0f), Quaternion.Euler(new Vector3(0.0f, UnityEngine.Random.Range(0, 359), 0.0f))) as GameObject;
                            }
                        }

                        g.transform.SetParent(transform);
                        bots.Add(g);
                        Bots.Add(g);
                    }
                }
            }
        }
    }
    #endregion
}
