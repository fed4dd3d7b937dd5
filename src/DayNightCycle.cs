using UnityEngine;

public class DayNightCycle : MonoBehaviour
{
}
