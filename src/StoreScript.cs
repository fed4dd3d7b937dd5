using UnityEngine;

public class StoreScript : MonoBehaviour
{
	public TopBarScript topBar;
}
