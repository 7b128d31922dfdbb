/*
 * Holds one serialized integer rank on its GameObject.
 */
using UnityEngine;


public class PrototypeRankParam : MonoBehaviour
{
	public int rank;
}
