/*
 * Holds the store's current state in one static field.
 */
using UnityEngine;

public class StoreMenuListener : MonoBehaviour
{
	public enum StoreMenuState { SELF_BUY }

	public static StoreMenuState state;
}
