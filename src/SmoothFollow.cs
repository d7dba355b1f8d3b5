/*
 * Spawns the vehicle chosen in UserPrefs and moves this object after it each frame as a chase
 * camera. Start picks the prefab, the spawn x offset and the follow distance from that choice, and
 * applies the GUIMaker height and field of view. LateUpdate then sets z behind the vehicle, x from
 * a scaled and clamped copy of the vehicle's x, and y from a height eased toward the vehicle's.
 * While the vehicle tips over or the game is over, the camera stops tracking z and moves forward
 * on its own.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;


[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform JeepPrefab;
    public Transform SportsCarPrefab;
    public Transform Formula1Prefab;
    public Transform PickupPrefab;
    public Transform SportyTruckPrefab;
    public Transform AmericanClassicPrefab;
    public Transform PoliceCarPrefab;
    private Transform target;
    public int distance;
    public int height;
    public float heightDamping;
    public float rotationDamping;
    /// <summary>
    /// Boxed float that LateUpdate resets to GUIMaker.cameraHeight each frame before easing, so its
    /// value does not carry over between frames.
    /// </summary>
    public object currentHeight;

    public SmoothFollow() : base()
    {
        this.distance = GUIMaker.cameraDistance;
        this.height = GUIMaker.cameraHeight;
        this.heightDamping = 2f;
        this.rotationDamping = 3f;
    }

    public virtual void Start()
    {
        // Every vehicle spawns at z 50 with its own x. If the selection matches none of these,
        // target stays null and LateUpdate does nothing.
        if (UserPrefs.vehicleSelected == Vehicles.Jeep)
            this.target = (Transform) UnityEngine.Object.Instantiate(this.JeepPrefab, new Vector3(1.6f, 1f, 50f), Quaternion.identity);
        else if (UserPrefs.vehicleSelected == Vehicles.SportsCar)
            this.target = (Transform) UnityEngine.Object.Instantiate(this.SportsCarPrefab, new Vector3(0.9f, 1f, 50f), Quaternion.identity);
        else if (UserPrefs.vehicleSelected == Vehicles.Formula1)
            this.target = (Transform) UnityEngine.Object.Instantiate(this.Formula1Prefab, new Vector3(0.9f, 1f, 50f), Quaternion.identity);
        else if (UserPrefs.vehicleSelected == Vehicles.Pickup)
            this.target = (Transform) UnityEngine.Object.Instantiate(this.PickupPrefab, new Vector3(1f, 1f, 50f), Quaternion.identity);
        else if (UserPrefs.vehicleSelected == Vehicles.SportyTruck)
            this.target = (Transform) UnityEngine.Object.Instantiate(this.SportyTruckPrefab, new Vector3(0.95f, 1f, 50f), Quaternion.identity);
        else if (UserPrefs.vehicleSelected == Vehicles.AmericanClassic)
            this.target = (Transform) UnityEngine.Object.Instantiate(this.AmericanClassicPrefab, new Vector3(1.5f, 1f, 50f), Quaternion.identity);
        else if (UserPrefs.vehicleSelected == Vehicles.PoliceCar)
            this.target = (Transform) UnityEngine.Object.Instantiate(this.PoliceCarPrefab, new Vector3(0.9f, 1f, 50f), Quaternion.identity);

        // Example: a camera distance of 10 becomes 12 for the two larger vehicles and 8 for the
        // sports car.
        if (UserPrefs.vehicleSelected == Vehicles.SportyTruck || UserPrefs.vehicleSelected == Vehicles.AmericanClassic)
            this.distance = GUIMaker.cameraDistance + 2;
        else if (UserPrefs.vehicleSelected == Vehicles.SportsCar)
            this.distance = GUIMaker.cameraDistance - 2;
        else
            this.distance = GUIMaker.cameraDistance;

        this.height = GUIMaker.cameraHeight;
        Camera.main.fieldOfView = GUIMaker.cameraView;
    }

    public virtual void LateUpdate()
    {
        if (!this.target)
        {
            return;
        }

        var wantedRotationAngle = this.target.eulerAngles.y;
        var wantedHeight = this.target.position.y + this.height;
        var currentRotationAngle = this.transform.eulerAngles.y;
        this.currentHeight = GUIMaker.cameraHeight;
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
        // Eases from the configured height toward the vehicle's y plus height. With heightDamping
        // 2 and a 0.02 s frame, t is 0.04, so the height covers 4% of the gap.
        this.currentHeight = Mathf.Lerp(RuntimeServices.UnboxSingle(this.currentHeight), wantedHeight, this.heightDamping * Time.deltaTime);

        // to bypass gimball lock
        var currentRotation = Quaternion.Euler(26f, 360f, 360f);
        // Tipping over overrides tracking and pushes the camera forward along z at 50 units per
        // second, keeping x and y.
        if (vehicleMovementPC.isTippingOver == true)
        {
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y,
                this.transform.position.z + (50f * Time.deltaTime));
        }
        else if (GameState.gameState == GameStatus.GameOver)
        {
            // move camera forward at slower speed
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y,
                this.transform.position.z + (30f * Time.deltaTime));
        }
        else
        {
            this.transform.position = this.target.position;
            // The fixed 26° pitch turns forward into about (0, -0.44, 0.90), so this places the
            // camera 0.90 × distance behind the vehicle; the x and y it sets here are replaced
            // below.
            this.transform.position -= currentRotation * Vector3.forward * distance;
        }

        // Lateral follow is damped by dividing by 2.5 and held within ±15: vehicle x 10 gives 4, x
        // 50 gives 15, and x -40 gives -15.
        if ((this.target.position.x / 2.5f) < 15 && (this.target.position.x / 2.5f) > -15)
        {
            this.transform.position = new Vector3((this.target.position.x / 2.5f), this.transform.position.y,
                this.transform.position.z);
        }
        else
        {
            if ((this.target.position.x / 2.5f) >= 0)
            {
                this.transform.position = new Vector3(15, this.transform.position.y,
                    this.transform.position.z);
            }
            else
            {
                this.transform.position = new Vector3(-15, this.transform.position.y,
                    this.transform.position.z);
            }
        }

        this.transform.position = new Vector3(this.transform.position.x, RuntimeServices.UnboxSingle(this.currentHeight),
            this.transform.position.z);
    }
}
