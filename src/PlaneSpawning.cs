/*
 * Recycles a small pool of ground tiles so the road never ends ahead of the camera. Start lays the
 * pool out end to end along z, and updatePosition, which Main schedules to repeat, moves the tile
 * the camera has passed to the front of the row.
 */
using System;
using UnityEngine;


[Serializable]
public class PlaneSpawning : MonoBehaviour
{
    public Transform vehicle;
    public Transform planePrefeb;
    public int poolSize;
    private Transform[] planesPool;
    private int spawnnerFirstTime;
    private float spawnnerRepeatAfter;
    public int lengthOfTile;
    private int startZ;
    private int lastMoved;

    public PlaneSpawning() : base()
    {
        this.poolSize = 2;
        this.spawnnerRepeatAfter = 0.25f;
        this.lengthOfTile = 1000;
        this.lastMoved = 10;
    }

    public virtual void Start()
    {
        this.planesPool = new Transform[this.poolSize];
        this.startZ = (int)GameObject.Find("Main Camera").transform.position.z;
        for (var i = 0; i < this.poolSize; i++)
        {
            var plane = (Transform) UnityEngine.Object.Instantiate(this.planePrefeb, new Vector3(0, 0, this.lengthOfTile * i), Quaternion.identity);
            this.planesPool[i] = plane;
        }
    }

    public virtual void updatePosition()
    {
        int zPosition = (int)GameObject.Find("Main Camera").transform.position.z;
        int distance = zPosition - this.startZ;
        int tileIndex = distance / this.lengthOfTile;
        if (tileIndex < this.poolSize - 1)
        {
            return;
        }

        // Example with defaults: a camera 1500 units past its start gives tile 1, and (1+1)%2
        // picks tile 0, which jumps from z 0 to 2000.
        tileIndex = (tileIndex + 1) % this.poolSize;
        // lastMoved starts at 10, which is outside any index, so the first move always happens;
        // after that it stops the same tile from jumping twice.
        if (tileIndex != this.lastMoved)
        {
            var newZ = this.planesPool[tileIndex].position.z + (this.lengthOfTile * this.poolSize);
            var position = this.planesPool[tileIndex].position;
            position.z = newZ;
            this.planesPool[tileIndex].position = position;
            this.lastMoved = tileIndex;
        }
    }

    public virtual void Main()
    {
        // Calls updatePosition by name every 0.25 seconds, first after spawnnerFirstTime, which is
        // zero unless it is set.
        this.InvokeRepeating("updatePosition", this.spawnnerFirstTime, this.spawnnerRepeatAfter);
    }
}
