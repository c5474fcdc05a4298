// Stand-in for Standard Assets' ThirdPersonCharacter (plain: only its speed multipliers).
using UnityEngine;

public class ThirdPersonCharacter : MonoBehaviour
{
	public float moveSpeedMultiplier = 1f;
	public float animSpeedMultiplier = 1f;
}
