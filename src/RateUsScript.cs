using UnityEngine;

public class RateUsScript : MonoBehaviour
{
}
