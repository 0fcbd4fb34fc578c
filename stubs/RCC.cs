// Stand-in for the car controller asset: the camera keeps the car it follows, and the car
// controller only holds whether the player may drive. There is no physics or rendering.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera mInstance;
    public GameObject playerCar;

    void Awake() { mInstance = this; }

    public void SetPlayerCar(GameObject car) { playerCar = car; }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
}
