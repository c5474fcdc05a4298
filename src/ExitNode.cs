using UnityEngine;

// A carriage exit point; left tells its door side.
public class ExitNode : MonoBehaviour
{
	public bool left;
}
