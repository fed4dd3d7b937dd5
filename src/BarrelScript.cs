using UnityEngine;

public class BarrelScript : MonoBehaviour
{
}
