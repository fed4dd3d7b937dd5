using UnityEngine;

public class BarricadeScript : MonoBehaviour
{
}
