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
        int zPosition = default(int);
        zPosition = (int)GameObject.Find("Main Camera").transform.position.z;
        int num = zPosition - this.startZ;
        int number = num / this.lengthOfTile;
        if (number < this.poolSize - 1)
        {
            return;
        }

        number = (number + 1) % this.poolSize;
        if (number != this.lastMoved)
        {
            var value = this.planesPool[number].position.z + (this.lengthOfTile * this.poolSize);
            var position = this.planesPool[number].position;
            position.z = value;
            this.planesPool[number].position = position;
            this.lastMoved = number;
        }
    }

    public virtual void Main()
    {
        this.InvokeRepeating("updatePosition", this.spawnnerFirstTime, this.spawnnerRepeatAfter);
    }
}
